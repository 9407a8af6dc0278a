using UnityEngine;

public class cam_rotat : MonoBehaviour {
	public Transform point1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Yaw of 2 degrees per second combined with a sideways drift of 1 unit per second makes
		// the camera circle its target.
		gameObject.transform.Rotate(0,Time.smoothDeltaTime*2.0f,0);
		gameObject.transform.Translate(Time.smoothDeltaTime*1.0f,0f,0f);
		transform.LookAt(point1.position + new Vector3(0f,4f,0f));
	}
}
