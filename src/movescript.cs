using UnityEngine;

public class movescript : MonoBehaviour {
	
	public Transform point1;
	/// <summary>
	/// Static flags are shared by every movescript instance and read by play_anim_main; Start
	/// resets them, so the last instance to start wins.
	/// </summary>
	public static bool run;
	public static bool fire;
	
	// Use this for initialization
	void Start () {
		run=true;
		fire=false;
	}
	
	// Update is called once per frame
	void Update () {
			
				if(run==true){
		
		gameObject.transform.Translate(Vector3.forward*20*Time.deltaTime);
		gameObject.animation.Play("run");
		
	}
    else if(fire==true) { 
		gameObject.animation.Play("shoot_SRife");
		
	}
// Turns toward point1 every frame, even after stopping, so the shooter keeps facing it.
transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(point1.position - transform.position),2*Time.deltaTime);
		
	}
	//for getting collisions with the point
void OnCollisionEnter(Collision col) {
	if (col.gameObject.tag == "point")
		{
	GetComponent<AudioSource>().Play();
	run=false;
	fire=true;
			   	
		}
		
	}
	
}
