/*
 * Walks the object through wayPoints while main_control.main_control_bool is false. Four seconds
 * after walking begins, it turns toward look_at_point and idles. A check repeated every 0.2
 * seconds picks the animation, while Update moves the object and stops once once_play_bool is set
 * or the points run out.
 */
using UnityEngine;

public class patient_helper : MonoBehaviour {
	public Transform[] wayPoints;
	public Transform look_at_point;
	private int pointIndex;
	[HideInInspector]
	bool once_play_bool;

	// Use this for initialization
	void Start () {
		once_play_bool = false;
		pointIndex = 0;
		InvokeRepeating ("look_at",0.2f,0.2f);
	
	}

	void look_at(){
		if(main_control.main_control_bool){
		animation.Play ("idle");
		}
		
		
		if(!main_control.main_control_bool){
			animation.Play ("walk");
			Invoke ("once_play",4.0f);
				}
		if(once_play_bool){
			transform.LookAt (look_at_point);
			animation.Play ("idle");
		}
		
		}
	// Update is called once per frame
	void Update () {
		
		
		if(!once_play_bool && !main_control.main_control_bool && wayPoints.Length>=pointIndex+1){
			
			// Turns gradually toward the current point, blending by 0.7 times the frame time.
			transform.forward = Vector3.Lerp (transform.forward,wayPoints[pointIndex].position-transform.position,0.7f*Time.deltaTime);
			
			transform.position = Vector3.MoveTowards (transform.position,wayPoints[pointIndex].position,2.3f*Time.deltaTime);

			if( Vector3.Distance(transform.position,wayPoints[pointIndex].position ) < 1.0f){
				pointIndex++;
			}
			
		}
	}
void once_play(){
		once_play_bool = true;
				}
}
