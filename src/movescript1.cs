using UnityEngine;

public class movescript1 : MonoBehaviour {
	
	public Transform point1;
	public static bool run;
	public static bool fire;
	public GameObject Car;
	// Use this for initialization
	void Start () {
		// The car stays hidden until this object hits something tagged "enemy".
		Car.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Runs every frame: 1.5x animation speed while moving forward at 5 units per second with
		// no stop.
		gameObject.animation ["run"].speed = 1.5f;
				gameObject.animation.Play("run");
		gameObject.transform.Translate(Vector3.forward*5*Time.deltaTime);

			
	}
	//for getting collisions with the point
	void OnCollisionEnter(Collision col) {
		if (col.gameObject.tag == "enemy")
		{
			Car.SetActive (true);
		}
		
	}
	
}
