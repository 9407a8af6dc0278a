/*
 * Moves the object along wayPoints at 2.3 units per second once the static patient_carry_bool is
 * set. That flag is set two seconds after Gameplay.second_anim_bool is seen true.
 */
using UnityEngine;

public class patient_ground : MonoBehaviour {
	public Transform[] wayPoints;
	[HideInInspector]
	public bool stopDueToObsticle;
	
	private int pointIndex;
	public static bool patient_carry_bool;
	
	// Use this for initialization
	void Start () {
		patient_carry_bool=false;
		pointIndex = 0;

	}
	
	// Update is called once per frame
	void Update () {
		if(Gameplay.second_anim_bool){
			Invoke ("patient_carry",2.0f);
		}
		if(patient_carry_bool){
		
		// Movement stops after the last point, and a point counts as reached within 1 unit.
		if(wayPoints.Length>=pointIndex+1){
			transform.position = Vector3.MoveTowards (transform.position,wayPoints[pointIndex].position,2.3f*Time.deltaTime);
			if( Vector3.Distance(transform.position,wayPoints[pointIndex].position ) < 1.0f){
				pointIndex++;
			}
		}
			}
	}
	void patient_carry(){
		patient_carry_bool=true;
	}
}
