/*
 * Runs one flight level. On start it picks the plane chosen in the store, resets the shared static
 * flags, loads cash from PlayerPrefs and lets show_health decide whether play begins. While the
 * level runs, timed callbacks drive the intro camera, the throttle tutorial, a checkpoint sound
 * and the fuel gauge. Update watches the static isComplete and isFailed flags and shows a result
 * panel, guarded by once-flags. Completion turns the collected-object count into score and saved
 * cash, and failure picks a wrong-landing or out-of-fuel message. Button handlers pause, resume,
 * restart, go to the Menu scene, or apply ad and purchase rewards that refill fuel or cash.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Game_Manager : MonoBehaviour {

	/// <summary>
	/// When set in the inspector, Start repeatedly plays the throttle tutorial animation until the
	/// player pushes the throttle past half.
	/// </summary>
	public bool isDemo_level;
	/// <summary>
	/// Seagull levels start through segull_camera instead of the normal gameplay HUD; see
	/// level_type.
	/// </summary>
	public bool isSegull_level;
	public GameObject segull;

	/// <summary>
	/// Static state keeps its value across scene loads, so Start resets every one of these flags
	/// before the level runs.
	/// </summary>
	public static bool isPause;
	public static bool isComplete;
	private bool isCompleteOnce;
	public static bool isLevelShow;
	public static bool isFailed;

	/// <summary>
	/// Once-flags that let Update and mission_Failed fire their one-time work only once per scene;
	/// Start sets them back to true.
	/// </summary>
	private bool isFailedOnce = true;
	private bool onFailedCallOnce = true;

	public Text current_level_text;

	public int menuLevelNumber = 1;
	public int current_Level = 1;
	private int currentLevelNumber;

	public GameObject[] Player_Collection;
	public GameObject player;

	public GameObject gamePlay;
	private Animation play_anim;

	public GameObject pauseDialogue;
	public GameObject completeDialogue;
	public GameObject failedDialogue;
	public GameObject scoreObj;

	public GameObject joyStick;

	public GameObject Camera_Start_anim;
	public Camera main_Camera;

	private Text scoreText;
	public static int score;
	/// <summary>
	/// Stored under the "health_Index" key and shown as "CASH". This initial value only seeds the
	/// key on a first run; after that Start reads the saved value.
	/// </summary>
	public static int health_val = 1000000;
	public static int current_Level_unlocked = 1;

	private int current_score=0;
	private bool isSquare_Sound = true;

	public GameObject loading;

	public Text life_Health;

	/// <summary>
	/// This class only resets and reads this count; mission_complete maps it to stars, score and
	/// bonus cash.
	/// </summary>
	public static int sprite_obj_count = 0;

	public GameObject[] stars_on_Complete;

	public static bool isLevel_Continue = false;

	public Text cashEarned;
	public Text lifeCash;

	public GameObject throtle_Slider;
	private Slider th_Slider;

	public GameObject handle_anim;
	public GameObject hand;
	private bool isCamera;

	public GameObject squareCheckPoint;

	private int player_number;

	public HeliController hel;

	public static Game_Manager instance;

	public GameObject Fuel_needle;
	public GameObject[] fuel;
	public GameObject alert_fuel;
	public GameObject fuel_Counter_bg;
	public GameObject fuel_end_text;

	private bool alert_fuel_once = true;

	/// <summary>
	/// Doubles as the remaining fuel steps and as an index into fuel, so fuel must have more
	/// elements than this value. It drops by one per tick in changeFuelImage, and the low-fuel
	/// alert triggers at 1.
	/// </summary>
	public int fuel_index = 11;
	/// <summary>
	/// Seconds between fuel ticks. It is read once in Start, so changing it later has no effect on
	/// the running schedule.
	/// </summary>
	public float fuel_decrease_rate = 5f;

	private bool isConsumeFuel = false;
	/// <summary>
	/// Set when the low-fuel alert is raised and cleared by a refill or two seconds after the offer
	/// is declined; it stops the alert from being raised a second time while set.
	/// </summary>
	public static bool end_fuel_once = false;

	/// <summary>
	/// Fuel needle angle in degrees around Z, moved in 15-degree steps by changeFuelImage.
	/// </summary>
	private float fuel_check = -65f;

	public static bool ad_bonus_health = true;
	/// <summary>
	/// True once show_health has let the level start; alert_dialogue clears it.
	/// </summary>
	public bool isPlaying;

	private int add_health_val;
	public AudioSource fuel_audio;

	public GameObject Wrong_Landing;

	/// <summary>
	/// Counts levels entered for the first time, so level N is a first entry while this equals N-2;
	/// it is persisted under "level_played".
	/// </summary>
	private int level_played;

	/// <summary>
	/// Runs before Start, so instance and player_number are ready when Start uses them and when
	/// other scripts reach Game_Manager.instance.
	/// </summary>
	void Awake()
	{
		instance = this;
		player_number = Store_Manager.plane_number;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// On a first run this writes the field's default of 0, so the read below always finds a
		// value.
		if (!PlayerPrefs.HasKey ("level_played")) {
			PlayerPrefs.SetInt ("level_played", level_played);
		}

		level_played = PlayerPrefs.GetInt ("level_played");
	}

	void Start () 
	{
		// Only plane numbers 0 to 3 select and enable a plane; any other value leaves player and
		// hel as set in the inspector.
		switch (player_number) {
		
		case 0:
			player = Player_Collection [0];
			hel = player.GetComponent<HeliController> ();
			hel.enabled = true;
			break;
		case 1:
			player = Player_Collection [1];
			hel = player.GetComponent<HeliController> ();
			hel.enabled = true;
			break;
		case 2:
			player = Player_Collection [2];
			hel = player.GetComponent<HeliController> ();
			hel.enabled = true;
			break;
		case 3:
			player = Player_Collection [3];
			hel = player.GetComponent<HeliController> ();
			hel.enabled = true;
			break;
		}

		// Restores normal speed after a pause, which sets timeScale to 0, or a seagull level,
		// which sets it to 0.5.
		Time.timeScale = 1f;
		isPause = false;
		isLevelShow = false;
		isFailed = false;
		isFailedOnce = true;
		isComplete = false;
		isCompleteOnce = true;
		onFailedCallOnce = true;
		isLevel_Continue = false;
		isConsumeFuel = false;
		end_fuel_once = false;
		alert_fuel_once = true;
		ad_bonus_health = true;
		fuel_audio.mute = true;

		pauseDialogue.SetActive (false);
		completeDialogue.SetActive (false);
		failedDialogue.SetActive (false);

		scoreText = scoreObj.GetComponent<Text> ();

		loading.SetActive (false);

		sprite_obj_count = 0;

		current_Level_unlocked = 1;

		if (PlayerPrefs.HasKey ("p_Cash")) {
			score = PlayerPrefs.GetInt ("p_Cash");
		}

		// The key is seeded from the static health_val, which is the initial value on a first
		// launch; later Start calls read the saved value back.
		if (!PlayerPrefs.HasKey ("health_Index")) {
			PlayerPrefs.SetInt ("health_Index", health_val);
		}
			
			if (PlayerPrefs.HasKey ("health_Index")) {
				health_val = PlayerPrefs.GetInt ("health_Index");
			}

		show_health ();



		// isCamera becomes true after 3 seconds.
		Invoke ("disable_start_camera", 3f);
		th_Slider = throtle_Slider.GetComponent<Slider> ();

		// Every 0.2 seconds this checks distance to the square checkpoint; it only plays a sound.
		InvokeRepeating ("countScore", 0.2f, 0.2f);
		// The first fuel tick comes one full period after start; with the default rate, ticks fall
		// at 5, 10, 15 seconds and so on.
		InvokeRepeating ("changeFuelImage", fuel_decrease_rate, fuel_decrease_rate);

		current_level_text.text = current_Level + string.Empty;

		play_anim = gamePlay.GetComponent<Animation>();

		if (isDemo_level) {
			
			InvokeRepeating ("play_throtle_animation", 1.5f, 0.2f);
		}
	}

	/// <summary>
	/// Hands the view over from the follow camera to the seagull object, then halves game speed 2.5
	/// seconds later. The next scene load restores speed through Start.
	/// </summary>
	void segull_camera()
	{
		main_Camera.enabled = false;
		main_Camera.GetComponent<SmoothFollow> ().enabled=false;
		segull.SetActive (true);
		Invoke ("time_scale_down", 2.5f);
	}

	void time_scale_down()
	{
		Time.timeScale = 0.5f;
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing "Demo" key, so the tutorial shows on a first run.
	/// Once the slider passes 0.5 the key becomes 1 and both branches stop doing anything, although
	/// the repeating call keeps running.
	/// </summary>
	void play_throtle_animation()
	{
		if (PlayerPrefs.GetInt ("Demo") == 0 && !play_anim.IsPlaying ("game_play")) 
		{
			play_anim ["throttle_slide"].speed = 1f;
			play_anim.Play ("throttle_slide");
		}

		if (th_Slider.value > 0.5f && PlayerPrefs.GetInt ("Demo") == 0) {
			PlayerPrefs.SetInt ("Demo", 1);
			handle_anim.GetComponent<Image> ().enabled = false;
			handle_anim.SetActive (false);
			hand.SetActive (false);
		}
	}


	void game_Play_Sound()
	{
		PlaySound.instance.PlayFollowRouteSound ();
	}

	/// <summary>
	/// PlayMode.StopAll also stops the throttle tutorial clip on the same Animation component.
	/// </summary>
	void game_Play_active()
	{
		gamePlay.SetActive (true);
		play_anim.Play ("game_play",PlayMode.StopAll);
		PlaySound.instance.PlayIncreaseSpeedSound ();
		joyStick.SetActive (true);
	}

	/// <summary>
	/// Entry gate for each level. The first time a level is reached (level_played equals level
	/// minus 2) it starts only if cash meets that level's price, and it then advances level_played.
	/// For example, level 4 on first entry needs health_val &gt;= 20000. Later visits start without
	/// a check. If cash is short, gameplay is not started and isPlaying stays false.
	/// </summary>
	void show_health() {
		switch (current_Level) {
		case 2:

			// The price check only compares: health_val is not reduced here. For example, level 3
			// with level_played 1 and 8000 cash shows nothing and does not advance level_played.
			if (level_played == 0) {
				if (health_val >= 10000) {
					level_played += 1;
					PlayerPrefs.SetInt ("level_played", level_played);
					life_Health.text = "CASH: " + health_val;
					level_type ();
					isPlaying = true;
				}
			} else {
				life_Health.text = "CASH: " + health_val;
				level_type ();
				isPlaying = true;
			}
			break;
		case 3:
			if (level_played == 1) {
				if (health_val >= 10000) {
					level_played += 1;
					PlayerPrefs.SetInt ("level_played", level_played);
					life_Health.text = "CASH: " + health_val;
					level_type ();
					isPlaying = true;
                }
			} else {
				life_Health.text = "CASH: " + health_val;
				level_type ();
				isPlaying = true;
			}
			break;
		case 4:
			if (level_played == 2) {
				if (health_val >= 20000) {
					level_played += 1;
					PlayerPrefs.SetInt ("level_played", level_played);
					life_Health.text = "CASH: " + health_val;
					level_type ();
					isPlaying = true;
                }
			} else {
				life_Health.text = "CASH: " + health_val;
				level_type ();
				isPlaying = true;
			}
			break;
		case 5:
			if (level_played == 3) {
				if (health_val >= 30000) {
					level_played += 1;
					PlayerPrefs.SetInt ("level_played", level_played);
					life_Health.text = "CASH: " + health_val; 
					level_type ();
					isPlaying = true;
                }
			} else {
				life_Health.text = "CASH: " + health_val;
				level_type ();
				isPlaying = true;
			}
			break;
		
		case 6:
			if (level_played == 4) {
				if (health_val >= 40000) {
					level_played += 1;
					PlayerPrefs.SetInt ("level_played", level_played);
					life_Health.text = "CASH: " + health_val; 
					level_type ();
					isPlaying = true;
                }
			} else {
				life_Health.text = "CASH: " + health_val;
				level_type ();
				isPlaying = true;
			}
			break;
		case 7:
			if (level_played == 5) {
				if (health_val >= 50000) {
					level_played += 1;
					PlayerPrefs.SetInt ("level_played", level_played);
					life_Health.text = "CASH: " + health_val; 
					level_type ();
					isPlaying = true;
                }
			} else {
				life_Health.text = "CASH: " + health_val;
				level_type ();
				isPlaying = true;
			}
			break;
		case 8:
			if (level_played == 6) {
				if (health_val >= 70000) {
					level_played += 1;
					PlayerPrefs.SetInt ("level_played", level_played);
					life_Health.text = "CASH: " + health_val; 
					level_type ();
					isPlaying = true;
                }
			} else {
				life_Health.text = "CASH: " + health_val;
				level_type ();
				isPlaying = true;
			}
			break;

		case 9:
			if (level_played == 7) {
				if (health_val >= 90000) {
					level_played += 1;
					PlayerPrefs.SetInt ("level_played", level_played);
					life_Health.text = "CASH: " + health_val; 
					level_type ();
					isPlaying = true;
                }
			} else {
				life_Health.text = "CASH: " + health_val;
				level_type ();
				isPlaying = true;
			}
			break;
		}
		// Runs for every level, including level 1 and levels above 9, which match no case. It
		// writes back the value Start just read, so the saved cash stays the same.
		PlayerPrefs.SetInt ("health_Index", health_val);
	}

	/// <summary>
	/// Stops the flight sound and hides the HUD and joystick without touching timeScale, so the
	/// game keeps running behind it.
	/// </summary>
	void alert_dialogue()
	{
		PlaySound.instance.flySound_Pause ();

		isPlaying = false;
		gamePlay.SetActive (false);
		joyStick.SetActive (false);

		showAdmob_Banner ();
		print ("banner on alert");
	}

	/// <summary>
	/// Normal levels show the HUD after 0.5 seconds and play the route sound after 1 second.
	/// Seagull levels wait 2 seconds and switch cameras instead.
	/// </summary>
	void level_type() {
		if (isSegull_level) {
			Invoke ("segull_camera", 2f);
			print ("gameplay");
		} else {
			Invoke ("game_Play_active", 0.5f);
			Invoke ("game_Play_Sound", 1f);
		}
	}

	public void Bonus_health()
	{
		ad_bonus_health = true;
        button_click_sound();
    }	 

	/// <summary>
	/// Adds the same amount that show_health requires for the current level, for example 20000 on
	/// level 4, and saves it. Levels outside 2 to 9 get nothing. It then passes the current scene
	/// index to the SliderMgr object's sliderMgr.
	/// </summary>
	public void bonus_health_granted()
	{
		switch (current_Level) {
		case 2:
			health_val +=10000; 
			break;
		case 3:
			health_val +=10000; 
			break;
		case 4:
			health_val +=20000; 
			break;
		case 5:
			health_val +=30000; 
			break;
		case 6:
			health_val +=40000; 
			break;
		case 7:
			health_val +=50000; 
			break;
		case 8:
			health_val +=70000; 
			break;
		case 9:
			health_val +=90000; 
			break;
		}

		PlayerPrefs.SetInt ("health_Index", health_val);
		currentLevelNumber = Application.loadedLevel;
		loading.SetActive (true);
		PlaySound.instance.PlaneSoundCheck ();
		PlaySound.instance.flySoundCheck ();

		GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (currentLevelNumber);

		HideAdmobBanner ();
	}

	void disable_start_camera()
	{
		isCamera = true;
	}

	void came_on() {
		Camera_Start_anim.GetComponent<SmoothLookAt> ().enabled = false;
		Camera_Start_anim.GetComponent<SmoothFollow> ().enabled = true;
		isCamera = false;
	}

    void showAdmobInterstitial()
    {
    }

	/// <summary>
	/// An interstitial is requested only when the "AdStatus" string pref is exactly "true"; a
	/// missing key gives an empty string, which skips it.
	/// </summary>
	void popUpAd()
	{
		if (PlayerPrefs.GetString ("AdStatus") == "true") {
			showAdmobInterstitial ();
		}
	}

	void popUpAd_Hide()
	{

	}

	void showAdmob_Banner()
	{
		if (PlayerPrefs.GetString ("AdStatus") == "true") {
		} 
	}

	void HideAdmobBanner()
	{
		if (PlayerPrefs.GetString ("AdStatus") == "true") {
		} 
	}

	// Update is called once per frame
	void Update () 
	{
		// Escape toggles pause only while the level is undecided and the fuel counter is hidden.
		// If the low-fuel alert is showing, Escape closes it instead of pausing, doing the same
		// steps as close_fuel_bonus.
		if (Input.GetKeyDown (KeyCode.Escape) && !isComplete && !isFailed && !fuel_Counter_bg.gameObject.activeInHierarchy) {
		
			isPause = !isPause;

			if (isPause) {
				if (alert_fuel.gameObject.activeInHierarchy) {
					isPause = !isPause;
					fuel_audio.mute = false;
					Invoke ("active_gameplay", 2f);
					alert_fuel.gameObject.SetActive (false);
					fuel_Counter_bg.gameObject.SetActive (true);


					HideAdmobBanner ();

					return;
				}

				PlaySound.instance.flySound_Pause ();
				button_click_sound ();
				Time.timeScale = 0f;
				AudioListener.volume = 0f;
				pauseDialogue.SetActive (true);
                gamePlay.SetActive (false);
                completeDialogue.SetActive (false);
				failedDialogue.SetActive (false);
				joyStick.SetActive (false);

				popUpAd ();
				showAdmob_Banner (); 
			} else {
				Time.timeScale = 1f;
				PlaySound.instance.PlaneSoundCheck ();
				PlaySound.instance.flySoundCheck ();

				pauseDialogue.SetActive (false);
				joyStick.SetActive (true);
				AudioListener.volume = 1f;
				play_anim.Play ("game_play",PlayMode.StopAll);
                gamePlay.SetActive (true);
                completeDialogue.SetActive (false);
				failedDialogue.SetActive (false);

				popUpAd_Hide ();

				HideAdmobBanner ();
			}
		}

		// isCompleteOnce makes this run once per scene. Because the check requires !isPause,
		// completion is held back until the game is unpaused.
		if (isComplete && !isFailed && !isPause && isCompleteOnce) {
			isCompleteOnce = false;

			// In the "level7" scene completion also needs at least 5 checkpoints; with 4, for
			// example, the level is reported as failed.
			if (Application.loadedLevelName == "level7") {
				if (destroy_this.CheckPoint_counter >= 5) {
					mission_complete ();
				} else {
					mission_Failed ();
				}
			} else {
				mission_complete ();
			}
		}

		// This has the same pause rule as completion; if both flags are set, neither branch runs.
		if (isFailed && !isPause && !isComplete && isFailedOnce) {
			isFailedOnce = false;
			mission_Failed ();
		}
	}

	void mission_complete() {

		admobdemo.instance.ShowIntersitail ();
		PlaySound.instance.flySound_Pause ();
		PlaySound.instance.PlayCompleteSound ();

		// Rewards are added to the saved cash value, not to health_val, so the saved total is what
		// gets written back below.
		add_health_val = PlayerPrefs.GetInt ("health_Index");

		// Maps the collected count to a reward. Counts 0 to 2 add score only. Count 3 adds 13000
		// score and 10000 cash. Counts 4 to 7 add 15000 score and 20000 cash. Any other count adds
		// nothing, but the level is still unlocked below. Each star shown gets its own delayed
		// star sound.
		switch (sprite_obj_count) {
		case 0:
			current_score += 5000;
			stars_on_Complete [0].SetActive (true);
			Invoke ("mission_complete_Reward", 0.1f);
			lifeCash.text = "0";
			break;
		case 1:
			current_score += 7000;
			stars_on_Complete [0].SetActive (true);
			Invoke ("mission_complete_Reward", 0.1f);
			lifeCash.text = "0";
			break;
		case 2:
			current_score += 9000;
			stars_on_Complete [0].SetActive (true);
			stars_on_Complete [1].SetActive (true);
			Invoke ("mission_complete_Reward", 0.1f);
			Invoke ("mission_complete_Reward", 0.4f);
			lifeCash.text = "0";
			break;
		case 3:
			current_score += 13000;
			stars_on_Complete [0].SetActive (true);
			stars_on_Complete [1].SetActive (true);
			Invoke ("mission_complete_Reward", 0.1f);
			Invoke ("mission_complete_Reward", 0.4f);
			add_health_val += 10000;
			lifeCash.text = "10000";
			break;
		case 4:
			current_score += 15000;
			stars_on_Complete [0].SetActive (true);
			stars_on_Complete [1].SetActive (true);
			stars_on_Complete [2].SetActive (true);
			Invoke ("mission_complete_Reward", 0.1f);
			Invoke ("mission_complete_Reward", 0.5f);
			Invoke ("mission_complete_Reward", 0.7f);
			lifeCash.text = "20000";
			add_health_val += 20000;
			break;

		case 5:
			current_score += 15000;
			stars_on_Complete [0].SetActive (true);
			stars_on_Complete [1].SetActive (true);
			stars_on_Complete [2].SetActive (true);
			Invoke ("mission_complete_Reward", 0.1f);
			Invoke ("mission_complete_Reward", 0.5f);
			Invoke ("mission_complete_Reward", 0.7f);
			lifeCash.text = "20000";
			add_health_val += 20000;
			break;
		case 6:
			current_score += 15000;
			stars_on_Complete [0].SetActive (true);
			stars_on_Complete [1].SetActive (true);
			stars_on_Complete [2].SetActive (true);
			Invoke ("mission_complete_Reward", 0.1f);
			Invoke ("mission_complete_Reward", 0.5f);
			Invoke ("mission_complete_Reward", 0.7f);
			lifeCash.text = "20000";
			add_health_val += 20000;
			break;
		case 7:
			current_score += 15000;
			stars_on_Complete [0].SetActive (true);
			stars_on_Complete [1].SetActive (true);
			stars_on_Complete [2].SetActive (true);
			Invoke ("mission_complete_Reward", 0.1f);
			Invoke ("mission_complete_Reward", 0.5f);
			Invoke ("mission_complete_Reward", 0.7f);
			lifeCash.text = "20000";
			add_health_val += 20000;
			break;
		}

		// level_Unlocked only ever rises, so replaying an earlier level never lowers the furthest
		// unlocked level.
		if (PlayerPrefs.GetInt ("level_Unlocked") < current_Level) {
			PlayerPrefs.SetInt ("level_Unlocked",current_Level);
		}

		current_Level_unlocked = current_Level;

		score += current_score;

		// Saves the updated total while the static health_val keeps its old value until a later
		// Start or purchase handler reads the key again.
		PlayerPrefs.SetInt ("health_Index",add_health_val);
		PlayerPrefs.SetInt ("p_Cash", score);

		gamePlay.SetActive (false);
		completeDialogue.SetActive (true);
		joyStick.SetActive (false);
		Invoke ("mission_complete_Welldone", 0.96f);

		cashEarned.text = current_score + string.Empty;

		// Restores normal speed because a seagull level may have halved it.
		Time.timeScale = 1f;

		Invoke ("popUpAd", 0.5f);
		Invoke ("showAdmob_Banner", 0.5f);
	}

	/// <summary>
	/// Chooses the failure message. Hitting water or the environment, or passing fewer than 6
	/// checkpoints, shows Wrong_Landing. Otherwise an empty tank with the mission timer still
	/// running shows fuel_end_text. When neither applies, only the failed dialog appears.
	/// </summary>
	void mission_Failed() {

		admobdemo.instance.ShowIntersitail ();

		if ((collisionDetect.isWaterDetected && fuel_index >= 0) || (collisionDetect.environment_collision && fuel_index >= 0) || destroy_this.CheckPoint_counter < 6) {

			if (Wrong_Landing) {
				Wrong_Landing.SetActive (true);
			}

		} else if (fuel_index < 0 && !plane_activator.is_missionTimeOver) {
			
			fuel_end_text.gameObject.SetActive (true);
		}

		PlaySound.instance.flySound_Pause ();
		PlaySound.instance.PlayFailedSound ();

		gamePlay.SetActive (false);
		joyStick.SetActive (false);
		failedDialogue.SetActive (true);

		// onFailedCallOnce keeps the delayed ad calls from being scheduled twice if this method
		// runs again in the same scene.
		if (onFailedCallOnce) {
			onFailedCallOnce = false;

			Invoke ("popUpAd", 0.5f);
			Invoke ("showAdmob_Banner", 0.5f);
		}
	}

	void mission_complete_Welldone() {
		PlaySound.instance.PlayWelldoneSound ();
	}

	void mission_complete_Reward() {
		PlaySound.instance.PlayStarSound ();
	}

	/// <summary>
	/// Plays the pass-through sound the first time the player comes within 70 units of
	/// squareCheckPoint, and never again in this scene. A level without a checkpoint skips the
	/// distance check.
	/// </summary>
	void countScore() {
		if (squareCheckPoint) {
			float distance = Vector3.Distance (player.transform.position, squareCheckPoint.transform.position);
			if (distance < 70f) {
				if (isSquare_Sound) {
					isSquare_Sound = false;
					PlaySound.instance.PlayPassThroughSound ();
				}
			}
		}
	}

	/// <summary>
	/// This only handles entering pause; leaving pause goes through onResumeClick, which sets
	/// isPause to false directly.
	/// </summary>
	public void onPauseClick() {
		
		admobdemo.instance.ShowIntersitail ();

		isPause = !isPause;

		if (isPause) {
			
			button_click_sound ();
			PlaySound.instance.flySound_Pause ();
			Time.timeScale = 0f;

			pauseDialogue.SetActive (true);

			AudioListener.volume = 0f;

			gamePlay.SetActive (false);
			completeDialogue.SetActive (false);
			failedDialogue.SetActive (false);

			joyStick.SetActive (false);

			popUpAd ();
			showAdmob_Banner (); 
		} 
	}

	/// <summary>
	/// Undoes every step of pausing: timeScale, listener volume, the HUD animation and the
	/// joystick.
	/// </summary>
	public void onResumeClick() {
		Time.timeScale = 1f;
		PlaySound.instance.PlaneSoundCheck ();
		PlaySound.instance.flySoundCheck ();

		isPause = false;

		AudioListener.volume = 1f;
		button_click_sound ();
		pauseDialogue.SetActive (false);
		play_anim.Play ("game_play",PlayMode.StopAll);

		gamePlay.SetActive (true);
		completeDialogue.SetActive (false);
		failedDialogue.SetActive (false);

		joyStick.SetActive (true);

		popUpAd_Hide ();

		HideAdmobBanner ();
	}

	/// <summary>
	/// Sets isLevel_Continue and leaves for the Menu scene. The static flags outlive the scene
	/// change, and the next level's Start resets them.
	/// </summary>
	public void Continue()
	{
        Time.timeScale = 1f;

		isPause = false;

        button_click_sound();

        isLevel_Continue = true;

        loading.SetActive(true);

        Application.LoadLevel("Menu");

        HideAdmobBanner();
    }

	/// <summary>
	/// Unlike Continue and onNextClick, this sets both isLevel_Continue and isLevelShow before
	/// loading Menu.
	/// </summary>
	public void onMenuClick() {
		admobdemo.instance.ShowIntersitail ();
		Time.timeScale = 1f;

		button_click_sound ();

		isLevel_Continue = true;

		isLevelShow = true;

		loading.SetActive (true);

		Application.LoadLevel ("Menu");

		HideAdmobBanner ();
	}

	/// <summary>
	/// Sets only isLevelShow before loading Menu.
	/// </summary>
	public void onNextClick() {
		Time.timeScale = 1f;

		button_click_sound ();

		isLevelShow = true;

		loading.SetActive (true);

		Application.LoadLevel ("Menu");

		HideAdmobBanner ();
	}

	/// <summary>
	/// Reloads the current scene by index; Start then resets all the level state.
	/// </summary>
	public void onRestartClick() {
		Time.timeScale = 1f;

		currentLevelNumber = Application.loadedLevel;

		loading.SetActive (true);
		Application.LoadLevel(Application.loadedLevel);

		button_click_sound ();

		popUpAd_Hide ();

		HideAdmobBanner ();
	}

	public void fbShare() {
		Application.OpenURL (string.Empty);
	}

	void button_click_sound() {
		PlaySound.instance.PlayButtonSound ();
	}

	/// <summary>
	/// Called every fuel_decrease_rate seconds. Consumption latches on the first time the throttle
	/// is above 0. After that a step is used only while the level is running undecided,
	/// HeliController.islanded_Success is true, and neither the fuel alert nor the fuel counter is
	/// showing.
	/// </summary>
	void changeFuelImage() {
		if (throtle_Slider.GetComponent<Slider> ().value > 0f && !isConsumeFuel) {
			isConsumeFuel = true;
		}

		if (isConsumeFuel && !isPause && !isFailed && !isComplete && HeliController.islanded_Success && !alert_fuel.gameObject.activeInHierarchy && !fuel_Counter_bg.gameObject.activeInHierarchy) {
			fuel_index--;

			// The body runs once for each fuel element, but the needle moves only on the pass
			// whose element is fuel[fuel_index], so it moves at most once per tick.
			foreach (GameObject each_fuel in fuel) {
				if (fuel_index >= 0) {
					// On the first tick that reaches 1, the decrement is undone, which puts the
					// index back to 2. The alarm sounds and the refill offer opens.
					// alert_fuel_once then stays false, so later ticks pass through 1 to 0 without
					// an alert.
					if (fuel_index == 1 && alert_fuel_once && !end_fuel_once) {
						fuel_audio.mute = false;
						fuel_index += 1;
						end_fuel_once = true;
						alert_fuel_once = false;
						alert_fuel.gameObject.SetActive (true);
						showAdmob_Banner ();
					}
					if (!alert_fuel.gameObject.activeInHierarchy && each_fuel == fuel [fuel_index]) {

						// Starting from -65, the first step sets -50 and the ninth reaches 70 (55
						// plus 15). After that the needle stays at 70.
						if (fuel_check < 65f) {
							fuel_check += 15f;
							Fuel_needle.transform.localRotation = Quaternion.Euler (0f, 0f, fuel_check);
						} else {
							Fuel_needle.transform.localRotation = Quaternion.Euler (0f, 0f, 70f);
						}
					}
				} else {
					// Once the index is below zero, fuel_end_force is broadcast to the player once
					// per fuel element on every tick that passes the consumption check.
					fuel_audio.mute = true;
					player.transform.BroadcastMessage ("fuel_end_force", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public void Buy_player_Health() {
	}

    public void Buy_player_Health2()
    {
    }

    /// <summary>
    /// Reads the cash back from PlayerPrefs rather than adding anything, so the new total must
    /// already be saved under "health_Index" before this is called. The method after this one does
    /// the same steps.
    /// </summary>
    public void inap_player_Health_granted() {
		health_val = PlayerPrefs.GetInt ("health_Index");
		currentLevelNumber = Application.loadedLevel;
		loading.SetActive (true);
		PlaySound.instance.PlaneSoundCheck ();
		PlaySound.instance.flySoundCheck ();

		GameObject.Find ("SliderMgr").GetComponent<sliderMgr> ().enableSlider (currentLevelNumber);

		HideAdmobBanner ();
	}

    public void inap_player_Health_granted2()
    {
        health_val = PlayerPrefs.GetInt("health_Index");
        currentLevelNumber = Application.loadedLevel;
        loading.SetActive(true);
        PlaySound.instance.PlaneSoundCheck();
        PlaySound.instance.flySoundCheck();

        GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(currentLevelNumber);

        HideAdmobBanner();
    }

    public void inapp_fuel() {
        button_click_sound();
    }

	/// <summary>
	/// Clears ad_bonus_health and mutes the fuel alarm before the rewarded video. If no ad is
	/// ready, nothing else happens and the fuel alert stays open.
	/// </summary>
	public void Bonus_fuel()
	{
		button_click_sound();

		ad_bonus_health = false;

		fuel_audio.mute = true;

			if (Advertisement.IsReady()) {  
				ShowOptions options = new ShowOptions {
					resultCallback = HandleShowResult
				};
				Advertisement.Show("rewardedVideo", options);
			}
	}

	/// <summary>
	/// Only a finished video refills fuel, to 11 steps. A skipped or failed video leaves fuel and
	/// the alert as they were.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
		switch (result)

		{
		case ShowResult.Finished:
			bonus_fuel_granted (11);
			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}

	/// <summary>
	/// changeFuelImage runs while the alert is still active, so it uses no fuel this time. Hiding
	/// the alert afterwards lets the next scheduled tick resume consumption from the new value.
	/// </summary>
	public void bonus_fuel_granted(int fuel_val) {
		fuel_audio.mute = true;
		fuel_index = fuel_val;
		end_fuel_once = false;
		changeFuelImage ();
		alert_fuel.gameObject.SetActive (false);
		HideAdmobBanner ();
	}

	/// <summary>
	/// Declining the refill unmutes the alarm and shows the fuel counter. While the counter is
	/// visible, fuel ticks and Escape are ignored. end_fuel_once is cleared two seconds later.
	/// </summary>
	public void close_fuel_bonus() {
		fuel_audio.mute = false;
		Invoke ("active_gameplay", 2f);
		alert_fuel.gameObject.SetActive (false);
		fuel_Counter_bg.gameObject.SetActive (true);
		HideAdmobBanner ();
	}

	void active_gameplay() {
		end_fuel_once = false;
	}

}
