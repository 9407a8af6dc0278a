using UnityEngine;

public class playnurs2anim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Started once here; Update never touches the animation again.
		animation.Play("rightside");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
