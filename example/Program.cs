// The engine's host part: builds each level's objects, loads "main", then for each line of
// standard input, NAME [SECONDS], taps the middle of NAME and runs SECONDS (1 if none) of frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// LoadLevel only records the name; Run(0f) still runs one frame, and the level is built at the
	/// end of that frame from the builders registered first.
	/// </summary>
	public static void Main()
	{
		RegisterLevels();
		Application.LoadLevel("main");
		Application.Run(0f);
		Show();
		string line;
		// Ends at end of input, where ReadLine gives null.
		while ((line = Console.ReadLine()) != null)
		{
			Step(line);
			Show();
		}
	}

	public static void Step(string line)
	{
		string[] words = line.Split(' ');
		// A first word that names no object, such as "-", taps nothing but still runs the frames;
		// duplicate names resolve to the first object created.
		GameObject target = GameObject.Find(words[0]);
		if (target != null)
		{
			// With the stub camera, btnBoy at (-4, 0) is tapped at screen point (240, 240); the
			// camera is the one Level adds to every level.
			Input.Tap(Camera.main.WorldToScreenPoint(target.transform.position));
		}
		// The invariant culture keeps "0.5" readable everywhere; "swollen1 0.5" runs 0.5 / 0.02 =
		// 25 frames.
		Application.Run(words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1f);
	}

	static void Show()
	{
		// Lists enabled renderers in creation order, so hidden boxes and prefabs kept out of the
		// level are left out.
		Console.WriteLine("[" + Application.loadedLevelName + "] " + string.Join(" ", GameObject.FindObjectsOfType<Renderer>().Where(r => r.enabled).Select(r => r.name)));
	}

	public static void RegisterLevels()
	{
		Level("main", MainLevel);
		Level("patientselection", PatientSelectionLevel);
		Level("treatment1", TreatmentLevel);
		Level("treatment2", TreatmentLevel);
		Level("gameover", GameoverLevel);
	}

	static void Level(string name, Action build)
	{
		// Registering a name again replaces its builder instead of throwing.
		Application.levels[name] = () =>
		{
			new GameObject("Main Camera").AddComponent<Camera>();
			build();
		};
	}

	static void MainLevel()
	{
		Button("btnPlay", 0f, -2f);
		// Two sources go on first, so the script's second sound prints as "sound 1"; btnPressed
		// starts hidden over btnPlay.
		Script<MainScreen>(new GameObject("MainScreen"), 2).btnPressed = Box("btnPressed", false, 0f, -2f);
	}

	static void PatientSelectionLevel()
	{
		Button("btnBoy", -4f, 0f);
		Button("btnGirl", 4f, 0f);
		Button("btnPre", -8f, -4f);
		GameObject next = Button("btnNext", 8f, -4f);
		// With its collider also disabled, btnNext cannot be hit by a tap while it is hidden.
		next.renderer.enabled = false;
		next.collider2D.enabled = false;
		Box("tickBoy", false, -4f, 0f);
		Box("tickGirl", false, 4f, 0f);
		Script<PatientSelection>(new GameObject("PatientSelection"), 4);
	}

	// Each tool's targets lie in a row that it works along from the nearest end,
	// so that its way to the next one, or to the hand, crosses no other.
	static void TreatmentLevel()
	{
		string[] tools = { "plas", "bush-clipper", "germ-killer", "cream", "injection", "plast" };
		string[] hints = { "plasanim", "clipperanim", "germkilleranim", "creamanim", "injectionanim", "plastanim" };
		for (int i = 0; i < tools.Length; i++)
		{
			// Tools lie on y = -5 at x = -7.5, -4.5 and onward in steps of 3; only the first hint
			// starts shown.
			Button(tools[i], -7.5f + 3f * i, -5f);
			Box(hints[i], i == 0);
		}
		foreach (string name in new[] { "itchanim", "smile", "pain", "nose-cream-applied", "closed_eyes" })
		{
			Box(name, false);
		}
		Button("btnNext", 8.5f, 4.5f).renderer.enabled = false;
		Box("shocked", true);
		Button("hand", -9f, 1f);
		Box("handpos1", false, -9f, 1f);
		Box("handpos2", false, -9f, 4f);
		for (int i = 1; i <= 3; i++)
		{
			// Thorns at x = -6, -4, -2 and hairs at x = -3, -1, 1 start hidden and share the tag
			// "throne".
			Button("throne" + i, -8f + 2f * i, 4f, "throne").renderer.enabled = false;
			Box("throne" + i + "anim", true);
			Button("bush" + i, -5f + 2f * i, 1.5f, "throne").renderer.enabled = false;
			Box("bush" + i + "anim", false);
			Button("swollen" + i, 3f + 2f * i, -3f, "swollen");
			Box("swollen" + i + "anim", false);
			Box("cut" + i + "anim", false);
		}
		for (int i = 1; i <= 5; i++)
		{
			GameObject germ = Button("germ-" + i, -3f + 2f * i, -1.5f, "germ");
			germ.renderer.enabled = false;
			germ.AddComponent<Rigidbody2D>();
			Box("germ-" + i + "anim", i > 3);
		}
		new GameObject("Patient").AddComponent<Patient>();

		ControlBox control = Script<ControlBox>(new GameObject("ControlBox"), 3);
		control.plasts = Enumerable.Range(1, 3).Select(i => Box("plaster" + i, false)).ToArray();
		control.firework = Prefab(Box("firework", true));
		// Prefab objects leave the level at once, so they are neither drawn, tapped nor sent frame
		// messages while they are kept in fields.
		ThroneClipper pliers = Script<ThroneClipper>(Prefab(Button("thronekipper", 0f, 0f)), 0);
		ThroneClipper clipper = Script<ThroneClipper>(Prefab(Button("bush-clipper", 0f, 0f)), 0);
		// The chained assignment gives pliers and clipper one shared array each for sprite and
		// handSprite.
		pliers.sprite = clipper.sprite = Sprites(2);
		pliers.handSprite = clipper.handSprite = Sprites(2);
		Injection injection = Script<Injection>(Prefab(Button("injection", 0f, 0f)), 1);
		injection.sprite = Sprites(3);
		control.controls = new[] { pliers.gameObject, clipper.gameObject, Script<GermKiller>(Prefab(Button("germ-killer", 0f, 0f)), 1).gameObject, injection.gameObject };
	}

	static void GameoverLevel()
	{
		Gameover gameover = Script<Gameover>(new GameObject("Gameover"), 2);
		gameover.bg = new[] { Box("bg-boy", false), Box("bg-girl", false) };
		gameover.eyelid = new[] { Box("eyelid-boy", false), Box("eyelid-girl", false) };
		Button("btnHome", -4f, -4f);
		Button("btnRestart", 4f, -4f);
		new GameObject("InterstitialAdMob").AddComponent<InterstitialAdMob>();
	}

	static GameObject Box(string name, bool shown, float x = 0f, float y = 0f)
	{
		GameObject box = new GameObject(name);
		box.transform.position = new Vector3(x, y, 0f);
		box.AddComponent<SpriteRenderer>().enabled = shown;
		return box;
	}

	static GameObject Button(string name, float x, float y, string tag = "Untagged")
	{
		GameObject button = Box(name, true, x, y);
		button.tag = tag;
		button.AddComponent<Collider2D>();
		return button;
	}

	/// <summary>
	/// Sound sources are added before the script, so they take component order 0 to sounds - 1, the
	/// numbers AudioSource.Play prints.
	/// </summary>
	static T Script<T>(GameObject holder, int sounds) where T : Component, new()
	{
		for (int i = 0; i < sounds; i++)
		{
			holder.AddComponent<AudioSource>();
		}
		return holder.AddComponent<T>();
	}

	static GameObject Prefab(GameObject prefab)
	{
		GameObject.level.Remove(prefab);
		return prefab;
	}

	static Sprite[] Sprites(int count)
	{
		return Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();
	}
}
