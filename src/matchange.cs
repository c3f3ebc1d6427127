using UnityEngine;

public class matchange : MonoBehaviour {

	public Material m;

	// Use this for initialization
	void Start () {

		// This resets the shared material asset to white when the scene loads.
		m.color = Color.white;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
