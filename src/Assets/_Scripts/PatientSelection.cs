/*
 * Lets the player pick a patient. btnBoy stores 1 and btnGirl stores 2 under the "Patient"
 * PlayerPrefs key; each moves the tick to the choice and turns on btnNext's collider and renderer.
 * btnNext then loads treatment1 for 1 or treatment2 for any other value, and btnPre goes back to
 * main. The game-over screen reads the same key later.
 */
using UnityEngine;

public class PatientSelection : MonoBehaviour 
{
	private AudioSource[] sounds;
	private AudioSource nextSound;
	private AudioSource backSound;
	private AudioSource selectionSound;

	void Start () 
	{
		// Needs at least four AudioSources on this object.
		sounds = GetComponents<AudioSource>();		
		
		nextSound = sounds[1];
		selectionSound = sounds[2];
		backSound = sounds[3];
	}
	
	// Update is called once per frame
	void Update () 
	{
		clickButtons();
	}

	void clickButtons()
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			Vector2 tapPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(tapPos), Vector2.zero);
			if (hit) 
			{
				if (hit.transform.name.Equals("btnBoy")) 
				{
					selectionSound.Play();
					PlayerPrefs.SetInt("Patient", 1);
					GameObject.Find("tickBoy").renderer.enabled = true;
					GameObject.Find("tickGirl").renderer.enabled = false;
					// The collider has to be on for the tap raycast to hit btnNext.
					GameObject.Find("btnNext").collider2D.enabled = true;
					GameObject.Find("btnNext").renderer.enabled = true;
				}
				else if (hit.transform.name.Equals("btnGirl")) 
				{
					selectionSound.Play();
					PlayerPrefs.SetInt("Patient", 2);
					GameObject.Find("tickGirl").renderer.enabled = true;
					GameObject.Find("tickBoy").renderer.enabled = false;
					GameObject.Find("btnNext").collider2D.enabled = true;
					GameObject.Find("btnNext").renderer.enabled = true;
				}
				else if (hit.transform.name.Equals("btnPre")) 
				{
					backSound.Play();
					Application.LoadLevel("main");
				}
				else if (hit.transform.name.Equals("btnNext")) 
				{
					nextSound.Play();
					if(PlayerPrefs.GetInt("Patient") == 1) 
					{
						Application.LoadLevel("treatment1");
					}
					else
					{
						Application.LoadLevel("treatment2");
					}
				}
			}
		}
	}
	
}
