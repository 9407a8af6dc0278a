using UnityEngine;

public class playanim : MonoBehaviour {
	bool playonce = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only checked when run is false, so run overrides fire.
		if(movescript.run){
			gameObject.animation.Play("talking");

		}else if(movescript.fire && playonce){
			// playonce keeps death from restarting on later frames while fire stays set.
			gameObject.animation.Play("death");
			playonce = false;
		}


	}
}
