/*
 * Hides its object three seconds after each time it becomes active.
 */
using UnityEngine;

public class insdeactivator : MonoBehaviour {

	void OnEnable(){
		this.Invoke("deactivateit",3);
	}
	public void deactivateit()
	{
		this.gameObject.SetActive(false);
	}

}
