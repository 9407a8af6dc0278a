/*
 * Drives a wheel-collider vehicle from on-screen buttons, keys, touches and a draggable
 * steering-wheel graphic, and draws that wheel, a health bar and a help overlay. Awake loads the
 * button prefab, then Start resets state and places the wheel rectangle. Each Update derives speed
 * from the front-left collider's rpm and turns the GUI wheel angle into a collider steer angle. It
 * then sets motor and brake torque on all four colliders, spins the wheel meshes, and either
 * follows the finger dragging the wheel or eases the wheel back to centre. OnGUI draws the wheel
 * with the SteerWheelAngle and the health tint that Update wrote.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanControlScript : MonoBehaviour {	
	public GameObject record_scene_camera;
	public GameObject main_camera;
	public GameObject waterFall;
	
	bool levelClear;
	public GUISkin skin;
	public AudioClip CarCrash, blastSFX;
	public int Crashes;
	public GameObject firePlace;
	public GameObject blastEff;
	public GameObject alarm;
	public GameObject MainCam;
	public GameObject PessengerCam;
	public GameObject PessengerOutCam;
	int mins, secs, frac;
	public float GoalTimer;
	// wheels
	public WheelCollider FL;
	public WheelCollider FR;
	public WheelCollider RL;
	public WheelCollider RR;
	// Position
	public Transform FL_Transform;
	public Transform FR_Transform;
	public Transform RL_Transform;
	public Transform RR_Transform;	
	// wheel rotation
	public float steerAngle;
	public float SteerMaxAngle = 500f;
	public Vector2 steeringWheelPivotPos = Vector2.zero;
	public float WheelBackSpeed = 200f;
	public float TopSpeed;
	public float ReverseTopSpeed;
	public float CurrentSpeed;
	public GameObject BusStop1;
	public UnityEngine.UI.Text SpeedText, Crashtxt;
	// buttons
	GUITexture AccTexture, BrakeTexture, ReverseT, DoorT, DoorCloseT, waterFallT, alarmT, waterFallActiveT, alarmActiveT;
	public Texture BusonTop, BusStopT;
	Texture2D truckHealthTex, stayAwayTex;
	/// <summary>
	/// Scales the health bar's drawn width; 1, set in Start, draws it at full length.
	/// </summary>
	float truckHealthTexWidth;
	public bool Reverse;
	bool DoorOpen, DoorClose;
	AudioClip click, back;
	
	bool zeroHealth = false;

	public int Stops = 1;
	public bool pessengerDone;
	// health
	float truckHealth;
	/// <summary>
	/// Flash level that Update swings between 0 and 1 while either fire flag is set.
	/// </summary>
	float val;
	/// <summary>
	/// Green and blue share of the health-bar tint: 0 draws it red, 1 draws it in the texture's own
	/// colours.
	/// </summary>
	float truckHealthVal;
	Color truckHealthTexColor, normalColor;
	
	public Transform CoM;
	public float SteerWheelSize;
	public Texture2D steeringWheelTexture, gamePlayHelpTex;
	private float SteerWheelAngle;
	public bool WheelTouched;
	/// <summary>
	/// fingerId of the touch that grabbed the steering wheel, -1 until one does; a mouse grab
	/// leaves it unchanged.
	/// </summary>
	private int touchId = -1;
	/// <summary>
	/// GUI coordinates, origin at the top left, used both to draw the wheel and to hit-test grabs.
	/// </summary>
	private Rect SteerWheelRect;
	/// <summary>
	/// Screen coordinates, origin at the bottom left, so it can be compared directly with touch and
	/// mouse positions.
	/// </summary>
	private Vector2 SteerWheelCenter;
	/// <summary>
	/// Unsigned angle of the finger from straight up on the previous frame; each frame's turn is
	/// the difference from it.
	/// </summary>
	private float SteerWheelTempAngle;
	private Vector2 touchPos;
	private bool LevelCompleted, GameOver;
	
	GameObject Buttons;
	bool GamePaused;
	
	public bool DisableButtons;
	
	/// <summary>
	/// Static, so every instance shares it and it keeps its value across scene loads until Start
	/// clears it.
	/// </summary>
	public static bool started;
	bool timerStart;
	bool done;
	bool closeToFire, closeToFire2;
	bool positive;
	bool truckHealthLerp;
	
	// Use this for initialization
	void Start() {
		// While this is set, the touch block in Update applies no torque.
		GamePaused = true;
		// Overrides the inspector value, so the wheel returns to centre at 400 degrees per second.
		WheelBackSpeed = 400f;
		TopSpeed = 65f;
		val = 1f;
		zeroHealth = false;
		DisableButtons = false;
		truckHealthTexWidth = 1;
		started = false;
		waterFall.particleEmitter.emit = false;
		Crashes = 0;
		levelClear = false;
		timerStart = false;
		done = false;
		closeToFire = false;
		closeToFire2 = false;
		positive = false;
		truckHealthLerp = false;
		Time.timeScale = 1f;
		truckHealth = 100f;
		truckHealthVal = 0;
		truckHealthTexColor = new Color(1.0f, 1.0f ,1.0f);
		normalColor = new Color(1.0f, 1.0f ,1.0f);

		Time.timeScale = 1f;
		
		// Buttons was created in Awake, which Unity runs before Start; Update later shows or hides
		// it by the button_false preference.
		Buttons.SetActive(true);
		DisableButtons = false;
		
		// Replaces the centre of mass Unity computes from the colliders with this local point.
		rigidbody.centerOfMass = new Vector3(0f, 0.5f, 0.0f);
		
		WheelTouched = false;
		// The rectangle is square, sized from width only. On a 1000x600 screen it is x 20, y 330,
		// side 250.
		SteerWheelRect = new Rect(Screen.width* 0.02f, Screen.height * 0.55f, Screen.width* 0.25f, Screen.width * 0.25f);
		// Flips y to screen space: for the 1000x600 example the GUI centre (145, 455) becomes
		// (145, 600 - 330 - 125 = 145).
		SteerWheelCenter = new Vector2(SteerWheelRect.x + SteerWheelRect.width * 0.5f, Screen.height - SteerWheelRect.y - SteerWheelRect.height * 0.5f);
		SteerWheelAngle = 0;
		
		// GetInt returns 0 for a missing key, so sound stays muted until the preference is set to
		// a non-zero value.
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;	
		}
		// Integer arithmetic truncates: a 1280-pixel-wide screen gives 19200 / 1000 = 19.
		skin.label.fontSize = (Screen.width * 15/1000);
	}
	
	/// <summary>
	/// Runs before Start, so the button textures exist before any Update reads them.
	/// </summary>
	void Awake()
	{
		// add buttons
		Buttons = Instantiate(Resources.Load("Buttons", typeof(GameObject))) as GameObject;
		AccTexture = Buttons.transform.FindChild("Acc").GetComponent<GUITexture>();
		ReverseT = Buttons.transform.FindChild("Reverse").GetComponent<GUITexture>();
		BrakeTexture = Buttons.transform.FindChild("Brake").GetComponent<GUITexture>();
	}
	
	// Update is called once per frame
	void Update() {
		if(truckHealthLerp)
		{
			// The target 1.2 lies past 1 so the value actually crosses 1 and stops; a lerp aimed
			// at exactly 1 would only approach it.
			truckHealthVal = Mathf.Lerp(truckHealthVal, 1.2f, .01f);
			
			if(truckHealthVal >= 1)
			{
				truckHealthLerp = false;
				truckHealthVal = 1;
			}
			
			truckHealthTexColor = new Color(1f, truckHealthVal, truckHealthVal);
		}
		
		if((closeToFire || closeToFire2))
		{
			if(positive)
			{
				// Overshooting targets let val hit its bounds. From 1 toward -0.2: 1 + (-1.2 ×
				// 0.1) = 0.88, then 0.772, and so on until it drops below 0 and turns around.
				val = Mathf.Lerp(val, 1.2f, 0.099999994f);
				
				if(val >= 1)
				{
					val = 1;
					positive = false;
				}
			}
			else
			{
				val = Mathf.Lerp(val, -0.2f, 0.099999994f);
				
				if(val <= 0)
				{
					val = 0;
					positive = true;
					
					// Once the fire is left, closeToFire2 keeps the flash going only until the
					// current cycle reaches 0.
					if(!closeToFire)
						closeToFire2 = false;
				}
			}
		}
		
		
		
		// Checked every frame: 1 hides the button prefab and 0 shows it; other values leave it as
		// it is.
		if(PlayerPrefs.GetInt("button_false") == 1)
		{
			if(Buttons.activeInHierarchy)
				Buttons.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("button_false") == 0)
		{
			if(!Buttons.activeInHierarchy)
				Buttons.SetActive(true);
		}
		// The help overlay in OnGUI stays up from the moment started is set until the first key
		// press.
		if(!timerStart)
		{
			if(started)
			{
				if(Input.anyKeyDown)
					timerStart = true;
			}
		}
		
		if(CurrentSpeed < 0)
		{
			CurrentSpeed = -(CurrentSpeed);
		}
		
		// Uses the speed from the previous frame, since CurrentSpeed is recomputed below. Speed 20
		// gives pitch 2, and 40 or more is capped at 3.
		audio.pitch = 1 + (CurrentSpeed/20);
		if(audio.pitch > 3)
		{
			audio.pitch = 3;
		}
		// Example: radius 0.5 and 300 rpm give 6 × 0.5 × 300 × 60 / 1000 = 54, then rounded.
		CurrentSpeed = 6 * FL.radius * FL.rpm * 60 / 1000;
		CurrentSpeed = Mathf.Round(CurrentSpeed);
		
		
		// The GUI wheel's ±500 degree range at the default SteerMaxAngle maps to ±25 degrees of
		// collider steer.
		steerAngle = SteerWheelAngle/20;
		
		// In the editor the A and D keys replace the touch-wheel steer with a fixed ±10 degrees
		// while held.
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			if(Input.GetKey(KeyCode.A))
			{
				steerAngle = -10;
			}
			
			if(Input.GetKey(KeyCode.D))
			{
				steerAngle = 10;
			}
		}
		
		// With no finger on the screen the vehicle coasts: zero motor torque and brake 20, unless
		// the mouse and key branches below set otherwise.
		if(Input.touchCount == 0)
		{
			FL.motorTorque =0 ;
			FR.motorTorque =0 ;
			RL.motorTorque =0 ;
			RR.motorTorque =0 ;
			
			
			FL.brakeTorque = 20;
			FR.brakeTorque = 20;
			RL.brakeTorque = 20;
			RR.brakeTorque = 20;
		}
		// reverse
		if ((Input.GetMouseButton (0) && ReverseT.HitTest(Input.mousePosition) && !DisableButtons) || Input.GetKey (KeyCode.Q))
		{
			Reverse = !Reverse;
			if(CurrentSpeed > ReverseTopSpeed)
			{
				FL.motorTorque = -500 * Time.fixedDeltaTime;
				FR.motorTorque = -500 * Time.fixedDeltaTime;
				RL.motorTorque = -500 * Time.fixedDeltaTime;
				RR.motorTorque = -500 * Time.fixedDeltaTime;
				
				
				
				FL.brakeTorque = 0;
				FR.brakeTorque = 0;
				RL.brakeTorque = 0;
				RR.brakeTorque = 0;
			}
			else
			{
				FL.motorTorque =0 ;
				FR.motorTorque =0 ;
				RL.motorTorque =0 ;
				RR.motorTorque =0 ;
				
			}
			if(CurrentSpeed > 0)
			{
				FL.brakeTorque = 100;
				FR.brakeTorque = 100;
				RL.brakeTorque = 100;
				RR.brakeTorque = 100;
			}
			
		}
		else if (Input.GetMouseButtonUp(0) && ReverseT.HitTest(Input.mousePosition))
		{
			FL.motorTorque =0 ;
			FR.motorTorque =0 ;
			RL.motorTorque =0 ;
			RR.motorTorque =0 ;
			
			FL.brakeTorque = 10;
			FR.brakeTorque = 10;
			RL.brakeTorque = 10;
			RR.brakeTorque = 10;
		}
		
		
		// forward
		if ((Input.GetMouseButton (0) && AccTexture.HitTest(Input.mousePosition) && !DisableButtons) || Input.GetKey (KeyCode.W))
		{
			
			if(CurrentSpeed <= TopSpeed)
			{
				FL.motorTorque = 500 * Time.fixedDeltaTime;
				FR.motorTorque = 500 * Time.fixedDeltaTime;
				RL.motorTorque = 500 * Time.fixedDeltaTime;
				RR.motorTorque = 500 * Time.fixedDeltaTime;
				
				
				FL.brakeTorque = 0;
				FR.brakeTorque = 0;
				RL.brakeTorque = 0;
				RR.brakeTorque = 0;
			}
			else
			{
				FL.motorTorque =0 ;
				FR.motorTorque =0 ;
				RL.motorTorque =0 ;
				RR.motorTorque =0 ;
				
			}
			if(CurrentSpeed < 0)
			{
				FL.brakeTorque = 10;
				FR.brakeTorque = 10;
				RL.brakeTorque = 10;
				RR.brakeTorque = 10;
			}
			
		}
		else if (Input.GetMouseButtonUp(0) && AccTexture.HitTest(Input.mousePosition)) 
		{
			FL.motorTorque =0 ;
			FR.motorTorque =0 ;
			RL.motorTorque =0 ;
			RR.motorTorque =0 ;
			
			FL.brakeTorque = 100;
			FR.brakeTorque = 100;
			RL.brakeTorque = 100;
			RR.brakeTorque = 100;
		}
		
		//break
		if ((Input.GetMouseButton (0) && BrakeTexture.HitTest(Input.mousePosition)) || Input.GetKey (KeyCode.S))
		{
			
			
			FL.brakeTorque = 100;
			FR.brakeTorque = 100;
			RL.brakeTorque = 100;
			RR.brakeTorque = 100;
		}
		else if (Input.GetMouseButtonUp(0) && BrakeTexture.HitTest(Input.mousePosition) || Input.GetKey (KeyCode.S))
		{

			
			FL.brakeTorque = 0;
			FR.brakeTorque = 0;
			RL.brakeTorque = 0;
			RR.brakeTorque = 0;
		}
		
		
		
		// steer
		FL.steerAngle = steerAngle;
		FR.steerAngle = steerAngle;
		
		//Spin WHeels
		FR_Transform.Rotate(0, 0, (((FR.rpm / 60) * 360) * Time.deltaTime));
		FL_Transform.Rotate(0, 0, (((FL.rpm / 60) * 360) * Time.deltaTime));
		// The rear meshes spin on their local x axis and the front meshes on z.
		RL_Transform.Rotate(((RL.rpm / 60) * 360) * Time.deltaTime, 0, 0);
		RR_Transform.Rotate(((RR.rpm / 60) * 360) * Time.deltaTime, 0, 0);
		
		// turn wheels mixing
		FR_Transform.localEulerAngles = new Vector3(0, steerAngle, FR_Transform.localEulerAngles.z);
		FL_Transform.localEulerAngles = new Vector3(0, steerAngle, FL_Transform.localEulerAngles.z);
		
		// Touches drive only while no end-of-play or pause flag is set. Only a finger held still
		// (Stationary) applies torque; a moving finger leaves the last values in place.
		if(!zeroHealth && !GameOver && !LevelCompleted && !GamePaused)
		{
			foreach (Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Stationary)
				{
					if(ReverseT.HitTest(touch.position) && !DisableButtons)
					{
						if(CurrentSpeed > ReverseTopSpeed)
						{
							// Touch torque scales by the frame time, so it changes with frame
							// rate, unlike the mouse and key path.
							FL.motorTorque = -500 * Time.deltaTime;
							FR.motorTorque = -500 * Time.deltaTime;
							RL.motorTorque = -500 * Time.deltaTime;
							RR.motorTorque = -500 * Time.deltaTime;
							
							
							FL.brakeTorque = 0;
							FR.brakeTorque = 0;
							RL.brakeTorque = 0;
							RR.brakeTorque = 0;
						}
						else
						{
							FL.motorTorque =0 ;
							FR.motorTorque =0 ;
							RL.motorTorque =0 ;
							RR.motorTorque =0 ;
							
						}
						if(CurrentSpeed > 0)
						{
							FL.brakeTorque = 100;
							FR.brakeTorque = 100;
							RL.brakeTorque = 100;
							RR.brakeTorque = 100;
						}
					}
				}
				else if(touch.phase == TouchPhase.Ended)
				{
					if(ReverseT.HitTest(touch.position))
					{
						
						FL.motorTorque =0 ;
						FR.motorTorque =0 ;
						RL.motorTorque =0 ;
						RR.motorTorque =0 ;
						
						FL.brakeTorque = 10;
						FR.brakeTorque = 10;
						RL.brakeTorque = 10;
						RR.brakeTorque = 10;
					}
				}
				
				if(touch.phase == TouchPhase.Stationary)
				{
					if(AccTexture.HitTest(touch.position) && !DisableButtons)
					{
						if(CurrentSpeed <= TopSpeed)
						{
							FL.motorTorque = 500 * Time.deltaTime;
							FR.motorTorque = 500 * Time.deltaTime;
							RL.motorTorque = 500 * Time.deltaTime;
							RR.motorTorque = 500 * Time.deltaTime;
							
							
							FL.brakeTorque = 0;
							FR.brakeTorque = 0;
							RL.brakeTorque = 0;
							RR.brakeTorque = 0;
						}
						else
						{
							FL.motorTorque =0 ;
							FR.motorTorque =0 ;
							RL.motorTorque =0 ;
							RR.motorTorque =0 ;
							
						}
						if(CurrentSpeed < 0)
						{
							FL.brakeTorque = 100;
							FR.brakeTorque = 100;
							RL.brakeTorque = 100;
							RR.brakeTorque = 100;
						}
					}
				}
				else if(touch.phase == TouchPhase.Ended)
				{
					if(AccTexture.HitTest(touch.position))
					{
						
						FL.motorTorque =0 ;
						FR.motorTorque =0 ;
						RL.motorTorque =0 ;
						RR.motorTorque =0 ;
						
						FL.brakeTorque = 10;
						FR.brakeTorque = 10;
						RL.brakeTorque = 10;
						RR.brakeTorque = 10;
					}
				}
				
				
				// A held touch on brake applies 20, lighter than the 100 from mouse or key.
				if(touch.phase == TouchPhase.Stationary)
				{
					if(BrakeTexture.HitTest(touch.position))
					{
						FL.brakeTorque = 20;
						FR.brakeTorque = 20;
						RL.brakeTorque = 20;
						RR.brakeTorque = 20;
					}
				}
				else if (touch.phase == TouchPhase.Ended)
				{
					if(BrakeTexture.HitTest(touch.position))
					{
						FL.brakeTorque = 0;
						FR.brakeTorque = 0;
						RL.brakeTorque = 0;
						RR.brakeTorque = 0;
						
					}
					
				}
				
				// Holding either water texture starts emission and swaps to the active texture;
				// lifting a finger from the active texture stops emission and sound.
				if(touch.phase == TouchPhase.Stationary)
				{
					if(waterFallT.HitTest(touch.position) || waterFallActiveT.HitTest(touch.position))
					{
						if(!waterFall.particleEmitter.emit)
						{
							waterFall.particleEmitter.emit = true;
							waterFallT.gameObject.SetActive(false);
							waterFallActiveT.gameObject.SetActive(true);
						}
						
						if(!waterFall.audio.isPlaying)
						{
							waterFall.audio.Play();
						}
					}
				}
				else
				{
					if(waterFall.particleEmitter.emit)
					{
						if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
						{
							if(waterFallActiveT.HitTest(touch.position))
							{
								waterFall.particleEmitter.emit = false;
								waterFallT.gameObject.SetActive(true);
								waterFallActiveT.gameObject.SetActive(false);
								
								waterFall.audio.Stop();
							}	
						}
					}
				}
				
			}
		}
		
		//** STEER WHEEL
		
		if (WheelTouched)
		{
			// Follows only the finger that grabbed the wheel and releases the grab when it lifts
			// or is cancelled.
			foreach(Touch touch in Input.touches)
			{
				if(touch.fingerId == touchId)
				{
					touchPos = touch.position;
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
						WheelTouched = false;
				}
			}
			// to handle mouse
			if (Input.GetMouseButton(0))
			{
				// The mouse y is flipped to GUI space for the test, so the mouse steers only while
				// it stays over the wheel.
				if (SteerWheelRect.Contains(new Vector3(Input.mousePosition.x, Screen.height-Input.mousePosition.y,0)))
					touchPos = Input.mousePosition;
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				WheelTouched = false;
			}
			// Vector2.Angle is unsigned, 0 to 180 from up, so the side of the centre decides the
			// sign. Moving from 30 to 50 degrees on the right adds 20.
			float rotation = Vector2.Angle(Vector2.up, (touchPos - SteerWheelCenter));
			
			//only if user moved his finger a bit. we dont want jitter
			if (Vector2.Distance(touchPos, SteerWheelCenter) > 20)
			{
				// Within 20 pixels of the centre the angle is left alone, but the reference angle
				// is still updated below, so no jump occurs on leaving that zone.
				if (touchPos.x > SteerWheelCenter.x)
				{
					SteerWheelAngle += rotation - SteerWheelTempAngle;
				}
				else
				{
					SteerWheelAngle -= rotation - SteerWheelTempAngle;
				}
			}
			// Clamped to ±SteerMaxAngle, so the graphic can turn more than a full revolution
			// either way.
			if (SteerWheelAngle > SteerMaxAngle)
				SteerWheelAngle = SteerMaxAngle;
			else if (SteerWheelAngle < -SteerMaxAngle)
				SteerWheelAngle = -SteerMaxAngle;
			
			// Stored so the next frame measures only the movement since this one.
			SteerWheelTempAngle = rotation;
		}
		else
		{
			foreach(Touch touch in Input.touches)
			{
				// A grab starts only with a touch that begins inside the rectangle, tested in GUI
				// coordinates.
				if(touch.phase == TouchPhase.Began)
				{
					if(SteerWheelRect.Contains(new Vector2(touch.position.x, Screen.height-touch.position.y)))
					{
						WheelTouched = true;
						SteerWheelTempAngle = Vector2.Angle(Vector2.up, (touch.position - SteerWheelCenter));
						touchId = touch.fingerId;
					}
				}
			}
			if(Input.GetMouseButtonDown(0))
			{
				if (SteerWheelRect.Contains(new Vector3(Input.mousePosition.x, Screen.height-Input.mousePosition.y, 0)))
				{
					WheelTouched = true;
					Vector2 mousePosition = Input.mousePosition;
					SteerWheelTempAngle = Vector2.Angle(Vector2.up, (mousePosition - SteerWheelCenter));
				}
			}
			
			//return to normal angle (smoothly)
			if (!Mathf.Approximately(0, SteerWheelAngle))
			{
				// At 400 degrees per second and 60 fps the step is about 6.7. An angle smaller
				// than the step snaps to 0, and the return ends Update.
				float deltaAngle = WheelBackSpeed * Time.deltaTime;
				if (Mathf.Abs(deltaAngle) > Mathf.Abs(SteerWheelAngle))
				{
					SteerWheelAngle = 0;
					return;
				}
				else if (SteerWheelAngle > 0)
					SteerWheelAngle -= deltaAngle;
				else
					SteerWheelAngle += deltaAngle;
			}
			
		}
		
	}
	
	/// <summary>
	/// Setting this stops touch driving and hides the health bar in OnGUI.
	/// </summary>
	void CallGameOver()
	{
		GameOver = true;
	}														
	
	
	void OnTriggerEnter(Collider box)
	{
		
	}
	
	void OnGUI()
	{
		if(started && !GamePaused && !GameOver && !LevelCompleted)
		{
			GUI.color = truckHealthTexColor;
			// The negative width draws the bar leftward from 33.65% of the screen width.
			GUI.DrawTexture(new Rect((Screen.width * 0.3365f), (Screen.height * 0.0675f), -Screen.width * 0.2425f * truckHealthTexWidth, Screen.height * 0.02f), truckHealthTex);
			GUI.color = normalColor;
		}
		
		// Full-screen help is shown after started is set and before the first key press.
		if(started && !timerStart)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), gamePlayHelpTex);			
		}
		
		GUI.skin = skin;
		
		if(PlayerPrefs.GetInt("button_false") == 0)
		{
			// The rotation is undone afterwards so later GUI drawing is not rotated.
			Matrix4x4 matrixBackup = GUI.matrix;
			GUIUtility.RotateAroundPivot (SteerWheelAngle, SteerWheelRect.center + steeringWheelPivotPos);
			GUI.DrawTexture(SteerWheelRect,steeringWheelTexture);
			
			GUI.matrix = matrixBackup;
		}
	}
}
