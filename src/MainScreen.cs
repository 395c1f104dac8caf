using UnityEngine;
using GoogleMobileAds.Api;
/// <summary>
/// Title screen; the play button leads to puppy selection.
/// </summary>
public class MainScreen : MonoBehaviour {

	private BannerView bannerView;
	private InterstitialAd interstitial;

	public GameObject btnPressed;

	private AudioSource[] sounds;
	
	private AudioSource nextSound;
	
	// Use this for initialization
	void Start () {
		sounds = GetComponents<AudioSource>();
		nextSound = sounds[0];
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButtonDown (0)) {
			Vector2 mousePosition = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mousePosition), Vector2.zero);
			
			if (hit != false) {
				
				//make sure hit has something before we access it.
				if (hit.transform.name.Equals ("btnPlay")) {
					// The pressed image is set just before the scene changes, so it may never be
					// drawn.
					GameObject.Find ("play-pressed").renderer.enabled = true;
					Application.LoadLevel ("puppySelection");
					nextSound.Play();
					
				}
			}
		}
	}
}
