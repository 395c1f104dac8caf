/*
 * Drags the dryer after the pointer once it has been clicked and keeps it on screen. It counts how
 * many times the dryer's trigger touches the Puppy, and the twentieth touch removes the dryer and
 * shows the next button and the puppy's second sprite. Start sets the movement limits once, and
 * Update moves the dryer only while the drag flag is set.
 */
using UnityEngine;

public class Drayer : MonoBehaviour {

	public Camera cam;
	
	private float maxWidth;
	
	private float maxHeight;

	private int int_dryer;

	private int drag;

	// Use this for initialization
	void Start () {
		if (cam == null) {
			cam = Camera.main;
		}
		int_dryer = 0;

		drag = 0;
		
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 targetWidth = cam.ScreenToWorldPoint (upperCorner);
		float drayerWidth = renderer.bounds.extents.x;
		float drayerHeight = renderer.bounds.extents.y;
		// Each limit is the world position of the top-right screen corner minus the sprite's half
		// size, used as a ± range, so it matches the screen edges only when the camera is centred
		// on the world origin.
		maxWidth = targetWidth.x - drayerWidth;
		maxHeight = targetWidth.y - drayerHeight;

	}
	
	// Update is called once per frame
	void Update () {

		if (drag == 1) {
		Vector3 pos = cam.ScreenToWorldPoint (Input.mousePosition);
		
		Vector3 targetPos = new Vector3 (pos.x, pos.y, 0.0f);

		float clampWidth = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
		float clampHeight = Mathf.Clamp(targetPos.y, -maxHeight, maxHeight);

		targetPos = new Vector3 (clampWidth, clampHeight, targetPos.z);
		// Each step is capped at 30 units per second, for example 0.5 units per frame at 60 fps.
		transform.position = Vector3.MoveTowards (transform.position, targetPos, Time.deltaTime * 30f);
				
		}
		// Get collider
		if (Input.GetMouseButtonDown (0)) {
			Vector2 mousePosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mousePosition), Vector2.zero);
			
			if (hit != false) {
				
				//make sure hit has something before we access it.
				if (hit.transform.tag.Equals ("drayer")) {
					drag = 1;
					
				}
			}
		}
	}

	
	
	void OnTriggerEnter2D(Collider2D col){

		if (col.transform.name.Equals ("Puppy")) {

			int_dryer++;

			// Only the exact count of 20 acts. Destroy takes effect at the end of the frame, so
			// the lines after it still run.
			if(int_dryer == 20){
				Destroy (transform.gameObject);
				GameObject.Find ("btnNext").renderer.enabled = true;
				if(PlayerPrefs.GetString("puppy").Equals("2")){
					GameObject.Find ("puppy1b").renderer.enabled = false;
					GameObject.Find ("puppy2b").renderer.enabled = true;
				}else{
					GameObject.Find ("puppy1a").renderer.enabled = false;
					GameObject.Find ("puppy2a").renderer.enabled = true;
				}

			}
		
		}
	}
}
