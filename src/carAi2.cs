using UnityEngine;
using SWS;


public class carAi2 : MonoBehaviour {
public AudioSource horn;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnTriggerEnter(Collider other)
	{
		// Traffic following a spline pauses while the "tcar" collider is inside this trigger and
		// resumes when it leaves.
		if(other.gameObject.tag =="tcar")
		{
			// The splineMove component is looked up on the parent because the tagged collider is a
			// child of the moving car.
			other.gameObject.GetComponentInParent<splineMove>().Pause(0);
			horn.Play();
		}
	}

		public void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag =="tcar")
		{
			other.gameObject.GetComponentInParent<splineMove>().Resume();
		}
	}
}
