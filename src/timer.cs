/*
 * Runs one level: a countdown, health, a patient pickup and hospital drop-off sequence, an alarm
 * toggle, and the pause, level-clear and game-over menus. Trigger callbacks set patient_bool and
 * hospital_bool; Update counts seconds spent in each zone and, past 2 s, clears
 * main_control.main_control_bool and schedules Invoke steps whose chain depends on the scene index
 * (2–4, 5–8 or 9–12). OnGUI turns the flags set by Update and the collision callbacks into menus
 * and Time.timeScale changes. State is exposed through public static fields and PlayerPrefs keys
 * such as "button_false", "Alarm_bool" and "level_cleared".
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;





public class timer : MonoBehaviour {
	
	/// <summary>
	/// time_scene is the remaining level time in seconds, counted down by Update. Once the hospital
	/// phase begins, Update resets reaching_time to 0 on each frame the vehicle is outside the
	/// hospital trigger, so a value set in the Inspector does not last.
	/// </summary>
	public float reaching_time, droping_time, time_scene;
	private bool start_timer_bool ;

	/// <summary>
	/// Seconds spent inside the patient trigger during the current pickup phase; once this passes
	/// 2, the pickup wait ends.
	/// </summary>
	float patient_time ;
	bool patient_bool;
	/// <summary>
	/// This class only ever sets start_pateint_anim_bool to false; start_hospital_anim_bool is set
	/// true by Update and by active_agian.
	/// </summary>
	public static bool start_pateint_anim_bool, start_hospital_anim_bool;
	/// <summary>
	/// Cleared by level3_enable after the first hospital drop in scenes 9–12.
	/// </summary>
	public static bool level3_1st_pick;
	public GameObject pick_it;
	public GameObject patient_2_ground;

	private bool hospital_bool;
	private bool is_triger_bool;
	private bool Levelcomplete_Ads;
	private bool Gameover_ads;

	/// <summary>
	/// Starts at 100 in Start; collisions subtract 20 or 30, and OnGUI ends the game at 0 or below.
	/// </summary>
	public static int health;
	/// <summary>
	/// Health bar width as a fraction of the screen width, from 0 up to 0.31.
	/// </summary>
	private float health_wd;
	
	public GameObject Alarm;
	public GameObject siren_sound;
	/// <summary>
	/// Set by sound_siren; OnGUI reactivates siren_sound only while this is true.
	/// </summary>
	public static bool siren_start;
	/// <summary>
	/// Flips 0.5 s after an alarm touch, through enable_it or disable_it; OnGUI reads it to decide
	/// which way the touch toggles the alarm.
	/// </summary>
	private bool siren_wait_bool;
	public AudioClip crash_sound;
	public GameObject Alarm_mesh;
	public Texture main_bg;
	public GUISkin skin_gameplay;

	bool pause_bool;
	private bool level_comp_bool;
	public static bool gameover_bool;
	
	
	public Text Timertxt;
	public Text please_wait_txt;
	public GUITexture Alarm_tex,Alarm_off;
	
	public GameObject On_Alarm, Off_Alarm;
	
	private  int mins;
	private  int secs;
	private  int frac;
	
	/// <summary>
	/// Mark that the first hospital drop in scenes 5–8 or 9–12 is done, so the next arrival clears
	/// the level.
	/// </summary>
	public static bool level2_drop;
	public static bool level3_drop;
	/// <summary>
	/// While true, Update keeps the wait text shown; pick_from_hospital clears it.
	/// </summary>
	public static bool please_wait_bool ;
	
	
	/// <summary>
	/// Enables this object's AudioSource and the siren object; siren_start then lets OnGUI turn the
	/// siren back on after the alarm is switched off and on again.
	/// </summary>
	void sound_siren()
	{
		gameObject.audio.enabled = true;
		siren_start = true;
		siren_sound.SetActive(true);
	}
	
	/// <summary>
	/// Every static flag is reset here because static fields keep their values across scene loads,
	/// unlike instance fields.
	/// </summary>
	void Start () {

		gameObject.audio.enabled = false;
		
		Off_Alarm.SetActive(false);

		siren_wait_bool = true;
		siren_start = false;




		Levelcomplete_Ads = false;
		Gameover_ads = false;

		level3_1st_pick = true;
		
		if(please_wait_txt != null)
		please_wait_txt.enabled = false;
		please_wait_bool = false;


		level2_drop = false;
		level3_drop = false;

		// The siren starts half a second after load, and only when the "Sound" preference is 1.
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			Invoke("sound_siren", 0.5f);
		}
		else
		{

		}

		Timertxt.enabled = false;


		// Each load starts with the alarm on, overriding whatever a touch stored during the
		// previous play.
		PlayerPrefs.SetInt("Alarm_bool", 1);

		Alarm.SetActive(true);

		Alarm_mesh.SetActive(false);

		PlayerPrefs.SetInt("button_false", 0);

		start_timer_bool = false;

		gameover_bool = false;
		level_comp_bool = false;

		pause_bool = false;

		health = 100;
		
		is_triger_bool = false;
		hospital_bool = false;

		patient_time = 0;
		patient_bool = false;

		start_pateint_anim_bool = false;
		start_hospital_anim_bool = false;

		hospital_bool = false;
		
		// Scene index n from 2 to 12 is logged as "Level n−1 Scene", for example index 5 as "Level
		// 4 Scene"; other indices log nothing.
		if(Application.loadedLevel == 2)
		{
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Level 1 Scene");
		}
		
		if(Application.loadedLevel == 3)
		{
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Level 2 Scene");
		}
		
		if(Application.loadedLevel == 4)
		{
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Level 3 Scene");
		}
		
		if(Application.loadedLevel == 5)
		{
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Level 4 Scene");
		}
		
		if(Application.loadedLevel == 6)
		{
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Level 5 Scene");
		}
		
		if(Application.loadedLevel == 7)
		{
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Level 6 Scene");
		}
		
		if(Application.loadedLevel == 8)
		{
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Level 7 Scene");
		}
		
		if(Application.loadedLevel ==9)
		{
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Level 8 Scene");
		}
		
		if(Application.loadedLevel == 10)
		{
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Level 9 Scene");
		}


		if(Application.loadedLevel == 11)
		{
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Level 10 Scene");
		}
		
		if(Application.loadedLevel == 12)
		{
			if(GoogleAnalyticsV3.instance)
				GoogleAnalyticsV3.instance.LogScreen("Level 11 Scene");
		}
	}

	void Update () {


		// Time.timeScale survives LoadLevel, and pause and game over leave it at 0. A level
		// reloaded from those menus stays frozen until this sets it back to 1. Under the pause menu
		// only Resume does.
		if(Input.anyKey && !pause_bool)
		{
			Time.timeScale = 1;
			start_timer_bool = true;


			Timertxt.enabled = true;
		}

		// This overwrites the value set above on every frame, so the countdown runs only while
		// main_control.main_control_bool is true; the key press still restores Time.timeScale and
		// shows the timer text.
		if(main_control.main_control_bool == true)
		{
			start_timer_bool = true;
		}
		else
		{
			start_timer_bool = false;
		}
	

		if(start_timer_bool)
		{


			// The guard stops the decrement once time reaches 0, though one frame can carry it
			// slightly below, e.g. 0.01 − 0.016 = −0.006.
			if(time_scene >=0)
			{
				time_scene -= Time.deltaTime;
			}
			
			
			// Example: 125.5 s gives mins 2, secs 5 and hundredths 50, shown as "02:05:50".
			mins = (int)(time_scene / 60) ;
			secs = (int)(time_scene % 60) ;
			frac = (int)((time_scene *100	) % 100);
			Timertxt.text = string.Format("{0:00}:{1:00}:{2:00}",mins,secs, frac);



		}



		if(please_wait_bool)
		{
			please_wait_txt.enabled = true;
			please_wait_txt.text = "Please Wait For Treatement";
		}

		// Checked on every frame, whether or not the timer is running, so a time_scene of 0 or
		// less ends the level at once.
		if(time_scene <= 0)
		{
			gameover_bool = true;
			PlayerPrefs.SetInt("button_false", 1);
		}


		// Pickup phase: time in the patient trigger accumulates and drops back to 0 as soon as the
		// vehicle leaves.
		if(!start_hospital_anim_bool)
		{
			if(!start_pateint_anim_bool)
			{
				if(patient_bool == true)
				{
					patient_time = patient_time + Time.deltaTime;
				}
				else
				{
					patient_time = 0;
				}
				
				// After more than 2 s at the patient, every scene from 2 to 12 stops driving and
				// sets "button_false"; only scenes 2–8 activate pick_it.
				if(patient_time > 2)
				{
					if(Application.loadedLevel == 2 || Application.loadedLevel == 3 ||Application.loadedLevel == 4)
					{
						main_control.main_control_bool = false;
						PlayerPrefs.SetInt("button_false", 1);
						pick_it.SetActive(true);
						ArrowDirection.counter_arrow = 2;
					}




					
					if(Application.loadedLevel == 5 || Application.loadedLevel == 6 ||Application.loadedLevel == 7 ||Application.loadedLevel == 8)
					{
						main_control.main_control_bool = false;
						PlayerPrefs.SetInt("button_false", 1);
						pick_it.SetActive(true);
						ArrowDirection.counter_arrow = 2;
					}
					
					
					// level3_1st_pick selects arrow counter 2 for the first patient and 4 for the
					// second.
					if(Application.loadedLevel == 9 || Application.loadedLevel == 10 ||Application.loadedLevel == 11 || Application.loadedLevel == 12)
					{
						if(level3_1st_pick)
						{
							main_control.main_control_bool = false;
							PlayerPrefs.SetInt("button_false", 1);
							ArrowDirection.counter_arrow = 2;
						}

						else
						{
							main_control.main_control_bool = false;
							PlayerPrefs.SetInt("button_false", 1);
							ArrowDirection.counter_arrow = 4;
						}
					}
					
				}
			}
			else
			{
				// The hospital branch below runs from the next frame on.
				start_hospital_anim_bool = true;
			}
			
		}
		else
		{
			// Hospital phase: reaching_time grows only while hospital_bool is true, so leaving the
			// trigger starts the 2 s count over.
			if(hospital_bool)
			{
				reaching_time = reaching_time + Time.deltaTime;
			}
			else
			{
				reaching_time = 0;
			}
			
			
			// gameover_bool stops a drop-off from counting once time or health has run out.
			if(reaching_time > 2 && !gameover_bool)
			{

				main_control.main_control_bool = false;
				PlayerPrefs.SetInt("button_false", 1);


				// Scenes 2–4 need one visit: the level clears 3 s after arrival.
				if(Application.loadedLevel == 2 || Application.loadedLevel == 3 ||Application.loadedLevel == 4)
				{
					Invoke("level_clear", 3f);
				}

				// Scenes 5–8 need two visits. On the first, the chain waits 3 s to
				// wait_for_treatement, 7 s more to pick_from_hospital and 6 s more to
				// active_agian, so control returns 16 s after arrival with level2_drop set; the
				// next arrival lasting over 2 s clears the level.
				if(Application.loadedLevel == 5 || Application.loadedLevel == 6 ||Application.loadedLevel == 7 ||Application.loadedLevel == 8)
				{

					if(!level2_drop)
					{
						ArrowDirection.counter_arrow = 3;
						Invoke("wait_for_treatement", 3f);

						// Clearing hospital_bool means the vehicle must leave and re-enter the
						// hospital trigger before reaching_time counts again, since OnTriggerEnter
						// fires only on entry; it also stops this block from running on the next
						// frame.
						reaching_time = 0;
						hospital_bool = false;
					}
					else
					{
						main_control.main_control_bool = false;
						Invoke("level_clear", 3f);

					}


				}

				if(Application.loadedLevel == 9 || Application.loadedLevel == 10 ||Application.loadedLevel == 11 || Application.loadedLevel == 12)
				{
					// The first drop shows the second patient, once, as above. level3_enable then
					// reopens the pickup cycle after 3 s.
					if(!level3_drop)
					{
						patient_2_ground.SetActive(true);
						Invoke("level3_enable", 3f);
						ArrowDirection.counter_arrow = 3;

						reaching_time = 0;
						hospital_bool = false;
					}

					else
					{
						Invoke("level_clear", 3f);
						main_control.main_control_bool = false;
					}
				}
				
				
			}
		}

	




	}



	/// <summary>
	/// Returns scenes 9–12 to the pickup phase for the second patient. It clears the zone timers
	/// and phase flags, sets level3_1st_pick false and level3_drop true so the next hospital
	/// arrival clears the level, and re-enables driving.
	/// </summary>
	void level3_enable()
	{
		hospital_bool = false;
		PlayerPrefs.SetInt("button_false", 0);
		patient_bool = false;
		patient_time = 0;
		level3_1st_pick = false;
		reaching_time = 0;
		start_hospital_anim_bool = false;
		start_pateint_anim_bool = false;


	
		level3_drop = true;
		main_control.main_control_bool = true;
	}
	/// <summary>
	/// Second step of the scenes 5–8 chain. It restores driving, hides the object named "Hospital
	/// reach anim" if one is found, shows the wait text and schedules pick_from_hospital in 7 s.
	/// </summary>
	void wait_for_treatement()
	{
		PlayerPrefs.SetInt("button_false", 1);


		Invoke("pick_from_hospital",7f);

		main_control.main_control_bool = true;

		if(GameObject.Find("Hospital reach anim") != null)
		{
			GameObject.Find("Hospital reach anim").SetActive(false);
		}

		please_wait_bool = true;

	}


	/// <summary>
	/// Third step. It sets main_control.pick_hospital_bool, stops driving, returns both phase flags
	/// to false, hides the wait text and sets level2_drop, then schedules active_agian in 6 s.
	/// </summary>
	void pick_from_hospital()
	{


		patient_bool = false;
		main_control.pick_hospital_bool = true;
		main_control.main_control_bool = false;
		ArrowDirection.counter_arrow = 4;
		start_pateint_anim_bool = false;
		start_hospital_anim_bool = false;




		
		please_wait_bool = false;

		please_wait_txt.enabled = false;

		patient_time = 0;
		reaching_time = 0;
		level2_drop = true;


		

		Invoke("active_agian",6f);	
	}


	/// <summary>
	/// Last step. It restores driving and sets start_hospital_anim_bool directly, skipping the
	/// pickup phase, so the next hospital arrival takes the level2_drop branch.
	/// </summary>
	void active_agian()
	{
		PlayerPrefs.SetInt("button_false", 0);
		ArrowDirection.counter_arrow = 4;
		main_control.pick_hospital_bool = false;
		main_control.main_control_bool = true;
		start_hospital_anim_bool = true;
	}



	/// <summary>
	/// Stores the level number as the scene index − 1 in "level_cleared" (scene 2 → 1, scene 12 →
	/// 11), sets "LevelClear" once per load through Levelcomplete_Ads, and shows the level-clear
	/// menu.
	/// </summary>
	void level_clear()
	{






			if(Application.loadedLevel == 2 )
			{
				PlayerPrefs.SetInt ("level_cleared", 1);
			}
			if(Application.loadedLevel == 3 )
			{
				PlayerPrefs.SetInt ("level_cleared", 2);
			}
			if(Application.loadedLevel == 4 )
			{
				PlayerPrefs.SetInt ("level_cleared", 3);
			}
			if(Application.loadedLevel == 5 )
			{
				PlayerPrefs.SetInt ("level_cleared", 4);
			}
			if(Application.loadedLevel == 6 )
			{
				PlayerPrefs.SetInt ("level_cleared", 5);
			}
			if(Application.loadedLevel == 7 )
			{
				PlayerPrefs.SetInt ("level_cleared", 6);
			}
			if(Application.loadedLevel == 8 )
			{
				PlayerPrefs.SetInt ("level_cleared", 7);
			}
			if(Application.loadedLevel == 9 )
			{
				PlayerPrefs.SetInt ("level_cleared", 8);
			}
			if(Application.loadedLevel == 10 )
			{
				PlayerPrefs.SetInt ("level_cleared", 9);
			}
			if(Application.loadedLevel == 11 )
			{
				PlayerPrefs.SetInt ("level_cleared", 10);
			}
			if(Application.loadedLevel == 12 )
			{
				PlayerPrefs.SetInt ("level_cleared", 11);
			}
			

		
			if(Levelcomplete_Ads == false)
			{
				PlayerPrefs.SetInt("LevelClear", 1);
				
				Levelcomplete_Ads= true;
			}
			level_comp_bool = true;
			PlayerPrefs.SetInt("button_false", 1);
	


	}


	/// <summary>
	/// enable_it and disable_it are invoked 0.5 s after an alarm touch in OnGUI.
	/// </summary>
	void enable_it()
	{
		siren_wait_bool = true;
	}

	void disable_it()
	{
		siren_wait_bool = false;
	}

void OnGUI()
	{
		

		// Touching either alarm texture flips the alarm: the preference changes at once, and
		// siren_wait_bool changes 0.5 s later. Within one call both ifs read the same unchanged
		// flag, so exactly one branch runs, and during those 0.5 s a held touch keeps writing the
		// same value.
		foreach (Touch touch in Input.touches)
		{
			if(Alarm_tex.HitTest(touch.position) || Alarm_off.HitTest(touch.position) )
			{
				
				if(siren_wait_bool == false)
				{
					Invoke("enable_it", 0.5f);
					
					PlayerPrefs.SetInt("Alarm_bool", 1);
				}
				
				if(siren_wait_bool == true)
				{
					PlayerPrefs.SetInt("Alarm_bool", 0);
					Invoke("disable_it", 0.5f);
					
				}
			}
		}
		
		// The stored preference, not siren_wait_bool, decides what is shown, so the display
		// changes on the touch itself.
		if(PlayerPrefs.GetInt("Alarm_bool") == 1)
		{
			
			Alarm.SetActive(true);
			Alarm_mesh.SetActive(false);
			
			if(siren_start)
			siren_sound.SetActive(true);
				
				On_Alarm.SetActive(true);
				Off_Alarm.SetActive(false);
		}
		
		else
		{
			Alarm_mesh.SetActive(true);
			
			siren_sound.SetActive(false);
			Alarm.SetActive(false);
			
			On_Alarm.SetActive(false);
			Off_Alarm.SetActive(true);
			
		}
		
		
		
		// Example: health 60 gives 0.31 × 60 / 100 = 0.186, a bar 18.6% of the screen wide.
		if(health >= 0)
		{
			health_wd = 0.31f * health / 100;
		}
		
		// Game over from health freezes time here; game over from the countdown in Update leaves
		// Time.timeScale unchanged.
		if(health <= 0)
		{
			
			gameover_bool = true;

			Time.timeScale = 0;
			PlayerPrefs.SetInt("button_false", 1);
			
		}

		// GUI.Button only draws the health bar here, in custom style 11, and a click does nothing;
		// the next button draws the frame at a fixed width of 0.3.
		if(GUI.Button(new Rect(Screen.width * 0.093f ,Screen.height * 0.012f,Screen.width * health_wd ,Screen.height * 0.12f ), string.Empty, skin_gameplay.customStyles[11]))
		{
			
			
			
		}
		
		if(GUI.Button(new Rect(Screen.width * 0.1f ,Screen.height * 0.02f,Screen.width * 0.3f ,Screen.height * 0.1f ), string.Empty, skin_gameplay.customStyles[10]))
		{
			
			
		}

		
		// Pausing stores "Pause", sets "button_false" and stops time; the button is hidden while
		// the game is paused.
		if(!pause_bool)
		{
			if(GUI.Button(new Rect(Screen.width * 0.02f ,Screen.height * 0.02f,Screen.width * 0.07f ,Screen.height * 0.09f ), string.Empty ,skin_gameplay.customStyles[2]))
			{
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator", "GamePlay", "Pause Button", 1);
				
				PlayerPrefs.SetInt("Pause", 1);
				PlayerPrefs.SetInt("button_false", 1);
				pause_bool = true;
				Time.timeScale = 0;
			}
		}
		
	
		
		// Full-screen menu drawn over the game; the style 7 button is a title image with no
		// action.
		if(pause_bool)
		{
			GUI.DrawTexture(new Rect(0 , 0 , Screen.width * 1 , Screen.height *1),
			                main_bg);

			
			
			
			if(GUI.Button(new Rect(Screen.width * 0.42f ,Screen.height * 0.23f,Screen.width * 0.15f ,Screen.height * 0.07f ), string.Empty , skin_gameplay.customStyles[7]))
			{
				
				
			}
			
			
			if(GUI.Button(new Rect(Screen.width * 0.2f ,Screen.height * 0.45f,Screen.width * 0.19f ,Screen.height * 0.16f ), string.Empty , skin_gameplay.customStyles[4]))
			{
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator", "GamePlay", "resume of Pause Button", 1);
				
				PlayerPrefs.SetInt ("button_false", 0);
				pause_bool = false;
				Time.timeScale = 1;
				
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.4f ,Screen.height * 0.45f,Screen.width * 0.19f ,Screen.height * 0.16f ),string.Empty ,skin_gameplay.customStyles[5]))
			{
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator", "GamePlay", "Restart of pause Button", 1);
				
				Application.LoadLevel(Application.loadedLevel);
				
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.6f ,Screen.height * 0.45f,Screen.width * 0.19f ,Screen.height * 0.16f ),string.Empty ,skin_gameplay.customStyles[3]))
			{
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator", "GamePlay", "Main menu of pause Button", 1);
				
				Application.LoadLevel(1);
				
			}
			
		}
		
		
		
		
		// Next loads the following scene index, Restart reloads this one, and Main Menu loads
		// scene 1.
		if(level_comp_bool)
		{
			GUI.DrawTexture(new Rect(0 , 0 , Screen.width * 1 , Screen.height *1),
			                main_bg);
			
			
			
			
			if(GUI.Button(new Rect(Screen.width * 0.41f ,Screen.height * 0.23f,Screen.width * 0.18f ,Screen.height * 0.09f ), string.Empty , skin_gameplay.customStyles[8]))
			{
				
			}
			
			
			if(GUI.Button(new Rect(Screen.width * 0.2f ,Screen.height * 0.45f,Screen.width * 0.19f ,Screen.height * 0.16f ), string.Empty , skin_gameplay.customStyles[6]))
			{
				
				Application.LoadLevel(Application.loadedLevel +1);
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator", "GamePlay", "Next Button of level clear", 1);
				
				
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.4f ,Screen.height * 0.45f,Screen.width * 0.19f ,Screen.height * 0.16f ), string.Empty ,skin_gameplay.customStyles[5]))
			{
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator", "GamePlay", "Restart Button of level clear", 1);
				
				Application.LoadLevel(Application.loadedLevel);
					
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.6f ,Screen.height * 0.45f,Screen.width * 0.19f ,Screen.height * 0.16f ), string.Empty ,skin_gameplay.customStyles[3]))
			{
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator", "GamePlay", "Main Menu Button of level clear", 1);
				
				Application.LoadLevel(1);
					
			}
			
		}
		
		
		// This block runs on every OnGUI call while the game is over, but Gameover_ads lets it set
		// the "GameOver" preference only once per load.
		if(gameover_bool)
		{
			
			
			if(Gameover_ads == false)
			{
				PlayerPrefs.SetInt("GameOver", 1);
				
				Gameover_ads= true;
			}
			
			
			GUI.DrawTexture(new Rect(0 , 0 , Screen.width * 1 , Screen.height *1),
			                main_bg);
			
			
			
			
			if(GUI.Button(new Rect(Screen.width * 0.41f ,Screen.height * 0.23f,Screen.width * 0.18f ,Screen.height * 0.09f ), string.Empty , skin_gameplay.customStyles[9]))
			{
				
				
			}
			
			
			
			
			if(GUI.Button(new Rect(Screen.width * 0.25f ,Screen.height * 0.45f,Screen.width * 0.23f ,Screen.height * 0.2f ), string.Empty ,skin_gameplay.customStyles[5]))
			{
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator", "GamePlay", "Restart Button of GameOver", 1);
				
				Application.LoadLevel(Application.loadedLevel);
					
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.5f ,Screen.height * 0.45f,Screen.width * 0.23f ,Screen.height * 0.2f ), string.Empty ,skin_gameplay.customStyles[3]))
			{
				if(GoogleAnalyticsV3.instance)
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator", "GamePlay", "Main Menu Button of GameOver", 1);
				
				Application.LoadLevel(1);
					
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Buildings and traffic cost 20 health, "old_lady" and "humans" 30 each; e.g. three building
	/// hits and one human leave 100 − 60 − 30 = 10. The crash sound plays only when "Sound" is 1.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		
		if(other.collider.tag == "buildings" || other.collider.tag == "traffic")
		{
			health = (health - 20);
			
			if(PlayerPrefs.GetInt("Sound") == 1)
			audio.PlayOneShot(crash_sound);
			
			
			print("hit with building");
		}
		
		
		if(other.collider.tag == "old_lady")
		{
			if(PlayerPrefs.GetInt("Sound") == 1)
			audio.PlayOneShot(crash_sound);
			health = (health - 30);
		}
		
		if(other.collider.tag == "humans")
		{
			
			if(PlayerPrefs.GetInt("Sound") == 1)
			audio.PlayOneShot(crash_sound);
			health = (health -30);
		}
	}
	
	
	/// <summary>
	/// Traffic that enters this trigger is halted through its TrafficSpline and has its root
	/// rigidbody constraints released; OnTriggerExit resumes it at once and freezes all constraints
	/// again.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		
		
		
		
		if(other.collider.tag == "traffic")
		{
			other.collider.gameObject.GetComponent<TrafficSpline>().stopDueToObsticle = true;
			other.collider.gameObject.transform.root.rigidbody.constraints = RigidbodyConstraints.None;
			
			
			
		}


		// These zone flags drive the patient and hospital timers in Update.
		if(other.collider.tag == "hospital")
		{
			hospital_bool = true;
		}

		if(other.collider.tag == "pateint")
		{
			patient_bool = true;
		}
		
	}
	
	void OnTriggerExit(Collider other)
	{
		
		
		
		if(other.collider.tag == "traffic")
		{
			other.collider.gameObject.GetComponent<TrafficSpline>().stopDueToObsticle = false;
			other.collider.gameObject.transform.root.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
		}
		

		if(other.collider.tag == "pateint")
		{
			patient_bool = false;
		}
		if(other.collider.tag == "hospital")
		{
			hospital_bool = false;
		}

	}
}
