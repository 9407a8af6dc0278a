/*
 * Empty component: its Start and Update methods do nothing.
 */
using UnityEngine;

public class hospital_cam : MonoBehaviour {
	void Start () {
	
	}
	void Update () {
	
	}
}
