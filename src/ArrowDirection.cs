/*
 * Turns this object smoothly toward one target at a time, moving through up to four targets as the
 * shared counter_arrow advances from 1 to 4. At each stage the previous marker in arrow_points is
 * hidden and the current one is shown.
 */
using UnityEngine;

public class ArrowDirection : MonoBehaviour {

	/// <summary>
	/// Static, so other code can advance the stage; Start resets it to 1 whenever this component
	/// starts.
	/// </summary>
	public static int counter_arrow; 
	/// <summary>
	/// Indexed by counter_arrow minus 1, together with arrow_points at the same index.
	/// </summary>
	public Transform[] target;
	public GameObject[] arrow_points; 
	/// <summary>
	/// Multiplied by deltaTime, this gives the Slerp fraction per frame. For example, 2 at 60 fps
	/// gives about 0.033, closing roughly 3% of the remaining angle each frame.
	/// </summary>
	public float rotationSpeed;
	

	void Start ()
	{
		counter_arrow = 1;
		if (arrow_points[0] != null) arrow_points[0].SetActive(true);
		if (arrow_points[1] != null) arrow_points[1].SetActive(false);
		// Only scenes with build index 5 to 12 hide the third and fourth markers at start; in
		// other scenes those markers keep their state from the scene.
		if (Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 12)
		if (arrow_points[2] != null) arrow_points[2].SetActive(false);
		if (Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 12)
		if (arrow_points[3] != null) arrow_points[3].SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (counter_arrow == 1)
		{
			if (target[0] != null)
			{
				 transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target[0].position - transform.position), rotationSpeed*Time.deltaTime);
			}
		}
		else if (counter_arrow == 2)
		{
			// These SetActive calls repeat on every frame while the stage lasts.
			arrow_points[0].SetActive(false);
			arrow_points[1].SetActive(true);
			if (target[1] != null)
			{
				 transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target[1].position - transform.position), rotationSpeed*Time.deltaTime);
			}
		}
		else if (counter_arrow == 3)
		{
			arrow_points[1].SetActive(false);
			arrow_points[2].SetActive(true);
			if (target[2] != null)
			{
				 transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target[2].position - transform.position), rotationSpeed*Time.deltaTime);
			}
		}
		else if (counter_arrow == 4)
		{
			arrow_points[2].SetActive(false);
			arrow_points[3].SetActive(true);
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target[3].position - transform.position), rotationSpeed*Time.deltaTime);
		}
	
	}
}
