/*
 * Runs a timed intro that switches between three scene objects. Seven seconds after Start,
 * activate sets text_type, so OnGUI shows the text object and a styled button. Pressing the button
 * sets the reporter flag. Update then shows the reporter scene and schedules activate2 four
 * seconds later, which switches to the main game. Update reapplies the flags every frame and
 * checks mission first, then reporter, then game.
 */
using UnityEngine;

public class control_scene : MonoBehaviour {

	public GameObject main_game;
	public GameObject mission_scene;
	public GameObject reporter_scene;
	public GameObject text;
	public GUISkin skin;
	bool	turn_game;
	bool	turn_repoter;
	bool	turn_mission;
	bool    text_type;
	void Start () {
		turn_game=false;
		text_type = false;
		text.SetActive(false);
		Invoke("activate",7f);
	}
	
	// Update is called once per frame
	void Update () {
		if (turn_mission == true) {
						main_game.SetActive(false);
						reporter_scene.SetActive (false);
						mission_scene.SetActive(true);
				} else if (turn_repoter == true) {
						main_game.SetActive(false);
						reporter_scene.SetActive (true);
						mission_scene.SetActive (false);
						text.SetActive(false);
						// This runs on every frame while the reporter flag is set, so several
						// activate2 calls are scheduled, and each sets the same flags.
						Invoke("activate2",4f);
				} else if (turn_game == true) {
						main_game.SetActive(true);
						reporter_scene.SetActive (false);
						mission_scene.SetActive (false);
						text.SetActive(false);
				}
		}
	void activate()
	{
		text_type =true;
	}
	void activate2()
	{
		turn_game=true;
		turn_mission=false;
		turn_repoter=false;
	}
	 void OnGUI () {
			if (text_type == true)
			{
			text.SetActive(true);
						if (GUI.Button (new Rect (Screen.width * 0.45f,
						Screen.height * 0.6f,
						Screen.width * 0.15f,
						Screen.height * 0.10f), string.Empty, skin.customStyles [3])) {
								turn_repoter = true;
								turn_game = false;
								turn_mission = false;
								text.SetActive(false);
								text_type = false;
						}
				}
		
	
	}
}
