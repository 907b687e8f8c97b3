/*
 * Drives the spawned injection tool. It follows the pointer until it enters a "swollen" trigger,
 * then stops, and on each physics step while they overlap that object's alpha drops by 0.01. When
 * the alpha falls under 0.1, the object is destroyed, the counter goes up, dragging resumes, and
 * the tool shows the next entry of sprite. After three such objects, the tool destroys itself one
 * second later and shows the plast and cut sprites.
 */
using UnityEngine;

public class Injection : MonoBehaviour 
{
	public Camera cam;
	public Sprite[] sprite;

	private float maxWidth;
	private float maxHeight;
	private Color color;
	private int intSwollen;
	private int stopDrag;
	private AudioSource[] sounds;
	private AudioSource touchSound;
	
	void Start () 
	{
		intSwollen = 0;
		stopDrag = 0;
		if (cam == null)
		{
			cam = Camera.main;	
		}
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
		if(stopDrag == 0)
		{
			Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
			Vector3 targetPos = new Vector3(pos.x, pos.y, 0.0f);
			float viewPosX = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
			float viewPosY = Mathf.Clamp(targetPos.y, -maxHeight, maxWidth);
			// Only x is clamped; the target keeps the pointer's raw y.
			targetPos = new Vector3(viewPosX, targetPos.y, targetPos.z);

			transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * 30.0f);
		}
		if(intSwollen == 3)
		{
			Destroy(transform.gameObject, 1.0f);
			GameObject.Find("plastanim").renderer.enabled = true;
			GameObject.Find("cut1anim").renderer.enabled = true;
			GameObject.Find("cut2anim").renderer.enabled = true;
			GameObject.Find("cut3anim").renderer.enabled = true;
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.transform.tag.Equals("swollen"))
		{
			string str = col.transform.name + "anim";
			Destroy(GameObject.Find(str));
			GameObject.Find("shocked").renderer.enabled = false;
			GameObject.Find("pain").renderer.enabled = true;
			stopDrag = 1;
			touchSound.Play();
		}
	}
	
	void OnTriggerStay2D(Collider2D col)
	{
		if (col.transform.tag.Equals("swollen"))
		{
			color = col.renderer.material.color;
			// Fades by 0.01 per physics step of overlap. Starting from alpha 1.0, it takes about
			// 91 steps to drop below 0.1.
			color.a -= 0.01f;
			col.renderer.material.color = color;
			
			if (col.renderer.material.color.a < 0.1)
			{
				Debug.Log("Pimple int:" + intSwollen);

				Destroy(col.gameObject);
				intSwollen ++;
				stopDrag = 0;
				
				// intSwollen is 1 to 3 here, so sprite needs at least three entries.
				transform.GetComponent<SpriteRenderer>().sprite = sprite[intSwollen - 1];
				GameObject.Find("shocked").renderer.enabled = true;
				GameObject.Find("pain").renderer.enabled = false;
			}
		}		
	}	
}
