using UnityEngine;

/// <summary>
/// Drives a traffic car along its waypoints and starts again from the first after the last.
/// stopVehicle and timer hold it with stopDueToObsticle while something is in its way.
/// </summary>
public class TrafficSpline : MonoBehaviour {
	public Transform[] wayPoints;
	[HideInInspector]
	public bool stopDueToObsticle;

	private int pointIndex;

	void Update () {
		if(!stopDueToObsticle){

			transform.forward = Vector3.Lerp (transform.forward,wayPoints[pointIndex].position-transform.position,0.7f*Time.deltaTime);

			transform.position = Vector3.MoveTowards (transform.position,wayPoints[pointIndex].position,2.3f*Time.deltaTime);

			// A waypoint counts as reached within 1 unit, as for patient_ground and patient_helper.
			if( Vector3.Distance(transform.position,wayPoints[pointIndex].position ) < 1.0f){
				pointIndex++;
				if(pointIndex >= wayPoints.Length){
					pointIndex = 0;
				}
			}
		}
	}
}
