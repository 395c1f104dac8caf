/*
 * Chooses which of two puppies the game uses. Clicking a puppy plays a sound, stores "1" or "2"
 * under "puppy" for later scenes, marks it with a tick and reveals the next button. The back and
 * next buttons load the main and wash scenes.
 */
using UnityEngine;

public class PuppySelection : MonoBehaviour {


	
	private AudioSource[] sounds;
	private AudioSource nextSound;

	private AudioSource backSound;

	private AudioSource selectionSound;
	// Use this for initialization
	void Start () {
		sounds = GetComponents<AudioSource>();
		Debug.Log("Number of sounds: " + sounds.Length);
		nextSound = sounds[0];
		backSound = sounds[1];
		// Needs at least three AudioSources, in the order next, back, selection; with fewer, the
		// indexing throws.
		selectionSound = sounds[2];
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			Vector2 mousePosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mousePosition), Vector2.zero);
			
			if (hit != false) {
				
				//make sure hit has something before we access it.
				if (hit.transform.name.Equals ("btnPuppy1")) {
					selectionSound.Play();
					PlayerPrefs.SetString("puppy","1");
					GameObject.Find("tickPuppy1").renderer.enabled = true;
					GameObject.Find("tickPuppy2").renderer.enabled = false;
					// Turning on the collider is what lets the raycast hit the next button; its
					// renderer is made visible too.
					GameObject.Find ("btnNext").collider2D.enabled = true;
					GameObject.Find ("btnNext").renderer.enabled = true;
					
				} 
				else if (hit.transform.name.Equals ("btnPuppy2")) {
					selectionSound.Play();
					PlayerPrefs.SetString("puppy","2");
					GameObject.Find("tickPuppy2").renderer.enabled = true;
					GameObject.Find("tickPuppy1").renderer.enabled = false;
					GameObject.Find ("btnNext").collider2D.enabled = true;
					GameObject.Find ("btnNext").renderer.enabled = true;
					
					
				} 
				else if(hit.transform.name.Equals ("btnPre")){
					backSound.Play();
					// The back button leaves without clearing a stored choice.
					Application.LoadLevel ("main");
				}
				else if(hit.transform.name.Equals ("btnNext")){

					Application.LoadLevel ("puppyWash");
					nextSound.Play();
				}
			}
		}

	}
}
