/*
 * Draws the main menu with Unity's immediate-mode GUI and switches between its panels using a set
 * of bool flags that OnGUI reads on each pass. The panels are the main menu, season selection, one
 * level list per season, exit confirmation and settings. Start applies or creates the saved Sound
 * and Music choices in PlayerPrefs, and each click afterwards checks Sound before playing the
 * click clip. A panel change sets the new flag true and the old one false, so normally one panel
 * shows at a time. Choosing a level sets loading_bool, which replaces every panel with the loading
 * texture while Application.LoadLevel runs.
 */
using UnityEngine;

public class menu : MonoBehaviour {
	/// <summary>
	/// Skin whose customStyles array supplies every button image; the indexes used here run from 2
	/// to 33, so the skin must define at least 34 custom styles.
	/// </summary>
	public  GUISkin menu_skin;
	public Texture main_bg;
	public Texture level_bg;
	/// <summary>
	/// Backdrop drawn behind the season card on the level-selection panel.
	/// </summary>
	public Texture bg_pics;
	/// <summary>
	/// Panel flags. exit_bool and setting_bool are not set in Start and begin false by default,
	/// while the others are reset there.
	/// </summary>
	bool exit_bool;
	bool setting_bool;
	bool menu_bool;
	bool level_selection_bool;
	bool emergency_bool;
	bool domestic_bool;
	bool roadacc_bool;
	/// <summary>
	/// Played through this object's AudioSource on a click whenever the saved Sound value is 1.
	/// </summary>
	public AudioClip click;
	/// <summary>
	/// Index of the season card shown on level selection. The arrow buttons keep it between 1 and
	/// 3, where 1 is road accident, 2 is domestic and 3 is emergency.
	/// </summary>
	int counter;
	public Texture loading_tex;
	/// <summary>
	/// When true, OnGUI draws only loading_tex. It is set just before each Application.LoadLevel
	/// call and is cleared only in Start.
	/// </summary>
	bool loading_bool;

