/*
 * Flashes three lights as a siren by swapping between two sets of materials, flare colours and
 * brightness. Start caches the renderers and lens flares and schedules color_change every 0.4 s.
 * That timer flips change_bool, and Update applies the matching set each frame, so the pattern
 * swaps about every 0.4 seconds.
 */
using UnityEngine;

public class siren : MonoBehaviour {


	/// <summary>
	/// Needs at least two entries; indices 0 and 1 are swapped between the lights.
	/// </summary>
	public Material[] materials;
	public GameObject sun;
	public GameObject red1;
	public GameObject red2;


	private Renderer rend;
	private Renderer rend1;
	private Renderer rend2;
	private LensFlare flare;
	private LensFlare flare1;
	private LensFlare flare2;
	private bool change_bool;
	private int i;

	void Start()
	{
		//Within the Start function we initialize the renderer
		//and get a component so we can change some stuff later
		rend = sun.GetComponent<Renderer>();
		rend1 = red1.GetComponent<Renderer>();
		rend2 = red2.GetComponent<Renderer>();
		i=0;
		change_bool = false;
		InvokeRepeating("color_change", 0.4f, 0.4f);

		if(sun != null){
		  flare = sun.GetComponent<LensFlare>();
		}
		flare1 = red1.GetComponent<LensFlare>();
		
		flare2 = red2.GetComponent<LensFlare>();
	}

	void Update()
	{
	  if(change_bool == true){
		rend.sharedMaterial = materials[0];
		rend1.sharedMaterial = materials[1];
		rend2.sharedMaterial = materials[0];
		flare.brightness = 0.5f;
		flare1.brightness = 1.0f;
		flare2.brightness = 0.5f;
		flare.color = Color.red;
		flare1.color = Color.blue;
		flare2.color = Color.red;

	  }
	  if(change_bool == false){
		flare.color = Color.blue;
		flare1.color = Color.red;
		flare2.color = Color.blue;
		flare.brightness = 1.0f;
		flare1.brightness = 0.5f;
		flare2.brightness = 1.0f;
		rend.sharedMaterial = materials[1];
		rend1.sharedMaterial = materials[0];
		rend2.sharedMaterial = materials[1];
	  }

	}

	void color_change(){
	  i++;
	  // i = 1 gives true and i = 2 gives false, so each call flips the state.
	  if(i%2==0){
		change_bool = false;
	  }else{
	    change_bool = true;
	  }
	 
}
}
