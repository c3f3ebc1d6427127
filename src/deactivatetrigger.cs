using UnityEngine;

public class deactivatetrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {

		   // This trigger is only removed in level 2. It stays active in every other level.
		   if(MM_Manager.lvlnumber == 2){
							this.gameObject.SetActive(false);

						}
		
	}
}