	// Use this for initialization
	void Start () {
		loading_bool=false;
		// The analytics instance may be absent, so every logging call in this class is guarded by
		// this check.
		if(GoogleAnalyticsV3.instance){
		GoogleAnalyticsV3.instance.LogScreen ("Main Menu Scene");
		}
		emergency_bool=false;
		domestic_bool=false;
		roadacc_bool=false;
		// Level selection opens on the first season card.
		counter=1;
		menu_bool=true;
		level_selection_bool=false;

		// A non-empty Done key means the defaults were written on an earlier run, so the saved off
		// settings are applied. Sound 0 disables this object's AudioListener, and Music 0 disables
		// the audio on the object named Music.
		if(PlayerPrefs.GetString("Done")!=string.Empty){
			if(PlayerPrefs.GetInt("Sound")==0){
				gameObject.GetComponent<AudioListener>().enabled=false;
			}
			if(PlayerPrefs.GetInt("Music")==0){
				GameObject.Find("Music").audio.enabled=false;
			}
		}

		// On the first run, both settings are stored as on and Done is marked so this block runs
		// only once. The block above has already read Done before this write, so on the first run
		// nothing is disabled.
		if(PlayerPrefs.GetString("Done")==string.Empty){
			PlayerPrefs.SetInt("Sound",1);
			PlayerPrefs.SetInt("Music",1);
			PlayerPrefs.SetString("Done","aa");
			PlayerPrefs.Save();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
	// While a level is loading, none of the panels below are drawn or clickable.
	if (!loading_bool) {
			// Every panel except level selection uses main_bg as its full-screen background.
			if(menu_bool || emergency_bool || domestic_bool || roadacc_bool || exit_bool || setting_bool){
			GUI.DrawTexture(new Rect(0,0,Screen.width*1,Screen.height*1),main_bg);
			}
			if(level_selection_bool){
			GUI.DrawTexture(new Rect(0,0,Screen.width*1,Screen.height*1),level_bg);
			
			}
		if(menu_bool){
			
			
			// Escape switches from the main menu to the exit confirmation. Clearing menu_bool here
			// means the key is only acted on while the main menu is showing.
			if(Input.GetKey (KeyCode.Escape)) {
				if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator","Main Menu","Exit Button",1);
				}
				menu_bool=false;
				exit_bool=true;
				}
			// Clicking this does nothing; the button only draws custom style 6.
			if(GUI.Button(new Rect (Screen.width*0.41f, Screen.height*0.23f, Screen.width*0.18f,Screen.height*0.09f),string.Empty,menu_skin.customStyles[6])){
				
			}
			if(GUI.Button(new Rect (Screen.width*0.29f, Screen.height*0.35f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[2])){
				if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator","Main Menu","Main play Button",1);
				}
				// Play stores Load as 1 in PlayerPrefs; this class never reads it back.
				PlayerPrefs.SetInt("Load",1);
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				menu_bool=false;
				level_selection_bool=true;
			}
			if(GUI.Button(new Rect (Screen.width*0.515f, Screen.height*0.35f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[5])){
				if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator","Main Menu","Setting Button",1);
				}
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				setting_bool=true;
				menu_bool=false;
				
			}
			// Opens an external share page in the browser, then logs the event and plays the
			// click; the main menu stays open.
			if(GUI.Button(new Rect (Screen.width*0.265f, Screen.height*0.55f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[4])){
				Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.ambulance.simulator");
				if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator","Main Menu","Share Button",1);
				}
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
			}
			// Opens a store search page in the browser and logs it with the Share Button label.
			if(GUI.Button(new Rect (Screen.width*0.49f, Screen.height*0.55f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[3])){
				Application.OpenURL("https://play.google.com/store/search?q=examplegamestudios&c=apps&hl=en");
				if(GoogleAnalyticsV3.instance){
				GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator","Main Menu","Share Button",1);
				}
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
			}
				// The leaderboard and achievement buttons only set a flag in PlayerPrefs; this
				// class neither reads nor saves it.
				if(GUI.Button(new Rect (Screen.width*0.7f, Screen.height*0.49f, Screen.width*0.06f,Screen.height*0.1f),string.Empty,menu_skin.customStyles[32])){
				PlayerPrefs.SetInt("Leaderboard_bool",1);
					
				}
				if(GUI.Button(new Rect (Screen.width*0.205f, Screen.height*0.49f, Screen.width*0.06f,Screen.height*0.09f),string.Empty,menu_skin.customStyles[33])){
				PlayerPrefs.SetInt("Achievement_bool",1);
					
				}
				
		}
		if(level_selection_bool){
			GUI.DrawTexture(new Rect (Screen.width*0.18f, Screen.height*0.22f, Screen.width*0.65f,Screen.height*0.7f),bg_pics);
			
			
			
			// The left arrow steps back with wraparound. 3 becomes 2 and 2 becomes 1, while 1
			// drops to 0 and the second check resets it to 3, so the counter never rests at 0.
			if(GUI.Button(new Rect (Screen.width*0.05f, Screen.height*0.405f, Screen.width*0.11f,Screen.height*0.2f),string.Empty,menu_skin.customStyles[8])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				if(counter!=0){
					counter-=1;
				}
				if(counter==0){
					counter=3;
				}

			}
			// The right arrow steps forward with wraparound. 1 becomes 2 and 2 becomes 3, while 3
			// is first set to 0 and then incremented to 1. The two checks must stay in this order;
			// swapped, 2 would rise to 3 and then fall to 0.
			if(GUI.Button(new Rect (Screen.width*0.855f, Screen.height*0.405f, Screen.width*0.11f,Screen.height*0.2f),string.Empty,menu_skin.customStyles[7])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				if(counter==3){
					counter=0;
				}
				if(counter!=3){
					counter+=1;
				}
				
			}

			// Card 1 is always available and opens the road accident level list.
			if(counter==1){
				if(GUI.Button(new Rect (Screen.width*0.305f, Screen.height*0.245f, Screen.width*0.4f,Screen.height*0.55f),string.Empty,menu_skin.customStyles[13])){
					if(GoogleAnalyticsV3.instance){
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator","Main Menu","Road Accident Season Button",1);
					}
					if(PlayerPrefs.GetInt("Sound")==1){
						audio.PlayOneShot(click);
					}
					roadacc_bool=true;
					level_selection_bool=false;
				}
				// Clicking this does nothing; it only draws style 17, the same caption style the
				// road accident panel shows.
				if(GUI.Button(new Rect (Screen.width*0.428f, Screen.height*0.84f, Screen.width*0.15f,Screen.height*0.06f),string.Empty,menu_skin.customStyles[17])){
				}
			}

			if(counter==2){
				// Card 2 unlocks once the saved level_cleared count reaches 3, and a missing key
				// reads as 0. Below 3, a card in style 12 is drawn instead, and clicking it only
				// plays the sound.
				if(PlayerPrefs.GetInt("level_cleared")>=3){
				if(GUI.Button(new Rect (Screen.width*0.305f, Screen.height*0.245f, Screen.width*0.4f,Screen.height*0.55f),string.Empty,menu_skin.customStyles[11])){
					if(GoogleAnalyticsV3.instance){
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator","Main Menu","Domestic Season Button",1);
					}
					if(PlayerPrefs.GetInt("Sound")==1){
						audio.PlayOneShot(click);
					}
					domestic_bool=true;
						level_selection_bool=false;
				}
				}else{
					if(GUI.Button(new Rect (Screen.width*0.305f, Screen.height*0.245f, Screen.width*0.4f,Screen.height*0.55f),string.Empty,menu_skin.customStyles[12])){
						if(PlayerPrefs.GetInt("Sound")==1){
							audio.PlayOneShot(click);
						}
					}
				}
				if(GUI.Button(new Rect (Screen.width*0.428f, Screen.height*0.84f, Screen.width*0.15f,Screen.height*0.06f),string.Empty,menu_skin.customStyles[16])){
				}
			}
			if(counter==3){
				// Card 3 needs a level_cleared count of 7 or more; the card in the else branch
				// does nothing when clicked.
				if(PlayerPrefs.GetInt("level_cleared")>=7){
				if(GUI.Button(new Rect (Screen.width*0.305f, Screen.height*0.245f, Screen.width*0.4f,Screen.height*0.55f),string.Empty,menu_skin.customStyles[9])){
					if(GoogleAnalyticsV3.instance){
					GoogleAnalyticsV3.instance.LogEvent("Ambulance Simulator","Main Menu","Emergency Season Button",1);
					}
					if(PlayerPrefs.GetInt("Sound")==1){
						audio.PlayOneShot(click);
					}
					print ("emergency button");
						level_selection_bool=false;
					emergency_bool=true;
				}

				}else{
					if(GUI.Button(new Rect (Screen.width*0.305f, Screen.height*0.245f, Screen.width*0.4f,Screen.height*0.55f),string.Empty,menu_skin.customStyles[10])){

				}

				}
				if(GUI.Button(new Rect (Screen.width*0.428f, Screen.height*0.84f, Screen.width*0.15f,Screen.height*0.06f),string.Empty,menu_skin.customStyles[18])){

					}
			}
			// Back returns from level selection to the main menu.
			if(GUI.Button(new Rect (Screen.width*0.015f, Screen.height*0.825f, Screen.width*0.14f,Screen.height*0.1f),string.Empty,menu_skin.customStyles[31])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				menu_bool=true;
				level_selection_bool=false;
			}
		}
		// Each season panel lists its levels. A click sets loading_bool first, so the next OnGUI
		// pass draws only the loading texture, and then loads the scene by build index; emergency
		// uses scenes 9 to 12.
		if(emergency_bool){
			if(GUI.Button(new Rect (Screen.width*0.428f, Screen.height*0.84f, Screen.width*0.15f,Screen.height*0.06f),string.Empty,menu_skin.customStyles[18])){
			
				}
			if(GUI.Button(new Rect (Screen.width*0.29f, Screen.height*0.35f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[27])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				loading_bool=true;
				Application.LoadLevel (9);
			}
			if(GUI.Button(new Rect (Screen.width*0.515f, Screen.height*0.35f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[28])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				loading_bool=true;
				Application.LoadLevel (10);
			}
			if(GUI.Button(new Rect (Screen.width*0.265f, Screen.height*0.55f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[29])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				loading_bool=true;
				Application.LoadLevel (11);
			}
			if(GUI.Button(new Rect (Screen.width*0.49f, Screen.height*0.55f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[30])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				loading_bool=true;
				Application.LoadLevel (12);
			}
			if(GUI.Button(new Rect (Screen.width*0.015f, Screen.height*0.825f, Screen.width*0.14f,Screen.height*0.1f),string.Empty,menu_skin.customStyles[31])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				level_selection_bool=true;
				emergency_bool=false;
			}
		}

		// Road accident has three levels, scenes 2 to 4, with the third button centred on the
		// lower row.
		if(roadacc_bool){
			if(GUI.Button(new Rect (Screen.width*0.428f, Screen.height*0.84f, Screen.width*0.15f,Screen.height*0.06f),string.Empty,menu_skin.customStyles[17])){
				
			}
			if(GUI.Button(new Rect (Screen.width*0.29f, Screen.height*0.35f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[27])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				loading_bool=true;
				Application.LoadLevel (2);
			}
			if(GUI.Button(new Rect (Screen.width*0.515f, Screen.height*0.35f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[28])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				loading_bool=true;
				Application.LoadLevel (3);
			}
			if(GUI.Button(new Rect (Screen.width*0.38f, Screen.height*0.55f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[29])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				loading_bool=true;
				Application.LoadLevel (4);
			}
			if(GUI.Button(new Rect (Screen.width*0.015f, Screen.height*0.825f, Screen.width*0.14f,Screen.height*0.1f),string.Empty,menu_skin.customStyles[31])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				roadacc_bool=false;
				level_selection_bool=true;

			}
		}
		// Domestic uses scenes 5 to 8. Like the other season panels, its back button returns to
		// level selection rather than the main menu.
		if(domestic_bool){
			if(GUI.Button(new Rect (Screen.width*0.428f, Screen.height*0.84f, Screen.width*0.15f,Screen.height*0.06f),string.Empty,menu_skin.customStyles[16])){
				
			}
			if(GUI.Button(new Rect (Screen.width*0.29f, Screen.height*0.35f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[27])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				loading_bool=true;
				Application.LoadLevel (5);
			}
			if(GUI.Button(new Rect (Screen.width*0.515f, Screen.height*0.35f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[28])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				loading_bool=true;
				Application.LoadLevel (6);
			}
			if(GUI.Button(new Rect (Screen.width*0.265f, Screen.height*0.55f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[29])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				loading_bool=true;
				Application.LoadLevel (7);
			}
			if(GUI.Button(new Rect (Screen.width*0.49f, Screen.height*0.55f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[30])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				loading_bool=true;
				Application.LoadLevel (8);
			}
			if(GUI.Button(new Rect (Screen.width*0.015f, Screen.height*0.825f, Screen.width*0.14f,Screen.height*0.1f),string.Empty,menu_skin.customStyles[31])){
				if(PlayerPrefs.GetInt("Sound")==1){
					audio.PlayOneShot(click);
				}
				level_selection_bool=true;
				domestic_bool=false;
				
			}
		}
		// In the exit confirmation, the left button quits the application and the right one
		// returns to the main menu.
		if(exit_bool){
				if(GUI.Button(new Rect (Screen.width*0.45f, Screen.height*0.24f, Screen.width*0.08f,Screen.height*0.06f),string.Empty,menu_skin.customStyles[19])){
				
				}
				if(GUI.Button(new Rect (Screen.width*0.29f, Screen.height*0.42f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[20])){
					if(PlayerPrefs.GetInt("Sound")==1){
						audio.PlayOneShot(click);
					}
					Application.Quit();
				
				}
				if(GUI.Button(new Rect (Screen.width*0.515f, Screen.height*0.42f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[21])){
					if(PlayerPrefs.GetInt("Sound")==1){
						audio.PlayOneShot(click);
					}
				menu_bool=true;
				exit_bool=false;
				}
		}
		// Settings shows one toggle each for sound and music, drawn in the style that matches the
		// current saved value.
		if(setting_bool){
				if(GUI.Button(new Rect (Screen.width*0.45f, Screen.height*0.24f, Screen.width*0.1f,Screen.height*0.06f),string.Empty,menu_skin.customStyles[22])){
				
				}
				// The click plays before Sound is set to 0, so turning sound off is still heard.
				// The AudioListener is then disabled, and the choice is saved at once.
				if(PlayerPrefs.GetInt("Sound")==1){
				if(GUI.Button(new Rect (Screen.width*0.29f, Screen.height*0.42f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[23])){
					if(PlayerPrefs.GetInt("Sound")==1){
						audio.PlayOneShot(click);
					}
					PlayerPrefs.SetInt("Sound",0);
					
					gameObject.GetComponent<AudioListener>().enabled=false;
					PlayerPrefs.Save();
				}
				}
				// Turning sound on checks Sound while it is still 0, so no click plays. Enabling
				// the AudioListener and writing 1 restore sound.
				if(PlayerPrefs.GetInt("Sound")==0){
				if(GUI.Button(new Rect (Screen.width*0.29f, Screen.height*0.42f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[24])){
					if(PlayerPrefs.GetInt("Sound")==1){
						audio.PlayOneShot(click);
					}
					gameObject.GetComponent<AudioListener>().enabled=true;
					PlayerPrefs.SetInt("Sound",1);
					PlayerPrefs.Save();
				}
				}
				// The music toggle changes only the audio component on the object named Music, so
				// that object must exist in the scene.
				if(PlayerPrefs.GetInt("Music")==1){
				if(GUI.Button(new Rect (Screen.width*0.515f, Screen.height*0.42f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[25])){
					if(PlayerPrefs.GetInt("Sound")==1){
						audio.PlayOneShot(click);
					}
					PlayerPrefs.SetInt("Music",0);
					PlayerPrefs.Save();
					GameObject.Find("Music").audio.enabled=false;
				}
				}
				if(PlayerPrefs.GetInt("Music")==0){
					if(GUI.Button(new Rect (Screen.width*0.515f, Screen.height*0.42f, Screen.width*0.18f,Screen.height*0.18f),string.Empty,menu_skin.customStyles[26])){
					if(PlayerPrefs.GetInt("Sound")==1){
						audio.PlayOneShot(click);
					}
					PlayerPrefs.SetInt("Music",1);
					PlayerPrefs.Save();
						GameObject.Find("Music").audio.enabled=true;
				}


				}
				// Back returns from settings to the main menu.
				if(GUI.Button(new Rect (Screen.width*0.015f, Screen.height*0.825f, Screen.width*0.14f,Screen.height*0.1f),string.Empty,menu_skin.customStyles[31])){
					if(PlayerPrefs.GetInt("Sound")==1){
						audio.PlayOneShot(click);
					}
					menu_bool=true;
					setting_bool=false;

				}


		}
			
	
	
	}
	else{
			// Full-screen loading image shown in place of the menu once a level load has started.
			GUI.DrawTexture(new Rect(0,0,Screen.width*1,Screen.height*1),loading_tex);
		}
	}
}
