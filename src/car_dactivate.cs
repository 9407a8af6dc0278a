/*
 * Hides the assigned Car object once, when the component starts.
 */
using UnityEngine;

public class car_dactivate : MonoBehaviour {
public GameObject Car;
	void Start () {
		Car.SetActive (false);
	}
	void Update () {
	
	}
}
