using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// This halves game speed for the whole scene, not just this object, and it stays that way
		// until another script resets it.
		Time.timeScale= 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		// This turns 20 degrees per scaled second, so at timeScale 0.5 it is 10 degrees per real
		// second.
		transform.Rotate(Vector3.up * Time.deltaTime * 20);
	}
}
