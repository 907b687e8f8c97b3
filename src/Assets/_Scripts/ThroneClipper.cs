/*
 * Makes the spawned clipper follow the pointer. Touching a "throne" object while empty destroys
 * it, hides its anim sprite and swaps in the loaded sprites, which sends the hand towards
 * handpos2. Touching the hand while loaded swaps the sprites back, counts one bush and sends the
 * hand back towards handpos1. After three bushes, once the hand is exactly at handpos1, the
 * clipper destroys itself and shows the clipper prompt.
 */
using UnityEngine;

public class ThroneClipper : MonoBehaviour 
{
	public Camera cam;
	public Sprite[] sprite;
	public Sprite[] handSprite;
	private float maxWidth;
	private float maxHeight;

	private GameObject hand;
	private GameObject hand_pos1;
	private GameObject hand_pos2;
	/// <summary>
	/// Set to 1 while the clipper holds a throne and to 0 once it is handed over; it picks the
	/// hand's target and which trigger is handled.
	/// </summary>
	private int ifClipperLoaded;
	private int intBush;
	private int stopDrag;
	
	void Start () 
	{
		intBush = 0;
		stopDrag = 0;
		ifClipperLoaded = 0;

		hand = GameObject.Find("hand");
		hand_pos1 = GameObject.Find("handpos1");
		hand_pos2 = GameObject.Find("handpos2");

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
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(ifClipperLoaded == 1)
		{
			// The hand moves at most 5 units per second towards its target.
			hand.transform.position = Vector3.MoveTowards(hand.transform.position, hand_pos2.transform.position, Time.deltaTime * 5.0f);
		}
		else
		{
			hand.transform.position = Vector3.MoveTowards(hand.transform.position,hand_pos1.transform.position, Time.deltaTime * 5.0f);
		}
		if(stopDrag == 0)
		{
			Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
			Vector3 targetPos = new Vector3(pos.x, pos.y, 0.0f);
			float viewPosX = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
			float viewPosY = Mathf.Clamp(targetPos.y, -maxHeight, maxWidth);
			targetPos = new Vector3(viewPosX, viewPosY, targetPos.z);

			transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * 30.0f);
		}
		// MoveTowards returns the target exactly once it is within one step, so this equality
		// holds as soon as the hand arrives.
		if(intBush == 3 && hand.transform.position == hand_pos1.transform.position)
		{
			Destroy(transform.gameObject);
			GameObject.Find("plasanim").renderer.enabled = false;
			GameObject.Find("clipperanim").renderer.enabled = true;
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.transform.tag.Equals("throne") && ifClipperLoaded == 0)
		{
			Destroy(col.transform.gameObject);
			// Destroy takes effect at the end of the frame, so the name is still readable here.
			string str = col.transform.name + "anim";
			GameObject.Find(str).renderer.enabled = false;

			transform.GetComponent<SpriteRenderer>().sprite = sprite[1];
			hand.transform.GetComponent<SpriteRenderer>().sprite = handSprite[0];
			ifClipperLoaded = 1;

		}
		if (col.transform.name.Equals("hand") && ifClipperLoaded == 1)
		{
			col.transform.GetComponent<SpriteRenderer>().sprite = handSprite[1];
			transform.GetComponent<SpriteRenderer>().sprite = sprite[0];

			ifClipperLoaded = 0;
			intBush ++;
		}


	}
}
