using UnityEngine;

/// <summary>
/// Runs a stretcher scene: 4 s after it starts (when patient_helper's walk ends) it raises
/// second_anim_bool for patient_ground, and 10 s after it starts it hands driving back.
/// </summary>
public class Gameplay : MonoBehaviour {

	public static bool second_anim_bool;

	void Start () {
		// Statics outlive Application.LoadLevel and the first pickup, so the flag is reset here.
		second_anim_bool = false;
		Invoke("second_anim", 4f);
		Invoke("hand_back", 10f);
	}

	void second_anim()
	{
		second_anim_bool = true;
	}

	// timer reads start_pateint_anim_bool to leave the pickup phase for the hospital phase.
	void hand_back()
	{
		timer.start_pateint_anim_bool = true;
		main_control.main_control_bool = true;
		PlayerPrefs.SetInt("button_false", 0);
	}
}
