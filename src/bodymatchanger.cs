using UnityEngine;

public class bodymatchanger : MonoBehaviour {

	public Material[] bodymat;

	// Use this for initialization
	void Start () {

		 // Exactly four material slots are expected. A shorter array throws an exception.
		 bodymat[0].color =Color.white;
		  bodymat[1].color =Color.white;
		   bodymat[2].color =Color.white;
		    bodymat[3].color =Color.white;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
