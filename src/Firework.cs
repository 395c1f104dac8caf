/*
 * Removes each firework two seconds after it starts.
 */
using UnityEngine;

public class Firework : MonoBehaviour {

	void Start () {
	
		Destroy (gameObject, 2.0f);
	}
}
