using UnityEngine;

/// <summary>
/// Sponge: each touch on "Jhag-1" moves the foam on to the next sprite, from Jhag-2 to Jhag-10,
/// then starts the shower.
/// </summary>
public class Spong : MonoBehaviour {

	public Camera cam;
	
	private float maxWidth;
	
	private float maxHeight;

	private int intDirt;

	private int Jhag;
	// Use this for initialization
	void Start () {


		intDirt = 0;
		Jhag = 1;
		// Shows the first foam sprite right away; the counter then points at the next one to
		// reveal.
		GameObject.Find ("Jhag-"+Jhag).renderer.enabled = true;
		Jhag++;
		if (cam == null) {
			cam = Camera.main;
		}
		
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0.0f);
		Vector3 targetWidth = cam.ScreenToWorldPoint (upperCorner);
		float spongWidth = renderer.bounds.extents.x;
		float spongHeight = renderer.bounds.extents.y;
		maxWidth = targetWidth.x - spongWidth;
		maxHeight = targetWidth.y - spongHeight;

	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = cam.ScreenToWorldPoint (Input.mousePosition);
		
		Vector3 targetPos = new Vector3 (pos.x, pos.y, 0.0f);
		
		float clampWidth = Mathf.Clamp(targetPos.x, -maxWidth, maxWidth);
		float clampHeight = Mathf.Clamp(targetPos.y, -maxHeight, maxHeight);
		
		targetPos = new Vector3 (clampWidth, clampHeight, targetPos.z);
		transform.position = Vector3.MoveTowards (transform.position, targetPos, Time.deltaTime * 30f);
		
	}

	void OnTriggerEnter2D(Collider2D col){
		Debug.Log ("Jhag Collider: "+col.transform.name);
		if (col.transform.name.Equals ("Jhag-1")) {
			// Nine touches step through frames 2 to 10, each hiding the frame before it. The tenth
			// touch removes the sponge and shows the shower button, leaving Jhag-10 shown until
			// the shower's drops wash the foam back to Jhag-1.
			if(Jhag < 11){
				GameObject.Find ("Jhag-"+Jhag).renderer.enabled = true;
				int preJhag = Jhag-1;
				GameObject.Find ("Jhag-"+preJhag).renderer.enabled = false;
				Jhag++;
			}else{
				Destroy (transform.gameObject);
				GameObject.Find ("showerAnim").renderer.enabled = true;
			}

		}
	}
}
