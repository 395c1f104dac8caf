using UnityEngine;

/// <summary>
/// Shower drop: touching "Jhag-1" washes the foam back one frame, and the drop is removed.
/// </summary>
public class Drop : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col){
		if (col.transform.name.Equals ("Jhag-1")) {
			// Hides the highest foam frame shown and shows the one before it, so nine drops bring
			// Jhag-1 back, which the shower reads as its cue to finish.
			for(int j=10;j>1;j--){
				if(GameObject.Find ("Jhag-"+j).renderer.enabled){
					GameObject.Find ("Jhag-"+j).renderer.enabled = false;
					GameObject.Find ("Jhag-"+(j-1)).renderer.enabled = true;
					break;
				}
			}
			Destroy (transform.gameObject);
		}
	}
}
