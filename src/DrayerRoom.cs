/*
 * Runs the drying scene. Clicking the dryer button replaces its animation with a dryer spawned at
 * a marker. The next button, which that dryer reveals when it is done, loads the puppyCap scene.
 * While the next button is visible, a firework appears at a random screen point about once a
 * second.
 */
using UnityEngine;

public class Drayerroom : MonoBehaviour {

	public GameObject[] controls;

	public GameObject firework;
	
	public GameObject drayer_pos;

	private AudioSource[] sounds;
	
	private AudioSource nextSound;

	private float fireworktime;
	
	private int intControl;
	
	private int intPlast;
	
	private int ifSuccess;

	// Use this for initialization
	void Start () {
		// A puppy choice of "2" shows the b variant of the first sprite; any other value keeps the
		// scene's default.
		if(PlayerPrefs.GetString("puppy").Equals("2")){
			GameObject.Find ("puppy1a").renderer.enabled = false;
			GameObject.Find ("puppy1b").renderer.enabled = true;
		}
		intControl = 0;
		intPlast = 0;
		fireworktime = 0.0f;
		ifSuccess = 0;
		sounds = GetComponents<AudioSource>();
		nextSound = sounds[0];
	}
	
	// Update is called once per frame
	void Update () {
		
		// Get collider on Click
		if (Input.GetMouseButtonDown (0)) {
			Vector2 mousePosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mousePosition), Vector2.zero);
			
			if (hit != false) {
				
				//make sure hit has something before we access it.
				if (hit.transform.name.Equals ("btnDrayer") && intControl == 0) {



				
					
					Destroy (hit.transform.gameObject);
					GameObject.Find ("drayerAnim").renderer.enabled = false; 
					
					Instantiate (controls [0], drayer_pos.transform.position, Quaternion.identity);
					
					// Setting this flag stops a second dryer from being spawned by another click.
					intControl = 1;
				} else if (hit.transform.name.Equals ("btnNext") && hit.transform.renderer.enabled) {
						nextSound.Play();
						Application.LoadLevel ("puppyCap");
				}
			}
			
		}
		
		
		if( GameObject.Find ("btnNext").renderer.enabled) {

			fireworktime += Time.deltaTime;
			if(fireworktime > 1.0f){
				
				// The point is set at half the far clip plane's depth, in front of the camera. The
				// integer Random.Range excludes Screen.width and Screen.height.
				Vector3 randomPosition = Camera.main.ScreenToWorldPoint (new Vector3 (Random.Range (0, Screen.width), Random.Range (0, Screen.height), Camera.main.farClipPlane / 2f));
				Instantiate (firework, randomPosition, Quaternion.identity);
				firework.renderer.sortingLayerName = "controls";
				fireworktime = 0.0f;
			}

		}

	}
}
