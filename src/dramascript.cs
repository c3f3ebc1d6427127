/*
 * Runs the refuel cutscene once enabled: eight seconds after Start it closes the scene, activates
 * secondveh, points the RCC camera at it, shows the level-2 arrows and, two seconds later, the
 * instruction.
 */
using UnityEngine;

public class dramascript : MonoBehaviour {


	public GameObject dramascene;
	public GameObject oilfillinganim;
	public GameObject level2arrows;

	public GameObject instruction_lvl2;

	public GameObject secondveh;

	public GameObject rcccam;

	// Use this for initialization
	void Start () {

		Invoke("mainfn",8);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void mainfn()
	{

						// Turns off this object's box collider, which stops further contacts with
						// it.
						this.gameObject.GetComponent<BoxCollider>().enabled =false;
						dramascene.SetActive(false);
						oilfillinganim.SetActive(false);
						secondveh.SetActive(true);

						rcccam.GetComponent<RCC_Camera>()._playerCar =secondveh.transform;

						level2arrows.SetActive(true);

						Invoke("inst",2);
	}

		public void inst()
			{
				instruction_lvl2.SetActive(true);
			}
}
