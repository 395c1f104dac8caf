/*
 * Lets the player pick one of six optic items for the puppy. The chosen cap is shown on arrival.
 * Clicking an item stores its number under "Optic", shows that item and its message, and reveals
 * the next button and the puppy's second sprite; the next button then loads the ribbon scene.
 */
using UnityEngine;

public class Opticroom : MonoBehaviour {

	private AudioSource[] sounds;
	
	private AudioSource nextSound;

	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetString("puppy").Equals("2")){
			GameObject.Find ("puppy1a").renderer.enabled = false;
			GameObject.Find ("puppy1b").renderer.enabled = true;
		}
		for(int j=1;j<7;j++){
		
			// Only the cap whose number matches the stored "Cap" value is shown, and that value
			// must parse as an integer.
			if(j == int.Parse(PlayerPrefs.GetString("Cap"))){
				GameObject.Find ("cap"+j).renderer.enabled = true;
			}else{
				GameObject.Find ("cap"+j).renderer.enabled = false;
			}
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
				if (hit.transform.name.Equals ("btnNext") && hit.transform.renderer.enabled) {
					nextSound.Play();
					Application.LoadLevel ("puppyRibbon");
				}
				else if (!hit.transform.name.Equals ("btnNext")) {
					
					// Any other object that is hit counts as an item, and the last character of
					// its name is its number. For example, a name ending in "4" stores "4" and
					// shows optic4 and message4. That character must be a digit, or int.Parse
					// throws.
					string clickname = hit.transform.name;
					
					PlayerPrefs.SetString ("Optic", clickname.Substring(clickname.Length-1));
					
					for(int j=1;j<7;j++){
						
						
						if(j == int.Parse(clickname.Substring(clickname.Length-1))){
							GameObject.Find ("optic"+j).renderer.enabled = true;
							GameObject.Find ("message"+j).renderer.enabled = true;
						}else{
							
							GameObject.Find ("optic"+j).renderer.enabled = false;
							GameObject.Find ("message"+j).renderer.enabled = false;
						}
						
					}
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
}
