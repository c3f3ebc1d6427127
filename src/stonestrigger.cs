/*
 * When a ptank-tagged collider enters, drops every stone under gravity and turns off both camt
 * objects.
 */
using UnityEngine;

public class stonestrigger : MonoBehaviour {

	public GameObject [] stones;

	public GameObject camt;

	public GameObject camt2;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

		public void OnTriggerEnter(Collider other)
		{
			print("Triggered");
			if(other.gameObject.tag == "ptank")
			{
				foreach(GameObject s in stones){

					// Clearing isKinematic lets physics move the stone; each entry in stones needs
					// a Rigidbody.
					s.GetComponent<Rigidbody>().isKinematic =false;
					s.GetComponent<Rigidbody>().useGravity =true;
					camt.SetActive(false);
					camt2.SetActive(false);
				}

			}
		}

}
