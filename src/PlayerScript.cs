/*
 * Decides the player truck's level outcome through physics callbacks. Start whitens the selected
 * truck material and n. Hitting a stone spawns an explosion, blackens both materials after 0.8 s
 * and fails the level after 3 s. Entering the current level's finish trigger completes the level,
 * and entering a fill trigger passes control to that object's dramascript.
 */
using UnityEngine;
using UnityEngine.UI;
using  DG.Tweening;

public class PlayerScript : MonoBehaviour {	
	public GameObject backpart;
	 public GameObject level1_firstarrow;
	 public GameObject level1_levelarrows;

	 public GameObject level1_hurdles;

	 public GameObject rcccam;

	 public GameObject dramascene;

	 public GameObject lvl1ins;

	  public GameObject oilfillinganim;

	 	    public GameObject Prefabsexp;

		public Transform pos;
		
		public Material [] truckmat;

		public Material n;

	  

	// Use this for initialization
	void Start () {

		// The materials are shared assets, so the black set by makeitblack would otherwise carry
		// over to the next run; CurrentBike must be a valid index into truckmat.
		truckmat[MM_Manager.CurrentBike].color= Color.white;
		n.color =Color.white;

	}
	
	// Update is called once per frame
	void Update () {

}


	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "stone"){

			Instantiate(Prefabsexp, pos.transform.position, Quaternion.identity);

			// Both delays run on scaled game time and call the methods below by name, so renaming
			// makeitblack or invlevelfail silently breaks them.
			this.Invoke("makeitblack",0.8f);

			this.Invoke("invlevelfail",3);

		}
	}
	void OnTriggerEnter(Collider other)
	{
		 // Only the finish tag that matches lvlnumber counts: on level 3, touching finish1 does
		 // nothing, and a lvlnumber outside 1 to 10 never completes here.
		 if(MM_Manager.lvlnumber == 1 && other.gameObject.tag == "finish1"){
                     


					 GameManager.instance.levelcomplete_fn();
                  }
		 else if(MM_Manager.lvlnumber == 2 && other.gameObject.tag == "finish2"){
                     


					 GameManager.instance.levelcomplete_fn();
                  }
				  else if( MM_Manager.lvlnumber == 3 &&other.gameObject.tag == "finish3"){
                     


					 GameManager.instance.levelcomplete_fn();
                  }
				  else if( MM_Manager.lvlnumber == 4 && other.gameObject.tag == "finish4"){
                     


					 GameManager.instance.levelcomplete_fn();
                  }
				  else if(MM_Manager.lvlnumber == 5 && other.gameObject.tag == "finish5"){
                     


					 GameManager.instance.levelcomplete_fn();
                  }
				  else if(MM_Manager.lvlnumber == 6 && other.gameObject.tag == "finish6"){
                     


					 GameManager.instance.levelcomplete_fn();
                  }else if(MM_Manager.lvlnumber == 7 && other.gameObject.tag == "finish7"){
                     


					 GameManager.instance.levelcomplete_fn();
                  }else if(MM_Manager.lvlnumber == 8 && other.gameObject.tag == "finish8"){
                     


					 GameManager.instance.levelcomplete_fn();
                  }else if(MM_Manager.lvlnumber == 9 && other.gameObject.tag == "finish9"){
                     


					 GameManager.instance.levelcomplete_fn();
                  }else if(MM_Manager.lvlnumber == 10 && other.gameObject.tag == "finish10"){
                     


					 GameManager.instance.levelcomplete_fn();
                  }
				  

					 

					  // This is checked separately from the finish chain. Enabling dramascript on
					  // the fill object lets its Start run, which schedules the refuel sequence,
					  // while this truck is switched off.
					  if(other.gameObject.tag == "fill")
					  {
						  dramascene.SetActive(true);
						  oilfillinganim.SetActive(true);
						  this.gameObject.SetActive(false);

						  other.gameObject.GetComponent<dramascript>().enabled = true;
						  

					  

						
					  }

					  

					

	}

	public void activate_l1ins()
	{
		lvl1ins.SetActive(true);
	}

      public void invlevelfail()
      {
      	GameManager.instance.levelfail_fn();
      }
      public void makeitblack()
      {
      truckmat[MM_Manager.CurrentBike].color= Color.black;
		n.color =Color.black;
      }

}
