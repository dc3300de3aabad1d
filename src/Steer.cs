/*
 * Draws an on-screen steering wheel and turns touch drags into a steering value for the
 * MobileCarController on the same object. Start sizes and places the wheel and the gear button
 * from the screen size. SteerTouch follows the finger holding the wheel or lets the wheel spring
 * back. Update passes the angle on and handles the gear and pause buttons, and OnGUI draws the
 * rotated wheel.
 */
using UnityEngine;

public class Steer : MonoBehaviour
{
	
	public float maximumAngle=500.0f;
	public float wheelSize=256.0f;
	[HideInInspector]
	public Texture2D wheelTexture;
	public Vector2 deltaPivot = Vector2.zero;
	public float wheelFreeSpeed = 500.0f;
	private int touchId = -1;
	/// <summary>
	/// Degrees, kept within plus or minus maximumAngle; a clockwise drag makes it negative.
	/// </summary>
	private float wheelAngle;
	public bool wheelBeingHeld;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private float wheelTempAngle;
	MobileCarController cont;
	private float duration = 0.9f;
	GUITexture yonDegistir, durdur;
	GameObject durdurMenu;
	public int soldan;
	
	void Start ()
	{
		wheelBeingHeld = false;
		wheelTexture=Resources.Load("Texture/wheel") as Texture2D;
		Sizes s = Resize(wheelTexture.width, wheelTexture.height, 2.7m);
			
		// GUI coordinates with the origin at top-left, 20 px from the left and bottom edges. On a
		// 1920x1080 screen with a square texture, Resize gives 400x400, so the rect starts at
		// 20,660.
		wheelPosition = new Rect(s.width-(s.width-20),Screen.height-s.height-20, s.width, s.height);
		// Converted to touch coordinates with the origin at bottom-left, because touches are
		// compared against it: 220,220 in that example.
		wheelCenter = new Vector2(wheelPosition.x+wheelPosition.width*0.5f, Screen.height-wheelPosition.y-wheelPosition.height*0.5f);
		wheelAngle = 0.0f;
		// Right of the wheel plus 120 px, which is 540 in the example, used as the tachometer's x.
		soldan=s.width+120+(s.width-(s.width-20));
		transform.Find("DashBoard").GetComponent<DashBoard>().tachoMeterPosition.x=soldan;

		GUITexture gasButton = GameObject.Find ("Controllers/Gas").GetComponent<GUITexture>();

		Sizes s1 = Resize(20m, 42m, 4.5m);
		yonDegistir = GameObject.Find("Controllers/ChangeDirection").GetComponent<GUITexture>();
		yonDegistir.pixelInset= new Rect(Screen.width-s1.width-20,gasButton.pixelInset.height+30,s1.width,s1.height);
		durdur = GameObject.Find("Controllers/Pause").GetComponent<GUITexture>();
		// The pause menu starts hidden, so it is found through its active parent.
		durdurMenu = GameObject.Find("UIMenus").transform.Find("PauseMenu").gameObject;

		cont=this.GetComponent<MobileCarController>();
	}
	
	/// <summary>
	/// Fits the texture's aspect inside a box of screen size divided by ratio. At 1920x1080 and 4.5
	/// the box is 426x240, and a 20x42 texture comes out 114x240.
	/// </summary>
	Sizes Resize(decimal textureWidth, decimal textureHeight, decimal ratio)
	{
		decimal height = Screen.height/ ratio;
		decimal width = Screen.width / ratio;
		decimal screenratio = width / height;

		decimal textureratio = textureWidth / textureHeight;
		decimal newheight;
		decimal newwidth ;
		if (textureratio <= screenratio) {
			//Screen Ratio is bigger
			newheight = height;
			newwidth = height * textureratio;
		} else {
			//Texture Ratio is bigger
			newwidth = width;
			newheight = newwidth / textureratio;
		}
		
		
		return new Sizes() { width = (int)newwidth, height = (int)newheight };
	}
	
	class Sizes{
		public int width;
		public int height;
	}
	public float GetAngle()
	{
		return wheelAngle;
	}

