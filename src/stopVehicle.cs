using UnityEngine;

/// <summary>
/// Goes on a traffic vehicle's sensor. It halts the root vehicle while another traffic collider is
/// inside and resumes it 1 s after that collider leaves, unless another enters before then.
/// </summary>
public class stopVehicle : MonoBehaviour {
	
	


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	public  void OnTriggerEnter(Collider other){
	

		
		
		if(other.collider.tag == "traffic"){
			
			CancelInvoke("enable_it");
			gameObject.transform.root.rigidbody.constraints = RigidbodyConstraints.None;
			transform.root.gameObject.GetComponent<TrafficSpline>().stopDueToObsticle = true;

		}
		
		
		
		
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.collider.tag == "traffic"){

			
			Invoke("enable_it", 1f);
			gameObject.transform.root.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
	}
	
	void enable_it()
	{
			
				transform.root.gameObject.GetComponent<TrafficSpline>().stopDueToObsticle = false;
	}

}
