/*
 * Switches the scene between driving mode and a stretcher or hospital set-piece, based on two
 * public static flags and flags read from timer. In driving mode, the moving vehicle and bus
 * camera are active and the rigidbody constraints are released. Otherwise the bus is frozen and a
 * set-piece object matching the current stage is shown. Level indices 2 to 8 and 9 to 12 use
 * different sets of objects. Update reapplies the chosen state every frame, so the mode changes
 * only when the flags change.
 */
using UnityEngine;

public class main_control : MonoBehaviour {
	public GameObject moving_vehicle;
	public GameObject static_vehicle;
	public GameObject pick_patient1;
	public GameObject pick_patient2;
	public GameObject static_vehicle_hospital;
	public GameObject static2_vehicle_hospital;
	public GameObject static_drop_home;
	public GameObject static_pick_hospital;
	public GameObject Bus;
	public GameObject Camera_stretcher;
	public GameObject Camera_bus;
	/// <summary>
	/// Static, so it is shared and readable from other classes. True selects driving mode, and
	/// Start resets it to true.
	/// </summary>
	public static bool  main_control_bool;
	/// <summary>
	/// True, together with main_control_bool being false, selects the hospital-pickup set-piece
	/// instead of the level-based ones.
	/// </summary>
	public static bool  pick_hospital_bool;
	void Start () {
	pick_hospital_bool=false;
	main_control_bool=true;
}
	void Update () {
	// Stretcher or drop-off mode. The objects shown depend on timer.start_hospital_anim_bool and
	// the loaded level index.
	if (main_control_bool==false && pick_hospital_bool==false) {
			// False means the patient-pickup stage: the bus and static vehicle are frozen and the
			// stretcher camera replaces the bus camera.
			if (timer.start_hospital_anim_bool==false) { 
				if (Application.loadedLevel==2 || Application.loadedLevel==3 || Application.loadedLevel==4 || Application.loadedLevel==5 || Application.loadedLevel==6 || Application.loadedLevel==7 || Application.loadedLevel==8 ) {
					Bus.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
					static_vehicle.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
					Camera_stretcher.SetActive(true);
					static_vehicle.SetActive(true);
					moving_vehicle.SetActive(false);
					Camera_bus.SetActive(false);
				}
				if (Application.loadedLevel==9 || Application.loadedLevel ==10 || Application.loadedLevel ==11 || Application.loadedLevel ==12) {
					// For levels 9 to 12, timer.level3_1st_pick chooses between the first and
					// second patient-pickup objects.
					if (timer.level3_1st_pick==true) {
						pick_patient1.SetActive(true);
						Bus.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
						static_vehicle.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
						Camera_stretcher.SetActive(true);
						static_vehicle.SetActive(true);
						moving_vehicle.SetActive(false);
						Camera_bus.SetActive(false);
	
					}
					else {
						// Second pickup: static_vehicle is frozen here but not activated, unlike
						// in the first-pickup branch.
						Bus.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
						static_vehicle.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
						Camera_stretcher.SetActive(true);
						pick_patient2.SetActive(true);
						moving_vehicle.SetActive(false);
						Camera_bus.SetActive(false);
					}
					
				}
				
			} 
			else {
				// Hospital-animation stage: only the bus is frozen, and timer.level2_drop picks
				// the hospital or the home drop-off object.
				if (Application.loadedLevel==2 || Application.loadedLevel==3 || Application.loadedLevel==4 || Application.loadedLevel==5 || Application.loadedLevel==6 || Application.loadedLevel==7 || Application.loadedLevel==8 ) {
					Bus.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
					moving_vehicle.SetActive(false);
					Camera_bus.SetActive(false);
					if (timer.level2_drop==false) {
						static_vehicle_hospital.SetActive(true);
					}
					if (timer.level2_drop==true) {
						static_drop_home.SetActive(true);
					}
				}
				if (Application.loadedLevel==9 || Application.loadedLevel ==10 || Application.loadedLevel ==11 || Application.loadedLevel ==12) {
					// For levels 9 to 12, timer.level3_drop chooses between the two hospital
					// set-piece objects.
					if (timer.level3_drop==false) {
						Bus.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
						moving_vehicle.SetActive(false);
						static_vehicle_hospital.SetActive(true);
						Camera_bus.SetActive(false);
					}
					else{
						Bus.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
						moving_vehicle.SetActive(false);
						Camera_bus.SetActive(false);
						static2_vehicle_hospital.SetActive(true);
					}
				}
			}
		}
	// Hospital-pickup mode applies only while the hospital-animation flag is off. It also hides
	// static_vehicle_hospital.
	if (main_control_bool==false && pick_hospital_bool==true && timer.start_hospital_anim_bool==false) {
			Bus.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			static_vehicle.transform.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			Camera_stretcher.SetActive(true);
			moving_vehicle.SetActive(false);
			Camera_bus.SetActive(false);
			static_pick_hospital.SetActive(true);
			static_vehicle_hospital.SetActive(false);
		}
		
		// Driving mode: hides the set-pieces, releases rigidbody constraints, and returns to the
		// moving vehicle and bus camera.
		if (main_control_bool==true && pick_hospital_bool==false) {
			if (timer.please_wait_bool==false) {
				Bus.transform.rigidbody.constraints=RigidbodyConstraints.None;
			}
				Bus.transform.rigidbody.constraints=RigidbodyConstraints.None;
				static_vehicle.SetActive(false);
			if (Application.loadedLevel==2 || Application.loadedLevel==3 || Application.loadedLevel==4 || Application.loadedLevel==5 || Application.loadedLevel==6 || Application.loadedLevel==7 || Application.loadedLevel==8 ) {
				pick_patient1.SetActive(false);
				}
				// This null check lets this branch run with static_pick_hospital left unassigned.
				if(static_pick_hospital!=null){
				static_pick_hospital.SetActive(false);
				}
				moving_vehicle.SetActive(true);
				// Levels 9 to 12 also hide the second pickup object and both hospital set-piece
				// objects.
				if (Application.loadedLevel==9 || Application.loadedLevel ==10 || Application.loadedLevel ==11 || Application.loadedLevel ==12) {
					pick_patient1.SetActive(false);
					pick_patient2.SetActive(false);
					static2_vehicle_hospital.SetActive(false);
					static_vehicle_hospital.SetActive(false);
				}
				static_vehicle.transform.rigidbody.constraints=RigidbodyConstraints.None;
				Camera_stretcher.SetActive(false);
				Camera_bus.SetActive(true);
			}
		
	}
}
