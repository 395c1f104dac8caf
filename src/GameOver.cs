/*
 * Shows the finished puppy with the cap, optic, ribbon and toy chosen in earlier scenes, read back
 * from PlayerPrefs. It spawns a firework about once a second and has buttons that go back to puppy
 * selection or restart at the wash scene.
 */
using UnityEngine;

public class Gameover : MonoBehaviour {

	public GameObject firework;

	private float fireworktime;

	private AudioSource[] sounds;
	
	private AudioSource backSound;
	// Use this for initialization
	void Start () {
		sounds = GetComponents<AudioSource>();
		backSound = sounds[0];
		fireworktime = 0;
		// A puppy choice of "2" uses the b sprites and any other value uses the a sprites; in both
		// cases the second sprite replaces the first.
		if(PlayerPrefs.GetString("puppy").Equals("2")){
			GameObject.Find ("puppy1b").renderer.enabled = false;
			GameObject.Find ("puppy2b").renderer.enabled = true;
		}else{
			GameObject.Find ("puppy1a").renderer.enabled = false;
			GameObject.Find ("puppy2a").renderer.enabled = true;
		}

		// In each category only the object whose number equals the stored choice is shown, so a
		// stored value outside 1–6 hides all six. Each stored string must parse as an integer or
		// int.Parse throws.
		for(int j=1;j<7;j++){
			
			if(j == int.Parse(PlayerPrefs.GetString("Cap"))){
				GameObject.Find ("cap"+j).renderer.enabled = true;
			}else{
				GameObject.Find ("cap"+j).renderer.enabled = false;
			}
			if(j == int.Parse(PlayerPrefs.GetString("Optic"))){
				GameObject.Find ("optic"+j).renderer.enabled = true;
			}else{
				GameObject.Find ("optic"+j).renderer.enabled = false;
			}
			if(j == int.Parse(PlayerPrefs.GetString("Ribbon"))){
				GameObject.Find ("ribbon"+j).renderer.enabled = true;
			}else{
				GameObject.Find ("ribbon"+j).renderer.enabled = false;
			}
			if(j == int.Parse(PlayerPrefs.GetString("Toy"))){
				GameObject.Find ("toy"+j).renderer.enabled = true;
			}else{
				GameObject.Find ("toy"+j).renderer.enabled = false;
			}
		}




	}
	
	// Update is called once per frame
	void Update () {
		fireworktime += Time.deltaTime;

		// Get collider on Click
		if (Input.GetMouseButtonDown (0)) {
			Vector2 mousePosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mousePosition), Vector2.zero);
			
			if (hit != false) {
				
				//make sure hit has something before we access it.
				if (hit.transform.name.Equals ("btnHome")) {
					backSound.Play();
					Application.LoadLevel ("puppySelection");
					
				}
				else if(hit.transform.name.Equals ("btnRestart")){
					Application.LoadLevel ("puppyWash");
					backSound.Play();
				}
			}
		}

		// The timer runs from the start of the scene, so the first firework appears just over a
		// second in, and each spawn resets the timer.
		if(fireworktime > 1.0f){
			
			Vector3 randomPosition = Camera.main.ScreenToWorldPoint (new Vector3 (Random.Range (0, Screen.width), Random.Range (0, Screen.height), Camera.main.farClipPlane / 2f));
			Instantiate (firework, randomPosition, Quaternion.identity);
			firework.renderer.sortingLayerName = "controls";
			fireworktime = 0.0f;
		}
	}
}
