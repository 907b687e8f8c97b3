/*
 * Blinks the "closed_eyes" sprite for half a second every 3.5 seconds, and keeps the eyes open
 * while any "eye-droper(Clone)" object exists.
 */
using UnityEngine;

public class Patient : MonoBehaviour 
{
	private float eyes_time;
	private GameObject closed_eyes;

	// Use this for initialization
	void Start () 
	{
		eyes_time = 0.0f;
		closed_eyes = GameObject.Find("closed_eyes");
	}

	void FixedUpdate()
	{
		eyes_time += Time.deltaTime;

		if(GameObject.Find("eye-droper(Clone)"))
		{
			closed_eyes.renderer.enabled = false;
		}
		else
		{
			if(eyes_time > 3.0f)
			{
				closed_eyes.renderer.enabled = true;
			}
			
			if(eyes_time > 3.5)
			{
				closed_eyes.renderer.enabled = false;
				eyes_time = 0.0f;
			}
		}
	}
}
