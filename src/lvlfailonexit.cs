using UnityEngine;

public class lvlfailonexit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Falling over into this trigger fails the level straight away.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag =="tankfallen")
		{
			GameManager.instance.levelfail_fn();
		}
	}
}
