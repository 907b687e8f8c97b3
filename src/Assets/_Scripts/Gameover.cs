/*
 * Shows the end screen for the patient stored under the "Patient" PlayerPrefs key: a value of 1
 * picks the first background and eyelid, and any other value picks the second. That eyelid blinks
 * on a 3.5-second loop, and taps on btnHome or btnRestart load another scene.
 */
using UnityEngine;

public class Gameover : MonoBehaviour 
{
	public GameObject[] bg;
	public GameObject[] eyelid;
	private GameObject closed_eyes;
	private float eyes_time;
	private AudioSource[] sounds;
	private AudioSource nextSound;
	
	// Use this for initialization
	void Start () 
	{
		eyes_time = 0.0f;
		sounds = GetComponents<AudioSource>();

		nextSound = sounds[1];

		if(PlayerPrefs.GetInt("Patient") == 1) 
		{
			bg[0].renderer.enabled = true;
			bg[1].renderer.enabled = false;
			closed_eyes = eyelid[0];
		}
		else
		{
			bg[0].renderer.enabled = false;
			bg[1].renderer.enabled = true;
			closed_eyes = eyelid[1];
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		eyes_time += Time.deltaTime;
		// From 3.0 to 3.5 seconds the eyelid is shown; past 3.5 it is hidden and the timer resets,
		// so the eyes close for about half a second each cycle.
		if(eyes_time > 3.0f)
		{
			closed_eyes.renderer.enabled = true;
		}
		if(eyes_time > 3.5)
		{
			closed_eyes.renderer.enabled = false;
			eyes_time = 0.0f;
		}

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
				if (hit.transform.name.Equals("btnHome")) 
				{
					Application.LoadLevel("main");
					nextSound.Play();
				}
				if (hit.transform.name.Equals("btnRestart")) 
				{
					nextSound.Play();
					// Restart goes to the treatment scene for the stored patient: 1 loads
					// treatment1, and anything else loads treatment2.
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
