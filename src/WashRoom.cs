using UnityEngine;

/// <summary>
/// Washing scene controller: spawns the sponge and the shower from their buttons once each is
/// shown, and moves on to the drying scene.
/// </summary>
public class Washroom : MonoBehaviour {

	public GameObject[] controls;

	private AudioSource[] sounds;
	
	private AudioSource nextSound;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString("puppy").Equals("2")){
			GameObject.Find ("puppy1a").renderer.enabled = false;
			GameObject.Find ("puppy1b").renderer.enabled = true;
		}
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
				if (hit.transform.name.Equals ("btnSpongAnim") && hit.transform.renderer.enabled) {
					Destroy (hit.transform.gameObject);
					Instantiate (controls [0], hit.transform.position, Quaternion.identity);
				} else if (hit.transform.name.Equals ("showerAnim") && hit.transform.renderer.enabled) {
					Destroy (hit.transform.gameObject);
					Instantiate (controls [1], hit.transform.position, Quaternion.identity);
				} else if (hit.transform.name.Equals ("btnNext") && hit.transform.renderer.enabled) {
					nextSound.Play();
					Application.LoadLevel ("puppyDrayer");
				}
			}
		}
	}
}
