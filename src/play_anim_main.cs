using UnityEngine;

public class play_anim_main : MonoBehaviour {
	
	
	// Use this for initialization
	bool playonce=true;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(movescript.run==true){
			gameObject.animation.Play("talking_main");
		}
		else if(movescript.fire==true && playonce==true) {
			
			Invoke ("death",1.0f);
			playonce=false;
		}

		
	}
	void death(){
		gameObject.animation.Play ("death_main");
	}
}
