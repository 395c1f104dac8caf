/*
 * Moves the shower head after the pointer every frame and spawns one drop per frame at a random
 * drop-pos marker. When Jhag-1 is visible again, it removes itself, reveals the next button and
 * shows the puppy's second sprite.
 */
using UnityEngine;

public class Shower : MonoBehaviour {

	public Camera cam;
	
	private float maxWidth;
	
	private float maxHeight;
	
	private int drop_pos; 

	public GameObject drop;
	
	// Use this for initialization
	void Start () {
		if (cam == null) {
			cam = Camera.main;
		}
		
		drop_pos = 1;
		
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 targetWidth = cam.ScreenToWorldPoint (upperCorner);
		float showerWidth = renderer.bounds.extents.x;
		float showerHeight = renderer.bounds.extents.y;
		maxWidth = targetWidth.x - showerWidth;
		maxHeight = targetWidth.y - showerHeight;
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = cam.ScreenToWorldPoint (Input.mousePosition);
		
		Vector3 targetPos = new Vector3 (pos.x, pos.y, 0.0f);
		float clampWidth = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth); 
		float clampHeight = Mathf.Clamp(targetPos.y, -maxHeight, maxHeight);
		targetPos = new Vector3 (clampWidth, clampHeight, targetPos.z);
		// Each step is capped at 30 units per second, for example 0.5 units per frame at 60 fps.
		transform.position = Vector3.MoveTowards (transform.position, targetPos, Time.deltaTime * 30f);

		// The integer Random.Range excludes 20, so the markers drop-pos1 to drop-pos19 must all
		// exist.
		drop_pos = Random.Range (1, 20);

		// The Jhag-1 renderer being enabled is the finish signal, and it is checked every frame
		// after the move.
		if (GameObject.Find ("Jhag-1").renderer.enabled) {
						Destroy (transform.gameObject);
						GameObject.Find ("btnNext").renderer.enabled = true;
					// puppy1a is hidden before the branch, whichever puppy was chosen.
					GameObject.Find ("puppy1a").renderer.enabled = false;
					if (PlayerPrefs.GetString ("puppy").Equals ("2")) {
							GameObject.Find ("puppy1b").renderer.enabled = false;
							GameObject.Find ("puppy2b").renderer.enabled = true;
					} else {
							GameObject.Find ("puppy1a").renderer.enabled = false;
							GameObject.Find ("puppy2a").renderer.enabled = true;
					}
			} else {

						Instantiate (drop, GameObject.Find ("drop-pos" + drop_pos).transform.position, Quaternion.identity);
				}


	}
}