	void Update ()
	{
		if(Application.platform==RuntimePlatform.Android||Application.platform==RuntimePlatform.IPhonePlayer)
		{
			SteerTouch();
		}
		// Maps the angle to -1..1 with the sign flipped: 250 of 500 gives -0.5.
		cont.SSteer = wheelAngle / maximumAngle * -1;

		int tCount= Input.touchCount;
		for (int i = 0; i < tCount; i++) {
			Touch t =Input.GetTouch(i);
			if (t.phase == TouchPhase.Began) {
				if (yonDegistir.HitTest(t.position)) {
					cont.reverseDirection=!cont.reverseDirection;
					if(cont.reverseDirection)
					{
						yonDegistir.texture = Resources.Load("Texture/gearReverse") as Texture2D;
					}else{
						yonDegistir.texture = Resources.Load("Texture/gearForward") as Texture2D;
					}
				}
				if(durdur.HitTest(t.position))
				{
					Camera camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
					camera.cullingMask &= ~(1 << LayerMask.NameToLayer("Ignore Camera"));
					durdurMenu.SetActive(true);
					GameObject.Find("UIMenus/Camera").GetComponent<TweenRotation>().enabled = true;
					Time.timeScale=0;
				}
			}
		}
	}
	
	void SteerTouch()
	{
		if(wheelBeingHeld)
		{
			Vector2 positionTouch = new Vector2();
			foreach(Touch t in Input.touches)
			{
				if(t.fingerId == touchId)
				{
					positionTouch= t.position;
					if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
					{
						wheelBeingHeld = false;	
					}
				}
			}
			
			// Vector2.Angle is unsigned, 0 to 180 from straight up, so the side of the center
			// decides whether the change since last frame is added or subtracted. Drags within 20
			// px of the center are ignored.
			float tempTouch = Vector2.Angle(Vector2.up, positionTouch - wheelCenter);
			if(Vector2.Distance(positionTouch,wheelCenter)>20)
			{
				if(positionTouch.x > wheelCenter.x)
				{
					wheelAngle -= tempTouch - wheelTempAngle;
				}
				else
				{
					wheelAngle += tempTouch - wheelTempAngle;
				}
			}	
			
			if(wheelAngle > maximumAngle)
			{
				wheelAngle = maximumAngle;	
				
			}
			else if(wheelAngle < -maximumAngle)
			{
				wheelAngle = -maximumAngle;	
			}	
			wheelTempAngle = tempTouch;
		}
		else
		{
			
			foreach(Touch t in Input.touches)
			{
				if(t.phase == TouchPhase.Began)
				{
					
					if(wheelPosition.Contains(new Vector2(t.position.x, Screen.height-t.position.y)))
					{
						wheelBeingHeld = true;
						wheelTempAngle = Vector2.Angle(Vector2.up, t.position - wheelCenter);
						touchId = t.fingerId;
					}
				}
			}
			
			if(!Mathf.Approximately(0,wheelAngle))
			{
				// Once released, the wheel returns toward zero at wheelFreeSpeed degrees per
				// second and snaps to zero instead of passing it: at 500 and 0.02 s per frame the
				// step is 10, so 6 becomes 0.
				float deltaFree = wheelFreeSpeed * Time.deltaTime;
				
				if(Mathf.Abs(deltaFree) > Mathf.Abs(wheelAngle))
				{
					wheelAngle = 0;
					
				}
				else
				{
					if(wheelAngle > 0)
					{
						wheelAngle -= deltaFree;	
					}
					else
					{
						wheelAngle += deltaFree;
					}
				}
			}	
			
		}
	}
	
	void OnGUI()
	{
		// Time.deltaTime is zero while timeScale is 0, so the wheel is not drawn during pause.
		if(Time.deltaTime != 0)
		{
			GUI.depth = -1000000;
			
			Matrix4x4 matrixBackup = GUI.matrix;
			
			GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
			
			GUI.DrawTexture(wheelPosition, wheelTexture);
			
			GUI.matrix = matrixBackup;
		}
		
	}
}
