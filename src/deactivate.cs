/*
 * Hides the assigned camera object once, when the component starts.
 */
using UnityEngine;

public class deactivate : MonoBehaviour {
public GameObject camera;
	void Start () {
		camera.SetActive (false);
	}
	void Update () {
	
	}
}
