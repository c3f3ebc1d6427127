/*
 * Drives the main menu scene: panel navigation, level selection, vehicle browsing and purchase,
 * coin display and the sound setting, with progress kept in PlayerPrefs. The chosen level goes
 * into the static lvlnumber, which GameManager reads after loadlevels loads the next scene index.
 * On Start it merges coins earned in the last level into totalcoins, enables level buttons up to
 * the stored progress and, if GameManager.next is set, opens vehicle selection directly. Vehicle
 * browsing cycles CurrentBike through 0–3, prices each bike at 3000 per index, and RefreshLock
 * shows or hides the lock according to the unlock1–unlock3 keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MM_Manager : MonoBehaviour
{
	public GameObject Mainmenu_panel, quit_panel, levels_panel, loading_panel, selection_panel, removeadsbtn, unlockalllevelsbtn, levelsObject;
	/// <summary>
	/// 1-based level number; GameManager uses lvlnumber - 1 as a child index.
	/// </summary>
	public static int lvlnumber;
	public GameObject[] Bikes;
	/// <summary>
	/// Index 0–3 into Bikes; reset to 0 each time this scene starts, although Next and Previous
	/// also save the choice under the "bike" key.
	/// </summary>
	public static int CurrentBike;
	public GameObject Lock;
	public GameObject nocoins;
	public Text coins;
	public GameObject priceimage;
	public Button button_Next;

	public static bool rewardcoins_bool, inappbool;

	public static MM_Manager instance;
	// Start is called before the first frame update
	void Start()
	{
		instance = this;
		// Restores normal time in case a previous scene left it slowed.
		Time.timeScale = 1;
		CurrentBike = 0;
		rewardcoins_bool = false;
		inappbool = false;
		if (PlayerPrefs.GetInt("Removeads") == 1)
		{
			removeadsbtn.SetActive(false);
		}
		// Only stored progress of exactly 9 hides the unlock-all button; any other value leaves it
		// visible.
		if (PlayerPrefs.GetInt("levels") == 9)
		{
			unlockalllevelsbtn.SetActive(false);
		}

		// This flag is set by the GameManager "next" button, and it skips the main menu once and goes
		// straight to vehicle selection.
		if (GameManager.next)
		{
			GameManager.next = false;

			selection_panel.SetActive(true);
			Mainmenu_panel.SetActive(false);

			if(CurrentBike == 0)
            {
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
			}


			if (PlayerPrefs.GetInt("unlock1") == 1 && CurrentBike == 1)
			{
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
			}


			if (PlayerPrefs.GetInt("unlock2") == 1 && CurrentBike == 2)
			{
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
			}

			if (PlayerPrefs.GetInt("unlock3") == 1 && CurrentBike == 3)
			{
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
			}
		}
		coins.text = PlayerPrefs.GetInt("totalcoins").ToString("F0");
		if (GameManager.lvlcomplete)
		{
			// Adds the last level's reward once. For example, totalcoins 2500 plus coins 1000
			// gives 3500, and clearing lvlcomplete keeps the same reward from being added on the
			// next Start.
			PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("coins") + PlayerPrefs.GetInt("totalcoins"));
			coins.text = PlayerPrefs.GetInt("totalcoins").ToString();
			GameManager.lvlcomplete = false;
		}

		// Inclusive bound: progress 0 enables child 0 only and progress 3 enables children 0–3, so
		// the levels container needs at least progress + 1 children or GetChild throws.
		for (int i = 0;i <= PlayerPrefs.GetInt("levels"); i++)
		{
			levelsObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Rewritten every frame so purchases show at once; the sound handling matches
		// GameManager.inlevelscenebtn.
		coins.text = PlayerPrefs.GetInt("totalcoins").ToString();
		if (PlayerPrefs.GetInt("Sound", 0) >= 2)
		{
			AudioListener.pause = true;
		}

		if (PlayerPrefs.GetInt("Sound", 0) >= 3)
		{
			AudioListener.pause = false;
		}
	}

    public void watchrewarded()
    {
		rewardcoins_bool = true;
	}

	public void closeerror()
	{
		// Hides the UI object the EventSystem has selected, normally the button that raised this
		// call.
		EventSystem.current.currentSelectedGameObject.SetActive(false);
	}
	public void closeinapppenal()
	{
		inappbool = !inappbool;
		EventSystem.current.currentSelectedGameObject.SetActive(false);

	}
	/// <summary>
	/// Dispatches on the string; a name that matches no check does nothing.
	/// </summary>
	public void MM_Buttons(string name)
	{
		if (name == "play")
		{
			selection_panel.SetActive(true);
			Mainmenu_panel.SetActive(false);
			if (CurrentBike == 0)
			{
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
			}


			if (PlayerPrefs.GetInt("unlock1") == 1 && CurrentBike == 1)
			{
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
			}


			if (PlayerPrefs.GetInt("unlock2") == 1 && CurrentBike == 2)
			{
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
			}

			if (PlayerPrefs.GetInt("unlock3") == 1 && CurrentBike == 3)
			{
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
			}
		}
		if (name == "selectionplay")
		{
			selection_panel.SetActive(false);
			levels_panel.SetActive(true);
		}
		if (name == "selectionback")
		{
			Mainmenu_panel.SetActive(true);
			selection_panel.SetActive(false);
		}
		if (name == "levelsback")
		{
			levels_panel.SetActive(false);
			selection_panel.SetActive(true);
		}

		if (name == "quit")
		{
			Mainmenu_panel.SetActive(false);
			quit_panel.SetActive(true);
			Invoke("levelquit_Ads", 0.2f);
		}
		if (name == "yes")
		{
			Application.Quit();
		}
		if (name == "no")
		{
			Mainmenu_panel.SetActive(true);
			quit_panel.SetActive(false);
		}
		if (name == "share")
		{

		}
		if (name == "sound")
		{
			// Toggle on stores 2, which Update turns into paused audio; toggle off stores 3, which
			// resumes it. Find needs an active object named Sound that carries a Toggle.
			bool soundIsOn = GameObject.Find("Sound").GetComponent<Toggle>().isOn;
			if (soundIsOn)
			{
				PlayerPrefs.SetInt("Sound", 2);
			}

			if (!soundIsOn)
			{
				PlayerPrefs.SetInt("Sound", 3);

			}
		}


	}
	public void levelquit_Ads()
	{
		LorroFenAdManager.Instance.ShowInterstitial("quit", false, null);
	}
	public void levelSelection_btn(int levelnumber)
	{
		lvlnumber = levelnumber;
		loading_panel.SetActive(true);
		// The 3 second delay keeps the loading panel on screen; loadlevels then loads the scene
		// after this one in build order.
		Invoke("loadlevels", 3f);

	}
	public void loadlevels()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	public void Next()
	{

		CurrentBike++;
		// Wraps around so 3 goes to 0; Bikes must hold at least four entries.
		if (CurrentBike > 3)
		{
			CurrentBike = 0;
		}

		foreach (GameObject bikes in Bikes)
		{
			bikes.SetActive(false);
		}

		Bikes[CurrentBike].SetActive(true);
		PlayerPrefs.SetInt("bike", CurrentBike);
		// Display price: bike 1 shows 3000, bike 2 shows 6000 and bike 3 shows 9000, the same
		// amounts PurchasBike charges; bike 0 shows 0.
		int Price = CurrentBike * 3000;
		Lock.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = Price.ToString() + " ";
		RefreshLock();

	}

	/// <summary>
	/// Only the branch for the current bike changes anything. A free or unlocked bike hides the
	/// lock and price and enables button_Next, while a locked bike shows them and disables
	/// button_Next.
	/// </summary>
	private void RefreshLock()
	{
		if (CurrentBike == 0)
		{
			Lock.transform.parent.gameObject.SetActive(false);
			priceimage.SetActive(false);
			button_Next.interactable = true;
		}

		if (PlayerPrefs.GetInt("unlock1") == 1)
		{
			if (CurrentBike == 1)
			{
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
				button_Next.interactable = true;
			}
		}
		else
		{
			if (CurrentBike == 1)
			{
				Lock.transform.parent.gameObject.SetActive(true);

				priceimage.SetActive(true);
				button_Next.interactable = false;
			}
		}
		if (PlayerPrefs.GetInt("unlock2") == 1)
		{
			if (CurrentBike == 2)
			{
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
				button_Next.interactable = true;
			}
		}
		else
		{
			if (CurrentBike == 2)
			{
				Lock.transform.parent.gameObject.SetActive(true);

				priceimage.SetActive(true);
				button_Next.interactable = false;
			}
		}
		if (PlayerPrefs.GetInt("unlock3") == 1)
		{
			if (CurrentBike == 3)
			{
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
				button_Next.interactable = true;
			}
		}
		else
		{
			if (CurrentBike == 3)
			{
				Lock.transform.parent.gameObject.SetActive(true);
				priceimage.SetActive(true);
				button_Next.interactable = false;
			}
		}

	}
	public void Previous()
	{
		CurrentBike--;
		if (CurrentBike < 0)
		{
			// Wraps 0 back to 3.
			CurrentBike = 3;
		}

		foreach (GameObject bikes in Bikes)
		{
			bikes.SetActive(false);
		}

		Bikes[CurrentBike].SetActive(true);
		PlayerPrefs.SetInt("bike", CurrentBike);
		int Price = CurrentBike * 3000;
		Lock.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = Price.ToString() + " ";
		RefreshLock();

	}

	public void close()
	{
		nocoins.SetActive(false);
	}

	public void PurchasBike()
	{
		// Bike 0 matches no branch and costs nothing. Without enough coins nothing is deducted and
		// the nocoins panel opens.
		if (CurrentBike == 1)
		{
			if (PlayerPrefs.GetInt("totalcoins") >= 3000)
			{
				// Deducts the price, then sets unlock1, the key that RefreshLock and the play
				// handlers check.
				PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 3000);
				
				PlayerPrefs.SetInt("unlock1", 1);
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
				button_Next.interactable = true;
			}
			else
			{
				nocoins.SetActive(true);
			}
		}
		else
		if (CurrentBike == 2)
		{
			if (PlayerPrefs.GetInt("totalcoins") >= 6000)
			{
				PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 6000);
			
				PlayerPrefs.SetInt("unlock2", 1);
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
				button_Next.interactable = true;
			}
			else
			{
				nocoins.SetActive(true);
			}
		}
		else
		if (CurrentBike == 3)
		{
			if (PlayerPrefs.GetInt("totalcoins") >= 9000)
			{
				PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 9000);
				
				PlayerPrefs.SetInt("unlock3", 1);
				Lock.transform.parent.gameObject.SetActive(false);
				priceimage.SetActive(false);
				button_Next.interactable = true;
			}
			else
			{
				nocoins.SetActive(true);
			}
		}
		coins.text = PlayerPrefs.GetInt("totalcoins").ToString();
	}

	public void closesorrypanle()
    {
		EventSystem.current.currentSelectedGameObject.SetActive(false);

	}
}
