using UnityEngine;

public class playnurs1anim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Started once here; Update never touches the animation again.
		animation.Play("nurse_1_anim");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
