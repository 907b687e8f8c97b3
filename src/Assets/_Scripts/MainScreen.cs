/*
 * On the title screen, a tap on btnPlay plays a sound, shows the pressed-button sprite and loads
 * the patientselection scene.
 */
using UnityEngine;

public class MainScreen : MonoBehaviour 
{
	public GameObject btnPressed;
	private AudioSource[] sounds;
	private AudioSource nextSound;
	
	void Start () 
	{
		sounds = GetComponents<AudioSource>();		

		// Takes the second AudioSource, so the object needs at least two.
		nextSound = sounds[1];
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
				if (hit.transform.name.Equals("btnPlay")) 
				{
					nextSound.Play();
					btnPressed.renderer.enabled = true;
					Application.LoadLevel("patientselection");
				}
			}
		}
	}
}
