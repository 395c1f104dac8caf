/*
 * Makes the puppy blink by briefly showing an eyelid sprite every few seconds, and keeps the eyes
 * open while a dropper clone exists.
 */
using UnityEngine;

public class Patient : MonoBehaviour {

	private float eyes_time;
	private GameObject closed_eyes;

	// Use this for initialization
	void Start () {
		eyes_time = 0;

		if(PlayerPrefs.GetString("puppy").Equals("1")){
			closed_eyes = GameObject.Find("eye-lid1");
		}else{
			closed_eyes = GameObject.Find("eye-lid2");
		}
	}
	
	void FixedUpdate () {

		eyes_time+=Time.deltaTime;

		if(GameObject.Find("droper(Clone)")){
			closed_eyes.renderer.enabled = false;
		}else{
			if(eyes_time>3.0f){
				closed_eyes.renderer.enabled = true;
			}
			
			// The lid is shown after 3.0 s and hidden after 3.5 s, giving a half-second blink in
			// each 3.5 s cycle.
			if(eyes_time>3.5){
				closed_eyes.renderer.enabled = false;
				eyes_time = 0;
			}
		}




	}
}
