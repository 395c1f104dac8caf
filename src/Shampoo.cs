/*
 * Makes the shampoo follow the pointer until it touches the shampoo-pos trigger, where it snaps
 * into place and stops. It then pours ten bubbles at drop_pos, each just over 0.2 s apart, and
 * finally removes itself and the marker and reveals the sponge button.
 */
using UnityEngine;

public class Shampoo : MonoBehaviour {

	public Camera cam;
	public GameObject bubble;
	
	private float maxWidth;
	
	private float maxHeight;

	private GameObject hint;

	private int stopDrag;

	private int countBubble;

	private float bubbleTime;

	// Use this for initialization
	void Start () {
		if (cam == null) {
			cam = Camera.main;
		}
		
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 targetWidth = cam.ScreenToWorldPoint (upperCorner);
		float shampooWidth = renderer.bounds.extents.x;
		float shampooHeight = renderer.bounds.extents.y;
		maxWidth = targetWidth.x - shampooWidth;
		maxHeight = targetWidth.y - shampooHeight;
		stopDrag = 0;
		bubbleTime = 0;
		countBubble = 0;
	}
	
	void FixedUpdate () {
		
		// The bubble timer runs only after the shampoo has docked.
		if (stopDrag == 1) {
			bubbleTime+= Time.deltaTime;
		}	
		
		if (stopDrag == 0) {
			Vector3 pos = cam.ScreenToWorldPoint (Input.mousePosition);
			
			Vector3 targetPos = new Vector3 (pos.x, pos.y, 0.0f);
			float clampWidth = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
			float clampHeight = Mathf.Clamp(targetPos.y, -maxHeight, maxHeight);
			targetPos = new Vector3 (clampWidth, clampHeight, targetPos.z);
			// Each step is capped at 30 units per second, which is 0.6 units per 0.02 s fixed
			// step.
			transform.position = Vector3.MoveTowards (transform.position, targetPos, Time.deltaTime * 30f);
		}
		

		
		// Each spawn resets the timer and adds one to the count, and the count test stops spawning
		// at ten.
		if( bubbleTime>0.2 && countBubble < 10 && stopDrag == 1){
			Debug.Log ("Create Buuble");
			Instantiate(bubble, GameObject.Find ("drop_pos").transform.position, Quaternion.identity);
			bubbleTime = 0;
			countBubble++;
		}
		// This block runs only after the tenth bubble, because the spawn above never goes past
		// ten.
		if(countBubble == 10){
			Destroy (GameObject.Find ("shampoo-pos"));
			Destroy (transform.gameObject);
			GameObject.Find ("btnSpongAnim").renderer.enabled = true;
		}
	}
	
	
	
	void OnTriggerEnter2D(Collider2D col){
		if (col.transform.name.Equals ("shampoo-pos")) {
			// The shampoo snaps onto the marker before the drag stops, so it stays in place while
			// it pours.
			rigidbody2D.transform.position = GameObject.Find ("shampoo-pos").transform.position;
			stopDrag = 1;
		}
	}
}
