/*
 * xUnit tests that build levels through the example host and drive them with its Step lines, where
 * each line taps an object by name and runs its frames. Console output goes to a per-test writer,
 * so sounds, logs and ad lines are checked as counted text. Levels, PlayerPrefs and time are
 * static engine state shared across tests, so each test loads its level before tapping.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Each test loads a level that the start registers and drives it with the start's taps and frames.
public class GameTests
{
	/// <summary>
	/// The tool comes first, then each thorn with a trip back to the hand; every entry runs one
	/// second of frames.
	/// </summary>
	static readonly string[] Pliers = { "plas", "throne1", "hand", "throne2", "hand", "throne3", "hand" };
	static readonly string[] Clipper = { "bush-clipper", "bush1", "hand", "bush2", "hand", "bush3", "hand" };
	static readonly string[] Germs = { "germ-killer", "germ-1", "germ-2", "germ-3", "germ-4", "germ-5", "cream" };
	/// <summary>
	/// The "2" gives each swelling two seconds; "- 1" taps nothing and lets one more second pass.
	/// </summary>
	static readonly string[] Injection = { "injection", "swollen1 2", "swollen2 2", "swollen3 2", "- 1", "plast" };
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// Console.SetOut is process-wide, so all output from here on goes to this instance's
		// writer; registering again only replaces the same builders.
		Console.SetOut(output);
		Program.RegisterLevels();
	}

	static void Load(string level)
	{
		Application.LoadLevel(level);
		// One frame is enough, because the pending level is built at its end.
		Application.Run(0f);
	}

	static void Play(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Step(line);
		}
	}

	static bool Shown(string name)
	{
		// Find gives null when the object is not in the current level, so call this only on names
		// the level still holds.
		return GameObject.Find(name).renderer.enabled;
	}

	int Count(string line)
	{
		// Counts literal occurrences in all output this instance has captured; Regex.Escape keeps
		// dots literal, and a match inside a longer line counts too.
		return Regex.Matches(output.ToString(), Regex.Escape(line)).Count;
	}

	[Fact]
	public void InterstitialIsShownOnceWithItsHandlersHeard()
	{
		Load("gameover");
		// No object is named "-", so this only runs 0.1 / 0.02 = 5 frames.
		Play("- 0.1");

		Assert.Equal(1, Count("Interstitial ad ca-app-pub-0000000000000000/0000000000 shown."));
		Assert.Equal(1, Count("HandleInterstitialLoaded event received."));
		Assert.Equal(1, Count("HandleInterstitialOpened event received"));
		Assert.Equal(1, Count("HandleInterstitialClosing event received"));
		Assert.Equal(1, Count("HandleInterstitialClosed event received"));
		Assert.Equal(0, Count("Interstitial is not ready yet."));
	}

	[Fact]
	public void PlayPressesTheButtonAndLeadsToPatientSelection()
	{
		Load("main");
		// Taken before the tap: once the level switches, Find searches the new level and would no
		// longer reach this object.
		GameObject pressed = GameObject.Find("btnPressed");
		Play("btnPlay");

		Assert.True(pressed.renderer.enabled);
		Assert.Equal(1, Count("MainScreen plays sound 1"));
		Assert.Equal("patientselection", Application.loadedLevelName);
	}

	[Fact]
	public void PatientSelectionNeedsAChoiceBeforeNext()
	{
		Load("patientselection");
		// btnNext's collider is still disabled, so the tap hits nothing and the level stays.
		Play("btnNext");
		Assert.Equal("patientselection", Application.loadedLevelName);

		Play("btnGirl");
		Assert.Equal(2, PlayerPrefs.GetInt("Patient"));
		Assert.True(Shown("tickGirl") && Shown("btnNext") && !Shown("tickBoy"));
		Play("btnNext");
		Assert.Equal("treatment2", Application.loadedLevelName);

		// Reloading rebuilds every object, but PlayerPrefs still holds 2 from the choice above.
		Load("patientselection");
		Play("btnBoy", "btnNext");
		Assert.Equal("treatment1", Application.loadedLevelName);

		Load("patientselection");
		Play("btnPre");
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void TreatmentToolsWorkOnlyInTurnThenFireworksAndNext()
	{
		Load("treatment1");
		Play("injection");
		Assert.Null(GameObject.Find("injection(Clone)"));
		Assert.False(Shown("swollen1anim"));

		Play(Pliers);
		Play(Clipper);
		Play(Germs);
		Play(Injection);
		Assert.True(Shown("plaster1") && Shown("plaster2") && Shown("plaster3") && Shown("smile") && Shown("btnNext"));
		Assert.Equal(0, Count("ControlBox plays sound 2"));

		Play("- 2");
		Assert.Equal(1, Count("ControlBox plays sound 2"));
		Assert.NotNull(GameObject.Find("firework(Clone)"));

		Play("btnNext");
		Assert.Equal("gameover", Application.loadedLevelName);
	}

	[Fact]
	public void PliersHandEachThornToTheHandThenTheClipperTheHairs()
	{
		Load("treatment1");
		Transform hand = GameObject.Find("hand").transform;
		Play("plas", "throne1");
		Assert.Null(GameObject.Find("throne1"));
		Assert.False(Shown("throne1anim"));
		Assert.True(hand.position == GameObject.Find("handpos2").transform.position);

		Play("hand", "throne2", "hand", "throne3");
		Assert.NotNull(GameObject.Find("thronekipper(Clone)"));
		Play("hand");
		Assert.True(hand.position == GameObject.Find("handpos1").transform.position);
		Assert.Null(GameObject.Find("thronekipper(Clone)"));
		Assert.True(Shown("clipperanim"));

		Play(Clipper);
		Assert.Null(GameObject.Find("bush-clipper(Clone)"));
		Assert.Null(GameObject.Find("bush3"));
		Assert.False(Shown("bush3anim"));
		Assert.True(Shown("clipperanim"));
	}

	[Fact]
	public void GermKillerGetsFiveGermsThenCreamIsNext()
	{
		Load("treatment1");
		Play(Pliers);
		Play(Clipper);
		// The germ-killer tool and germs 1 to 4, leaving germ-5 for the next step.
		Play(Germs.Take(5).ToArray());
		Assert.Null(GameObject.Find("germ-4anim"));
		Assert.Equal(4, Count("germ-killer(Clone) plays sound 0"));
		Assert.NotNull(GameObject.Find("germ-killer(Clone)"));

		Play("germ-5");
		Assert.Null(GameObject.Find("germ-killer(Clone)"));
		Assert.True(Shown("creamanim") && Shown("itchanim"));
	}

	[Fact]
	public void CreamIsAppliedAndPointsToTheInjection()
	{
		Load("treatment1");
		Play(Pliers);
		Play(Clipper);
		Play(Germs);

		Assert.True(Shown("nose-cream-applied") && Shown("injectionanim"));
		Assert.False(Shown("creamanim") || Shown("itchanim"));
	}

	[Fact]
	public void InjectionFadesEachSwellingThenShowsTheCuts()
	{
		Load("treatment1");
		Play(Pliers);
		Play(Clipper);
		Play(Germs);
		Play("injection", "swollen1 0.5");
		Assert.True(Shown("pain") && !Shown("shocked"));
		Assert.Null(GameObject.Find("swollen1anim"));
		Assert.InRange(GameObject.Find("swollen1").renderer.material.color.a, 0.1f, 0.9f);

		Play("- 1.5");
		Assert.Null(GameObject.Find("swollen1"));
		Assert.True(Shown("shocked") && !Shown("pain"));

		Play("swollen2 2", "swollen3 2");
		Assert.True(Shown("plastanim") && Shown("cut1anim") && Shown("cut2anim") && Shown("cut3anim"));
		Assert.NotNull(GameObject.Find("injection(Clone)"));
		Play("- 1");
		Assert.Null(GameObject.Find("injection(Clone)"));
	}

	[Fact]
	public void PatientBlinksInTreatmentAndGameover()
	{
		// PlayerPrefs is static, so the value set here survives both loads.
		PlayerPrefs.SetInt("Patient", 1);
		foreach (string level in new[] { "treatment1", "gameover" })
		{
			Load(level);
			GameObject eyes = GameObject.Find(level == "gameover" ? "eyelid-boy" : "closed_eyes");
			// Counted from the load's one frame, the closed-eye box is hidden after 2.9 s, shown
			// after 3.1 s and hidden again by 3.6 s.
			Play("- 2.9");
			Assert.False(eyes.renderer.enabled);
			Play("- 0.2");
			Assert.True(eyes.renderer.enabled);
			Play("- 0.5");
			Assert.False(eyes.renderer.enabled);
		}
	}

	[Fact]
	public void GameoverShowsThePatientAndRestartsOrGoesHome()
	{
		// Patient 1 picks the boy background and treatment1, and patient 2 picks the girl's
		// background and treatment2.
		foreach (int patient in new[] { 1, 2 })
		{
			PlayerPrefs.SetInt("Patient", patient);
			Load("gameover");
			Play("- 0.1");
			Assert.Equal(patient == 1, Shown("bg-boy"));
			Assert.Equal(patient == 2, Shown("bg-girl"));
			Play("btnRestart");
			Assert.Equal("treatment" + patient, Application.loadedLevelName);
		}

		Load("gameover");
		Play("btnHome");
		Assert.Equal("main", Application.loadedLevelName);
	}
}
