/*
 * On any collision, swaps the normal model for its ragdoll and switches from cam1 to cam2.
 */
using UnityEngine;

public class istrigger : MonoBehaviour {
	public GameObject ragdol;
	public GameObject normal;
	public GameObject cam1;
	public GameObject cam2;
	void Start () {
		Time.timeScale = 1.0f;
		cam1.SetActive (true);
		cam2.SetActive (false);
	}
	
	void Update () {
		
	}
	void OnCollisionEnter (Collision col) {
		ragdol.SetActive(true);
		normal.SetActive(false);
		cam1.SetActive (false);
		cam2.SetActive(true);
	}
}
