using UnityEngine;
using UnityEngine.UI; 

public class Timer_Script : MonoBehaviour {
    public Text timer;

	private int seconds;
	float Count;

	 float Zero;
	public static bool islvlfail;
			// Use this for initialization
			void Start () {

				islvlfail = false;
				
						Zero = 0;

						// The time limit is given in seconds for each level, for example 170 shows
						// as 2:50. Any other level number leaves Count at 0, which fails the level
						// on the first frame.
						if(MM_Manager.lvlnumber == 1){
						Count = 170;

						}else if(MM_Manager.lvlnumber == 2){
						Count = 130;

						}else if(MM_Manager.lvlnumber ==3){
							Count =145;

						}else if(MM_Manager.lvlnumber == 4){
							Count = 200;

						}else if(MM_Manager.lvlnumber == 5){
							Count =135;

						}else if(MM_Manager.lvlnumber == 6){
							Count =225;

						}else if(MM_Manager.lvlnumber == 7){
							Count = 325;

						}else if(MM_Manager.lvlnumber == 8){
							Count = 340;

						}else if(MM_Manager.lvlnumber == 9){
							Count = 360;

						}else if(MM_Manager.lvlnumber == 10){
							Count = 330;

						}
						
					

			
			}
			
			// Update is called once per frame
			void Update () {
				TimerStart();
				
			}

				public void TimerStart()
		{
			
			
				Count -= Time.deltaTime;
				// The cast truncates toward zero, so seconds is already 0, and the level fails, within
				// the last second before Count reaches zero.
				seconds =(int)Count;
			timer.text = string.Format("{0}:{1:00}", seconds/60, seconds%60);

			
		

			// Once the time runs out, this runs every frame and calls levelfail_fn again each
			// time.
			if(seconds <=  0){

				timer.text = Zero.ToString();

				 GameManager.instance.levelfail_fn();
					
					
			}
			
			

		}
}
