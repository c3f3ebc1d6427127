using UnityEngine;

public class wheelrotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The wheel spins at a fixed 490 degrees per second on X and does not follow the vehicle's
		// speed.
		transform.Rotate(Time.deltaTime * 490,0,0);
	}
}
