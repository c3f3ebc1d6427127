/*
 * Turns two vehicle trigger objects on whenever enabled, then switches both on in tta-tagged zones
 * and off in ttd-tagged zones.
 */
using UnityEngine;

public class PlayerTrafficTrigger : MonoBehaviour {
    public GameObject vehicle1triger;

    public GameObject vehicle2triger;

	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Each enable resets both to on, whatever state the last ttd zone left them in.
	/// </summary>
	private void OnEnable() {
		vehicle1triger.SetActive(true);
		vehicle2triger.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag =="tta")
		{
			vehicle1triger.SetActive(true);
			vehicle2triger.SetActive(true);
		}

		if(other.gameObject.tag =="ttd")
		{
			vehicle1triger.SetActive(false);
			vehicle2triger.SetActive(false);
		}

	}
}
