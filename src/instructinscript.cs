/*
 * Nearly freezes play with a tiny time scale while instructions show; the button handlers restore
 * it and hide the clicked button.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class instructinscript : MonoBehaviour {

	public GameObject _Camerainstruction;

	// Use this for initialization
	void Start () {
		Time.timeScale =0.00001f;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	
		public void closeit()
		{
			// Resetting the scale first matters because Invoke uses scaled time: at 0.00001 the
			// 1.5 s wait would take 150,000 real seconds.
			Time.timeScale =1;
			EventSystem.current.currentSelectedGameObject.SetActive(false);
			Invoke("activecamins",1.5f);
		}

		public void activecamins()
		{	
			_Camerainstruction.SetActive(true);
			Time.timeScale =0.00001f;
		}

		public void closecaminsok()
		{
			Time.timeScale =1;
			_Camerainstruction.SetActive(false);

		}

		public void close2ndins()
		{
			Time.timeScale =1;
			EventSystem.current.currentSelectedGameObject.SetActive(false);
		}

	
}
