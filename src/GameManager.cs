/*
 * Runs one gameplay level. Start reads the static level number that MM_Manager set before loading,
 * places the trailer at the matching child of lvlpos, activates the matching level and instruction
 * children, and picks the coin reward. Level 1 first plays a timed showcase, then restores the
 * camera and controls and, after another delay, shows either the level 1 instructions or the guide
 * panel. UI buttons go through inlevelscenebtn by string, while completion, failure, rate-us and
 * control-mode changes have their own methods. Static fields such as lvlcomplete, levelcoins_int
 * and next carry results back to the menu scene after a reload.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameManager : MonoBehaviour
{
	public GameObject levelcomplete_panel, levelfailed_panel, pasue_panel, gameplay_panel, trailor;
	public Color secondary;
	public Text levelcoins_text;
	public static bool lvlcomplete;
	public static int levelcoins_int;
	public GameObject lvlpos;
	public Scrollbar _gear;
	public AudioSource horn, reversebeep;
	public GameObject doubleindicator, doubleindicator2;
	public static bool godouble;
	public GameObject rcccam, levels;
	public static bool next = false;
	public Text levelcoinsearned;
	public GameObject levels_instruction, rateuspanel;
	public static bool isaccelerator, issteering;
	public GameObject level1displayscene, levelonedisplaytruck, displaypanel, level1arrows;
	public GameObject  level1ins;
	public Button reverse, forward, doubleindicatores;
	public GameObject titltins,GuidePanel;

	/// <summary>
	/// Static handle set in Start, so it points at whichever GameManager started most recently.
	/// </summary>
	public static GameManager instance;

	// Start is called before the first frame update
	void Start()
	{
		instance = this;
		// Both flags start true; controlswithch reads this pair as its starting state, and the RCC
		// steering settings are left as they already are.
		isaccelerator = true;
		issteering = true;
		forward.GetComponent<Image>().color = secondary;
		if (PlayerPrefs.GetInt("Removeads") == 0)
		{
			
		}
		if (MM_Manager.lvlnumber == 1)
		{
			rcccam.SetActive(false);
			gameplay_panel.SetActive(false);
			level1displayscene.SetActive(true);
			levelonedisplaytruck.SetActive(true);
			displaypanel.SetActive(true);
			// Invoke runs on scaled time, so pausing with a tiny timeScale also delays this
			// switch-over.
			Invoke("afterfirstdisplay", 6.7f);
		}
		godouble = false;
		lvlcomplete = false;
		// lvlnumber is 1-based while children are 0-based, so level 3 uses child index 2; a
		// lvlnumber below 1 or beyond the child count makes GetChild throw.
		trailor.transform.position = lvlpos.transform.GetChild(MM_Manager.lvlnumber - 1).gameObject.transform.position;
		trailor.transform.rotation = lvlpos.transform.GetChild(MM_Manager.lvlnumber - 1).gameObject.transform.rotation;
		levels.transform.GetChild(MM_Manager.lvlnumber - 1).gameObject.SetActive(true);
		// Reward tiers: levels 1–3 give 1000, 4–6 give 2000, 7–8 give 4500, 9–10 give 5000; any
		// other number leaves levelcoins_int at its previous static value.
		if (MM_Manager.lvlnumber == 1 || MM_Manager.lvlnumber == 2 || MM_Manager.lvlnumber == 3)
		{
			GameManager.levelcoins_int = 1000;
		}
		if (MM_Manager.lvlnumber == 4 || MM_Manager.lvlnumber == 5 || MM_Manager.lvlnumber == 6)
		{
			GameManager.levelcoins_int = 2000;
		}
		if (MM_Manager.lvlnumber == 7 || MM_Manager.lvlnumber == 8)
		{
			GameManager.levelcoins_int = 4500;
		}
		if (MM_Manager.lvlnumber == 9 || MM_Manager.lvlnumber == 10)
		{
			GameManager.levelcoins_int = 5000;
		}

		if (MM_Manager.lvlnumber > 1)
		{
			trailor.SetActive(true);
			levels_instruction.transform.GetChild(MM_Manager.lvlnumber - 1).gameObject.SetActive(true);

		}
	}

	// Update is called once per frame
	void Update()
	{

	}
	public void inlevelscenebtn(string btn)
	{
		// Sound setting 2 pauses all audio; 3 passes both checks and the second one wins, so audio
		// resumes; 0 or 1 leaves the pause state unchanged.
		if (PlayerPrefs.GetInt("Sound", 0) >= 2)
		{
			AudioListener.pause = true;
		}

		if (PlayerPrefs.GetInt("Sound", 0) >= 3)
		{
			AudioListener.pause = false;
		}



		if (btn == "pause")
		{
			pasue_panel.SetActive(true);
			gameplay_panel.SetActive(false);
			// A near-zero timeScale rather than 0 slows everything almost to a stop; resume, Home,
			// restart and next set it back to 1.
			Time.timeScale = 0.00001f;
			LorroFenAdManager.Instance.ShowInterstitial("pause", false, null);
		}
		if (btn == "Home")
		{
			Time.timeScale = 1;
			Application.LoadLevel(1);
		}
		if (btn == "restart")
		{
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
		}
		if (btn == "resume")
		{
			Time.timeScale = 1;
			pasue_panel.SetActive(false);
			gameplay_panel.SetActive(true);
		}
		if (btn == "next")
		{
			Time.timeScale = 1;
			// MM_Manager.Start reads and clears this flag in the menu scene and opens vehicle
			// selection directly.
			next = true;
			Application.LoadLevel(1);
		}
		if(btn == "later")
		{
			rateuspanel.SetActive(false);
			levelcomplete_fn();
		}
		if (btn == "reverse")
		{
			// Gear scrollbar value 1 means reverse and 0 means drive; the button colours follow
			// the choice, with secondary marking the active one.
			_gear.value = 1;
			forward.GetComponent<Image>().color = Color.white;
			reverse.GetComponent<Image>().color = secondary;
			reversebeep.Play();
		}
		if (btn == "drive")
		{
			_gear.value = 0;
			forward.GetComponent<Image>().color = secondary;
			reverse.GetComponent<Image>().color = Color.white;
			reversebeep.Stop();
		}
		if (btn == "horn")
		{
			horn.Play();
		}


	}
	public void coinscollected()
	{
		// Overwrites rather than adds; MM_Manager.Start later adds this value to totalcoins while
		// lvlcomplete is still set.
		PlayerPrefs.SetInt("coins", levelcoins_int);
	}
	public void levelcomplete_fn()
	{
		lvlcomplete = true;
		gameplay_panel.SetActive(false);
		levelcomplete_panel.SetActive(true);
		levelcoinsearned.text = levelcoins_int.ToString();
		coinscollected();
		// Stores the highest completed level number. MM_Manager enables level buttons from index 0
		// through this value, so finishing level 3 stores 3 and enables child index 3, which is
		// level 4.
		if (PlayerPrefs.GetInt("levels") <= MM_Manager.lvlnumber) // lock system
		{
			PlayerPrefs.SetInt("levels", MM_Manager.lvlnumber);
		}
		Debug.Log("成功通关");
		LorroFenAdManager.Instance.ShowInterstitial("end", false, null);
	}
	public void levelfail_fn()
	{
		gameplay_panel.SetActive(false);
		levelfailed_panel.SetActive(true);
	}
	public void doubleindicator_fn()
	{
		// Both indicators follow the flipped flag; the second indicator is used only on level 2.
		godouble = !godouble;
		if (godouble)
		{
			doubleindicator.SetActive(true);
			if (MM_Manager.lvlnumber == 2)
			{
				doubleindicator2.SetActive(true);
			}
		}
		else
		{
			doubleindicator.SetActive(false);
			if (MM_Manager.lvlnumber == 2)
			{
				doubleindicator2.SetActive(false);
			}
		}
	}

	public void rateusdisplay()
	{
		rateuspanel.SetActive(true);
		gameplay_panel.SetActive(false);
		Time.timeScale = 0.0001f;
	}

	/// <summary>
	/// Three-state cycle starting from Start's state (both true). The first press turns off both
	/// accelerometer and wheel steering, the next turns on accelerometer steering with the tilt
	/// hint, and the next switches to the steering wheel and sets both flags true again, so the
	/// cycle repeats.
	/// </summary>
	public void controlswithch()
	{
		if (!issteering && !isaccelerator)
		{
			isaccelerator = true;
			titltins.SetActive(true);
			RCC_Settings.instance.useAccelerometerForSteering = true;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
		}
		else if (!issteering && isaccelerator)
		{
			issteering = true;
			titltins.SetActive(false);
			RCC_Settings.instance.useAccelerometerForSteering = false;
			RCC_Settings.instance.useSteeringWheelForSteering = true;
		}

		else
		{
			isaccelerator = false;
			issteering = false;
			titltins.SetActive(false);
			RCC_Settings.instance.useAccelerometerForSteering = false;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
		}
	}
	public void afterfirstdisplay()
	{
		trailor.SetActive(true);
		rcccam.SetActive(true);
		gameplay_panel.SetActive(true);
		level1displayscene.SetActive(false);
		levelonedisplaytruck.SetActive(false);
		displaypanel.SetActive(false);
		level1arrows.SetActive(true);
		Invoke("insactivator", 2f);


	}
	/// <summary>
	/// Called 2 seconds after afterfirstdisplay; shows the level 1 instructions if the guide is
	/// finished, otherwise the guide panel.
	/// </summary>
	public void insactivator()
	{
		if (SelctionPanel.IsFinishGuide)
		{
			level1ins.SetActive(true);
		}
		else
		{
			GuidePanel.SetActive(true);
		}

	}

	public void FinishGuide()
	{
		PlayerPrefs.SetInt("Guide", 1);
		// Save writes the key to disk at once instead of waiting for the application to quit.
		PlayerPrefs.Save();
	}


}
