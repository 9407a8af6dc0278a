/*
 * Runs a touch-only on-screen steering wheel. A touch that begins inside the wheel rectangle grabs
 * it, moving that finger around the centre turns wheelAngle within ±MaxRotAngle, and releasing
 * lets it spring back to zero. Update writes wheelAngle and OnGUI draws the wheel and a pivot
 * marker rotated by it.
 */
using UnityEngine;

public class CarControl : MonoBehaviour 
{
        public  bool WheelTouched;
        /// <summary>
        /// Rotation of the drawn wheel in degrees, clamped to ±MaxRotAngle while held.
        /// </summary>
        public  float wheelAngle = 0;
        public  float SteeringAngle ;
        public float MaxRotAngle = 500;
        /// <summary>
        /// Unsigned finger angle from the previous frame; each frame adds or subtracts only the
        /// change from it.
        /// </summary>
        public float wheelTempAngle = 0;
        public float WheelBackSpeed = 200;
        public float wheelSize = 250;
        public Vector2 DeltaPivot = Vector2.zero;
        public Vector2 WheelCenter = new Vector2(0, 0); 
        private Vector2 FTouchPostion;
        private int touchId = -1;
        public  Texture PivotT;
        public  Texture SteeringWheel;
        private Rect  WheelPos;
	void Start ()
	{
		// Example on a 1000x600 screen with wheelSize 250: the rectangle is x 50, y 390, so its
		// centre is (175, 515) and touchCenter is (175, 85).
		WheelPos = new Rect(Screen.width * 0.05f, Screen.height * 0.65f, wheelSize, wheelSize);
		// The midpoint of the rectangle's top edge, (175, 390) in the example, where OnGUI draws
		// the pivot marker.
		WheelCenter = new Vector2(WheelPos.x + WheelPos.width * 0.5F ,WheelPos.y );
	}
	
	void Update()
	{
		  WheelCenter = new Vector2(WheelPos.x + WheelPos.width * 0.5F ,WheelPos.y );
		  // Touch positions are in screen coordinates (origin at the bottom left), so the finger's
		  // angle is taken about the wheel's centre flipped to them; WheelCenter is the pivot's GUI
		  // position.
		  Vector2 touchCenter = new Vector2(WheelPos.center.x, Screen.height - WheelPos.center.y);
		if (WheelTouched)
                {
                    // Tracks only the finger recorded at grab time and releases when it lifts or
                    // is cancelled.
                    foreach(Touch touch in Input.touches)
                    {
                        if(touch.fingerId == touchId)
                        {
                            FTouchPostion = touch.position;
                            if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                                  WheelTouched = false;
                        }
                    }
                float rotation = Vector2.Angle(Vector2.up, (FTouchPostion - touchCenter));
                
                //only if user moved his finger a bit. we dont want jitter
                if (Vector2.Distance(FTouchPostion, touchCenter) > 20)
                {
	                    // As in CanControlScript, a finger to the right of the centre turns the
	                    // wheel clockwise, which is a positive GUI rotation.
	                    if (FTouchPostion.x > touchCenter.x)
	                    {
		                        wheelAngle += rotation - wheelTempAngle;
	                    }
	                    else
	                    {
		                        wheelAngle -= rotation - wheelTempAngle;
	                    }
                }
                // Both limits are checked independently; MaxRotAngle 500 allows more than one full
                // turn.
                if(wheelAngle > MaxRotAngle)
                    wheelAngle = MaxRotAngle;
                if (wheelAngle < -MaxRotAngle)
                    wheelAngle = -MaxRotAngle;

                // Kept even inside the 20-pixel dead zone, so leaving it causes no jump.
                wheelTempAngle = rotation;
                }
	            else
	            {
		                foreach(Touch touch in Input.touches)
		                {
			                    // Any touch beginning inside the rectangle grabs the wheel; its y
			                    // is flipped to GUI space for the test.
			                    if(touch.phase == TouchPhase.Began)
			                    {
				                        if(WheelPos.Contains(new Vector2(touch.position.x, Screen.height-touch.position.y)))
				                        {
					                            WheelTouched = true;
					                            wheelTempAngle = Vector2.Angle(Vector2.up, (touch.position - touchCenter));
					                            touchId = touch.fingerId;
				                        }
			                    }
		                }
                    	            //return to normal angle (smoothly)
		            if (!Mathf.Approximately(0, wheelAngle))
		            {
		                // At 200 degrees per second and a 0.02 s frame the step is 4, so an angle
		                // of 3 snaps straight to 0.
		                float deltaAngle = WheelBackSpeed * Time.deltaTime;
		                if (Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
		                {
		                    wheelAngle = 0;
		                    return;
		                }
		                else if (wheelAngle > 0)
		                    wheelAngle -= deltaAngle;
		                else
		                    wheelAngle += deltaAngle;
		            }

	            }
	}
	void OnGUI ()
	{
		          
		            // The pivot marker is drawn before the matrix is restored, so it turns with
		            // the wheel.
		            Matrix4x4 matrixBackup = GUI.matrix;
		            GUIUtility.RotateAroundPivot (wheelAngle, WheelPos.center + DeltaPivot);
		            GUI.DrawTexture(WheelPos,SteeringWheel);
		            GUI.DrawTexture(new Rect(WheelCenter.x,WheelCenter.y,Screen.width*0.07f,Screen.height* 0.1f),PivotT);
		            GUI.matrix = matrixBackup;

	}

}
