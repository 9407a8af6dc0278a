using UnityEngine;

/// <summary>
/// Reads the Leaderboard_bool and Achievement_bool flags that the menu raises and shows the
/// matching board, clearing each flag so that one press shows one board.
/// </summary>
public class social_control : MonoBehaviour {

	void Update () {
		if(PlayerPrefs.GetInt("Leaderboard_bool") == 1)
		{
			PlayerPrefs.SetInt("Leaderboard_bool", 0);
			Social.ShowLeaderboardUI();
		}
		if(PlayerPrefs.GetInt("Achievement_bool") == 1)
		{
			PlayerPrefs.SetInt("Achievement_bool", 0);
			Social.ShowAchievementsUI();
		}
	}
}
