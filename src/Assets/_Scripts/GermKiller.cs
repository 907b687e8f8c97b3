/*
 * Moves the spawned germ-killer towards the pointer each frame and counts the germ triggers it
 * enters. At five it destroys itself and shows the cream and itch sprites for the next step.
 */
using UnityEngine;

public class GermKiller : MonoBehaviour 
{
	public Camera cam;
	private float maxWidth;
	private float maxHeight;
	private AudioSource[] sounds;
	private AudioSource touchSound;
	private int intGerm;
	
	// Use this for initialization
	void Start () 
	{
		intGerm = 0;
		if (cam == null)
		{
			cam = Camera.main;	
		}
		// The world position of the screen's top-right corner minus the sprite's half-size gives
		// the furthest the sprite's centre may go while the sprite stays on screen.
		Vector3 upperCorner = new Vector3(Screen.width, Screen.height, 0.0f);
		Vector3 worldCorner = cam.ScreenToWorldPoint(upperCorner);
		float objectWidth = renderer.bounds.extents.x;
		float objectHeight = renderer.bounds.extents.y;
		maxWidth = worldCorner.x - objectWidth;
		maxHeight = worldCorner.y - objectHeight;


		sounds = GetComponents<AudioSource>();		
		
		touchSound = sounds[0];
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
		Vector3 targetPos = new Vector3(pos.x, pos.y, 0.0f);
		float viewPosX = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
		float viewPosY = Mathf.Clamp(targetPos.y, -maxHeight, maxWidth);
		targetPos = new Vector3(viewPosX, viewPosY, targetPos.z);

		// Moves at most 30 world units per second, so the tool trails a fast pointer.
		transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * 30.0f);

		if(intGerm == 5)
		{
			Destroy(transform.gameObject);
			GameObject.Find("creamanim").renderer.enabled = true;
			GameObject.Find("itchanim").renderer.enabled = true;
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.transform.tag.Equals("germ"))
		{
			col.attachedRigidbody.isKinematic = false;
			// Disabling the germ's collider stops the same germ from being counted twice; the
			// sprite named after it plus "anim" is destroyed.
			col.collider2D.enabled = false;
			string str = col.transform.name + "anim";
			Destroy(GameObject.Find(str));
			intGerm ++;
			touchSound.Play();
		}
	}
}
