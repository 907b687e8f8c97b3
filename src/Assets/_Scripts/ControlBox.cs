/*
 * Runs a treatment scene as a fixed six-step sequence. Each tap is raycast at its screen point,
 * and a branch runs only if the tapped object's name matches the step stored in intControl; it
 * then spawns a tool prefab from controls and shows or hides named sprites. Most later steps also
 * wait until an object named after the previous tool's clone is gone. The last step reveals
 * btnNext; while it is visible, Update plays the success sound once and spawns a firework at a
 * random screen point about every second, and tapping btnNext loads the gameover scene.
 */
using UnityEngine;

public class ControlBox : MonoBehaviour 
{
	public GameObject[] controls;
	public GameObject[] plasts;
	public GameObject firework;
	private float fireworktime;
	/// <summary>
	/// Current step, from 0 to 6. Each branch in clickButtons checks one value and moves it to the
	/// next, so a tap on a later tool does nothing until the earlier steps are done.
	/// </summary>
	private int intControl;
	/// <summary>
	/// Set to 1 once the success sound has played, so the repeating firework timer does not replay
	/// it.
	/// </summary>
	private int ifsuccess;
	private AudioSource[] sounds;
	private AudioSource nextSound;
	private AudioSource touchSound;
	private AudioSource successSound;
	
	void Start () 
	{
	
		intControl = 0;
		fireworktime = 0;
		ifsuccess = 0;
		sounds = GetComponents<AudioSource>();		

		// Components are picked by their order on this object, so it needs at least three
		// AudioSources.
		nextSound = sounds[1];
		successSound = sounds[2];
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		clickButtons();

		// The final plast step enables btnNext's renderer, so this check is what starts the
		// celebration.
		if(GameObject.Find("btnNext").renderer.enabled)
		{
			fireworktime += Time.deltaTime;
			// Example: at 60 frames per second the timer passes 1.0 after about 61 frames, then
			// goes back to 0 for the next firework.
			if(fireworktime > 1.0f)
			{

				if(ifsuccess == 0){
					successSound.Play();
					ifsuccess = 1;
				}

				Vector3 worldPos = Camera.main.ScreenToWorldPoint (new Vector3 (Random.Range (0, Screen.width), Random.Range (0, Screen.height), Camera.main.farClipPlane / 2));
				Instantiate(firework, worldPos, Quaternion.identity);
				firework.renderer.sortingLayerName = "controls";

				fireworktime = 0;
			}
		}
	}

	void clickButtons()
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			Vector2 tapPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			// A ray with zero direction only finds the collider under the tap point.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(tapPos), Vector2.zero);
			if (hit) 
			{

				if (hit.transform.name.Equals("plas") && intControl == 0) 
				{
					
						Instantiate(controls[0], hit.transform.position, Quaternion.identity);
						GameObject.Find("plasanim").renderer.enabled = false;
						intControl = 1;

				}
				else if (hit.transform.name.Equals("bush-clipper") && intControl == 1 && GameObject.Find ("thronekipper(Clone)") == null) 
				{
						Instantiate(controls[1], hit.transform.position, Quaternion.identity);
						GameObject.Find("clipperanim").renderer.enabled = false;
						GameObject.Find("bush1anim").renderer.enabled = true;
						GameObject.Find("bush2anim").renderer.enabled = true;
						GameObject.Find("bush3anim").renderer.enabled = true;
						intControl = 2;
				}
				else if (hit.transform.name.Equals("germ-killer") && intControl == 2 && GameObject.Find ("bush-clipper(Clone)") == null) 
				{
						Instantiate(controls[2], hit.transform.position, Quaternion.identity);
						GameObject.Find("germkilleranim").renderer.enabled = false;
						GameObject.Find("germ-1anim").renderer.enabled = true;
						GameObject.Find("germ-2anim").renderer.enabled = true;
						GameObject.Find("germ-3anim").renderer.enabled = true;
						intControl = 3;
				}
				else if (hit.transform.name.Equals("cream") && intControl == 3 && GameObject.Find ("germ-killer(Clone)") == null) 
				{
					GameObject.Find("nose-cream-applied").renderer.enabled = true;
						intControl = 4;
					GameObject.Find("creamanim").renderer.enabled = false;
					GameObject.Find("itchanim").renderer.enabled = false;
					GameObject.Find("injectionanim").renderer.enabled = true;
				}
				else if (hit.transform.name.Equals("injection") && intControl == 4) 
				{
					Instantiate(controls[3], hit.transform.position, Quaternion.identity);
					GameObject.Find("injectionanim").renderer.enabled = false;
					GameObject.Find("swollen1anim").renderer.enabled = true;
					GameObject.Find("swollen2anim").renderer.enabled = true;
					GameObject.Find("swollen3anim").renderer.enabled = true;
					intControl = 5;
				}
				else if (hit.transform.name.Equals("plast") && intControl == 5 && GameObject.Find("injection(Clone)") == null) 
				{
					for(int i=0;i<plasts.Length;i++)
					{
						plasts[i].renderer.enabled = true;
					}

					intControl = 6;
					GameObject.Find("plastanim").renderer.enabled = false;
					GameObject.Find("cut1anim").renderer.enabled = false;
					GameObject.Find("cut2anim").renderer.enabled = false;
					GameObject.Find("cut3anim").renderer.enabled = false;
					GameObject.Find("btnNext").renderer.enabled = true;
					GameObject.Find("shocked").renderer.enabled = false;
					GameObject.Find("smile").renderer.enabled = true;
				}
				else if (hit.transform.name.Equals("btnNext") && intControl == 6) 
				{
					nextSound.Play();
					Application.LoadLevel("gameover");
				}
			}
		}
	}
}
