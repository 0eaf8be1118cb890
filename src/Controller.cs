/*
 * Drives the player crocodile. Each frame, Update reads keyboard, axis and touch input, moves and
 * turns the transform, chooses walk, swim, bite, hit or death animations with matching audio, and
 * fades the floating score text. Collision callbacks switch between water and ground states, push
 * and score loose objects, and take health from bullets. Start sizes the HUD against a 1280 by 800
 * reference layout, resets health and score, and after a short delay pauses the game behind a task
 * panel that InputControll closes on click. Health and Attacking are static, so other scripts
 * share them and they outlive the scene.
 */
using UnityEngine;

public class Controller : MonoBehaviour  {
	
	public float MoveSpeed;
	public float RotateSpeed;
	private CharacterController Player;
	/// <summary>
	/// Forward velocity for this frame, rebuilt in Update from the Vertical axis times MoveSpeed;
	/// collisions also use it as the direction to push objects.
	/// </summary>
	private Vector3 MoveDir;
	/// <summary>
	/// Rebuilt every frame as forward times 2 times MoveSpeed; Jump adds 25 to its y and ResetJump
	/// zeroes it.
	/// </summary>
	private Vector3 JumpDir;
	public GUIText DebugText;

	public GUIText ScorePop;
	public GUIText TaskText;
	/// <summary>
	/// Start sets this to 100 and each bullet takes 10, so the tenth hit brings it to 0 and starts
	/// the death animation.
	/// </summary>
	public static int Health;
	public bool onGround;
	public bool inWater;
	public bool Jumping;
	public bool isrunning;
	public bool MovingForward;
	public bool MovingBackward;
	public GUITexture HealthBar;
	public GUITexture HealthBarFrame;
	public GUITexture HealthCroc;
	public GUITexture CounterIcon;	
	public GUITexture TimerIcon;
	public GUITexture ScoreIcon;
	public GUITexture HelpPop;
	public GUITexture HelpOk;
	public GUITexture TaskPatch;
	public GUITexture TaskClose;
	public GameObject HelpObj;
	public GUITexture AttackButtn;	
	public static bool Attacking;
	/// <summary>
	/// Reference layout size that GuiTextureSizer scales every HUD texture against.
	/// </summary>
	float buildTexPageWidth  = 1280;
	float buildTexPageHeight = 800;
	/// <summary>
	/// Update fades this colour's alpha, and the fade times how long the score popup stays visible.
	/// </summary>
	public static Color ScorePopColor;
	/// <summary>
	/// Set once the scream has played on ground contact; water contact clears it so the next
	/// landing screams again.
	/// </summary>
	bool PlayScreamSound;

	public AudioClip Walk;
	public AudioClip Swim;

	bool MoveAudioTrigger;
	/// <summary>
	/// Limits the non-looping swim clip to one play per burst of movement; the idle branch in
	/// Update sets it back to true.
	/// </summary>
	bool CanPlaySwim;


	// Use this for initialization
	void Start ()
	{
	
		MoveAudioTrigger = false;
		// These loads overwrite the clip fields, and OnCollisionStay and the move methods compare
		// the AudioSource clip against them by reference.
		Walk =Resources.Load("CROCODILE WALK")as AudioClip;
		Swim =Resources.Load("CROCODILE SWIM")as AudioClip;

		ScorePop = GameObject.Find("ScorePop").GetComponent<GUIText>();
		ScorePopColor = Color.yellow;

		PlayScreamSound = false;
		TaskPatch = GameObject.Find ("TaskPatch").GetComponent<GUITexture> ();
		TaskClose = GameObject.Find ("TaskClose").GetComponent<GUITexture> ();
		TaskText = GameObject.Find ("TaskText").GetComponent<GUIText> ();
		
		HealthBar = GameObject.Find ("HealthBarFill").GetComponent<GUITexture> ();
		GuiTextureSizer (HealthBar, 212f, 46f);
		HealthBarFrame = GameObject.Find ("HealthBarFrame").GetComponent<GUITexture> ();
		GuiTextureSizer (HealthBarFrame, 212f, 46f);
		HealthCroc = GameObject.Find ("HealthCroc").GetComponent<GUITexture> ();
		CounterIcon = GameObject.Find ("CounterIcon").GetComponent<GUITexture> ();
		TimerIcon = GameObject.Find ("TimerIcon").GetComponent<GUITexture> ();
		ScoreIcon = GameObject.Find ("ScoreIcon").GetComponent<GUITexture> ();
		GuiTextureSizer (HealthCroc, 113f, 38f);
		GuiTextureSizer (CounterIcon, 140f, 46f);
		GuiTextureSizer (TimerIcon, 140f, 46f);
		GuiTextureSizer (ScoreIcon, 145f, 46f);
		GuiTextureSizer (TaskClose, 46f, 46f);
		GuiTextureSizer (TaskPatch, 700f, 95f);
		TaskPatch.enabled=false;
		TaskClose.enabled=false;
		TaskText.text = string.Empty;
		// The task text sits just right of and above the patch origin, and its z is raised by 10
		// so it draws in front of the patch.
		TaskText.transform.position = new Vector3 (TaskPatch.transform.position.x+0.14f, TaskPatch.transform.position.y+0.038f, TaskPatch.transform.position.z+10f);
		// Font size follows screen width: on a 1920 pixel wide screen, 0.02 gives 38.
		TaskText.fontSize = Mathf.RoundToInt (Screen.width*0.02f);

		// Level 1 shows the help popup after two seconds; other levels go straight to the task
		// panel after one second. Both paths stop time until InputControll restarts it.
		if(PlayerPrefs.GetInt("Level")==1)
		{
			if(GameObject.Find("HelpObjects"))
			{
				HelpPop = GameObject.Find ("HelpPop").GetComponent<GUITexture>();
				HelpOk = GameObject.Find ("HelpOk").GetComponent<GUITexture>();
				GuiTextureSizer (HelpPop, 842f, 433f);
				GuiTextureSizer (HelpOk, 130f, 71f);
				HelpObj= GameObject.Find("HelpObjects");
				HelpObj.gameObject.SetActive(false);
			}
			Invoke("WaitForHelp",2);
		}
		else
		{
			Invoke("PauseforTask",1);
		}
		
				// Health and Attacking are static and would otherwise carry over from the previous
				// scene, so per-level state is reset here.
				Health = 100;
				PlayerPrefs.SetInt("LevelScore",0);
				Jumping = false;
				isrunning = false;
				MovingForward = false;
				MovingBackward = false;
				Attacking = false;

				AttackButtn= GameObject.Find("AttackButn").GetComponent<GUITexture>();
				GuiTextureSizer (AttackButtn, 122f, 122f);
				Screen.orientation=ScreenOrientation.LandscapeLeft;
				MoveSpeed = 8f;
		
		
		ScorePop.fontSize = Mathf.RoundToInt (Screen.width*0.04f);
	}
	

	// Update is called once per frame
	void Update () {

		// Ground contact makes the walk clip loop; once in water, looping is turned off so the
		// swim clip plays only once per CanPlaySwim grant.
		if(inWater && GetComponent<AudioSource>().loop)
		{	
			GetComponent<AudioSource>().loop = false;
		}

		// Plays the scream on the first frame of ground contact, and PlayScreamSound blocks
		// repeats until water contact clears it.
		if(onGround && !PlayScreamSound)
		{
					AudioSource.PlayClipAtPoint(Resources.Load("PEOPLE SCREAM")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
					PlayScreamSound = true;
					Debug.Log("People Screeaming");
		}

		// eulerAngles.z is reported from 0 to 360, so a tilt either way exceeds 5 (minus 2 degrees
		// reads as 358). The body is then stood upright and only its yaw is kept.
		if(transform.eulerAngles.z > 5)
		{
			transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
		}


		//Rotation Reposition
		if(transform.rotation.z >= 20)
		{
			transform.localRotation = Quaternion.Euler(0,0,0);
		}
		// With MoveSpeed 8 and the axis at 1, MoveDir has length 8; the move methods scale it
		// again, and the sign of the axis alone decides the direction.
		MoveDir= (CrossPlatformInput.GetAxis("Vertical")*transform.TransformDirection(Vector3.forward)*MoveSpeed);
		JumpDir=(transform.TransformDirection(Vector3.forward)*2*MoveSpeed);
		// An arrow key alone selects this branch and its animation, but the distance moved still
		// comes from the Vertical axis held in MoveDir.
		if((Input.GetKey(KeyCode.UpArrow))||(CrossPlatformInput.GetAxis("Vertical")> 0.1f))
		{
			MoveForward();
		}
		else
		{
			MovingForward=false;
		}

		if((Input.GetKey(KeyCode.DownArrow))||(CrossPlatformInput.GetAxis("Vertical")< -0.1f))
		{
			MoveBackward();
		}
		else
		{
			MovingBackward=false;
		}
		
		// Turning uses a wider 0.2 dead zone than the 0.1 used for forward and back.
		if((Input.GetKey(KeyCode.LeftArrow))||(CrossPlatformInput.GetAxis("Horizontal")< -0.2f))
		{
			MoveLeft();
		}
		
		if((Input.GetKey(KeyCode.RightArrow))||(CrossPlatformInput.GetAxis("Horizontal")> 0.2f))
		{
			MoveRight();
		}

		
		// Jumping blocks a new jump until ResetJump runs two seconds later, and Attacking stays
		// true for that same window.
		if((Input.GetKeyDown(KeyCode.Space))  && (!Jumping))
		{
			Jumping=true;
			Jump();
			Attacking=true;
		}
		
		// Runs when no key is held and no hit animation is playing, or when the Vertical axis is
		// inside its 0.1 dead zone. Movement audio then stops and the swim clip may play again on
		// the next move.
		if((!Input.anyKey && !GetComponent<Animation>().IsPlaying("getHit") )||(CrossPlatformInput.GetAxis("Vertical") < 0.1f && CrossPlatformInput.GetAxis("Vertical") > -0.1f))
		{
			GetComponent<Animation>().wrapMode=WrapMode.Once;
			MoveAudioTrigger =  false;
			GetComponent<AudioSource>().Stop();
			CanPlaySwim = true;
		}
		
		//Mouse Input
		
		if(Input.GetMouseButtonDown(0))
		{
			InputControll(Input.mousePosition);
		}
		
		//Touch Input


		for(int i=0; i<Input.touchCount; i++)
		{
			Touch touch=Input.GetTouch(i);
			
			if(touch.phase== TouchPhase.Began)
			{
				// A touch counts only if it begins inside the attack button and time is running;
				// timeScale is 0 while the help or task panel is shown.
				if(AttackButtn.GetScreenRect().Contains(touch.position) && !Jumping  && Time.timeScale >0)
				{
					Jumping=true;
					Jump();
					Attacking=true;
				}
			}
		}
		
		
		
		//Collison And Death

		 
		
		 if(Health <= 0 && !GameManager.LevelCompleted)
		{
			GetComponent<Animation>().CrossFade("deathcrok",0.1f);
			GetComponent<Animation>()["deathcrok"].speed = 0.6f;
			TimeManager.LevelFailed=true;
			
		}
		
		if(GetComponent<Animation>().IsPlaying("deathcrok"))
		{
			// Leaves for the LevelFail scene once the death clip is 90 percent through.
			if(GetComponent<Animation>()["deathcrok"].normalizedTime >0.9)
			{
				Application.LoadLevel("LevelFail");
			}
		}
		
		
		
		if(GetComponent<Animation>().IsPlaying("biteHigh"))
		{
			// Once the bite is 85 percent through, crossfades to a looping idle.
			if(GetComponent<Animation>()["biteHigh"].normalizedTime > 0.85)
			{
				GetComponent<Animation>().CrossFade("idle",0.5f);
				GetComponent<Animation>().wrapMode=WrapMode.Loop;
			}
		}
		
		
		//Score animation
		if(ScorePop.text != string.Empty)
		{
			iTween.MoveTo(ScorePop.gameObject,iTween.Hash("x",0.58,"y",0.9,"time",1.5,"delay",.1,"easetype","spring"));
			ScorePopColor.a -= Time.deltaTime*0.8f;
			ScorePop.color = ScorePopColor;
		}
		
		// When the popup has fully faded, the text is cleared and the colour, position and tween
		// are reset for the next one.
		if(ScorePopColor.a <= 0)
		{
			ScorePop.text = string.Empty;
			ScorePopColor.a= 1;
			ScorePop.transform.position = new Vector2(0.5f,0.4f);
			iTween.Stop(ScorePop.gameObject);
			
		}
		
	}
	
	
	void MoveForward()
	{
		MovingForward = true;	
		RotateSpeed =10f;
		// MoveSpeed enters twice: with MoveSpeed 8 and the axis at 1, this moves (8/5)*8 = 12.8
		// units per second in world space.
		transform.Translate((MoveSpeed/5)*MoveDir*Time.deltaTime, Space.World);
		
		
		// During a jump the bite animation is left playing, and a hit reaction takes priority over
		// walk or swim.
		if(!Jumping)
		{
			GetComponent<Animation>().wrapMode=WrapMode.Once;
			if(inWater  && !GetComponent<Animation>().IsPlaying("getHit"))
			{
				GetComponent<Animation>().CrossFade("swim",0.2f);
				GetComponent<Animation>()["swim"].speed =0.6f;
				
			}
			else if(!GetComponent<Animation>().IsPlaying("getHit"))
			{
				GetComponent<Animation>().CrossFade("walk",0.2f);
				GetComponent<Animation>()["walk"].speed =0.6f;
				
			}
			
		}
		 
		//MOVE AUDIO

		if(!GetComponent<AudioSource>().isPlaying && GetComponent<AudioSource>().clip == Walk)
		{	
			GetComponent<AudioSource>().Play();
		}

		 if(!GetComponent<AudioSource>().isPlaying && GetComponent<AudioSource>().clip == Swim && CanPlaySwim)
		{	
			GetComponent<AudioSource>().Play();
			CanPlaySwim =false;
		}



	}
	
	void MoveBackward()
	{
		
		MovingBackward = true;
		GetComponent<Animation>().wrapMode=WrapMode.Loop;
		RotateSpeed =10f;
		transform.Translate((MoveSpeed/5)*MoveDir*Time.deltaTime,Space.World);
		if(inWater && !GetComponent<Animation>().IsPlaying("getHit"))
		{
			GetComponent<Animation>().CrossFade("swim",0.2f);
			// A negative speed plays the swim or walk clip in reverse, at 0.5 instead of the 0.6
			// used going forward.
			GetComponent<Animation>()["swim"].speed =-0.5f;
			
		}
		else if(!GetComponent<Animation>().IsPlaying("getHit"))
		{
			GetComponent<Animation>().CrossFade("walk",0.2f);
			GetComponent<Animation>()["walk"].speed =-0.5f;
			
		}

		 //Walk Sound
		
		if(!GetComponent<AudioSource>().isPlaying && GetComponent<AudioSource>().clip == Walk)
		{	
			GetComponent<AudioSource>().Play();
		}
		

		 if(!GetComponent<AudioSource>().isPlaying && GetComponent<AudioSource>().clip == Swim && CanPlaySwim)
		{	
			GetComponent<AudioSource>().Play();
			CanPlaySwim =false;
		}
	
	}
	
	void Jump()
	{
		// Adds lift to the forward JumpDir that Update built this frame.
		JumpDir.y += 25;
		
		// A single displacement, not a sustained force: with MoveSpeed 8 and a 0.016 second frame
		// it moves about 1.0 unit forward and 1.6 up.
		transform.Translate(MoveSpeed/2*JumpDir*Time.deltaTime, Space.World);
		
		GetComponent<Animation>().CrossFade("biteHigh",0.2f);
		GetComponent<Animation>()["biteHigh"].speed=0.5f;
		GetComponent<Animation>().wrapMode=WrapMode.Once;
		
		
		// ResetJump clears Jumping and Attacking two seconds later, which allows the next jump.
		Invoke("ResetJump",2);
		
		
	}
	
	void MoveLeft()
	{
		// Turns at 40 degrees per second; MoveForward and MoveBackward set the shared RotateSpeed
		// to 10, but only the turn methods use it.
		RotateSpeed =40f;
		transform.Rotate(new Vector3(0, -RotateSpeed * Time.deltaTime, 0));
		
		
	}
	
	void MoveRight()
	{
		RotateSpeed = 40f;
		
		transform.Rotate(new Vector3(0,+RotateSpeed * Time.deltaTime, 0));
		
		
	}
	
	/// <summary>
	/// Checks a click at screen position Pos against the panels. The help OK button closes help and
	/// task together and restarts time; the close button or the patch does so only while time is
	/// stopped and the close button is active.
	/// </summary>
	void InputControll(Vector2 Pos)
	{
		if(PlayerPrefs.GetInt("Level")==1)
		{
			if(HelpOk.GetScreenRect().Contains(Pos) && HelpPop.gameObject.activeInHierarchy)
			{
				HelpObj.gameObject.SetActive(false);
				Time.timeScale= 1 ;
				TaskPatch.gameObject.SetActive(false);
				TaskClose.gameObject.SetActive(false);
				TaskText.text = string.Empty;
			}
		}
		
		
		if((TaskClose.GetScreenRect().Contains(Pos) && TaskClose.gameObject.activeInHierarchy && Time.timeScale == 0) || (TaskPatch.GetScreenRect().Contains(Pos) && TaskClose.gameObject.activeInHierarchy && Time.timeScale == 0))
		{
			if(PlayerPrefs.GetInt("Level")==1)
			{
				HelpObj.gameObject.SetActive(false);
				Time.timeScale = 1 ;
				TaskPatch.gameObject.SetActive(false);
				TaskClose.gameObject.SetActive(false);
				TaskText.text = string.Empty;
			}
			else
			{
				TaskPatch.gameObject.SetActive(false);
				TaskClose.gameObject.SetActive(false);
				Time.timeScale = 1 ;
				TaskText.text = string.Empty;
			}
		}
		
	}
	
	void ResetJump()
	{
		Jumping =false;
		Attacking = false;
		JumpDir = new Vector3(0,0,0);
		
	}
	
	void OnCollisionEnter(Collision ObjBody)
	{
		if(ObjBody.gameObject.tag == "Objects")
		{
			// Any popup in progress is cut short so the new score starts from full alpha at the
			// centre.
			iTween.Stop(ScorePop.gameObject);
			ScorePopColor.a = 1;
			ScorePop.text = string.Empty;
			ScorePop.transform.position = new Vector2(0.5f,0.4f);
			// Random.Range with int arguments leaves out the upper bound and returns 1, 2 or 3, so
			// the point value is 10, 20 or 30.
			int point =10*Mathf.RoundToInt(UnityEngine.Random.Range(1,4));
			ScorePop.text = "+" + point.ToString();
			// Pushes the object along the crocodile's movement plus 10 units up, all scaled by 50.
			ObjBody.rigidbody.AddForce(new Vector3(MoveDir.x,MoveDir.y + 10,MoveDir.z)* 50);
		PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore")+ point);
			
			Debug.Log("Force added");
			Invoke("ResetSCorePop",2.1f);
			// Retagging keeps the object from scoring again; the NoScore check below then matches,
			// so this same contact also gets that branch's push and sound.
			ObjBody.gameObject.tag = "NoScore";
			
			AudioSource.PlayClipAtPoint(Resources.Load("HitMuliple")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
		}
		
		//Hit OBjects
		
		if(ObjBody.gameObject.tag == "NoScore")
		{

			ObjBody.rigidbody.AddForce(new Vector3(MoveDir.x,MoveDir.y + 10,MoveDir.z)* 50);
		
			
			Debug.Log("Force added");
			
			AudioSource.PlayClipAtPoint(Resources.Load("HitMuliple")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
		}
		
		if(ObjBody.gameObject.tag == "Bullet")
		{
			Destroy(ObjBody.gameObject);
			Health -= 10;
			Debug.Log("Bullet Got hit"+ Health);
			// Bar width follows health against the 212 reference width: at 90 health it is 190.8.
			GuiTextureSizer (HealthBar, 2.12f*Health, 46f);
			GetComponent<Animation>().CrossFade("getHit",0.1f);
			
		}
		
		
	}

	/// <summary>
	/// The flag checks let each state switch run only on the first stay on a new surface, so the
	/// audio clip is set up once per change.
	/// </summary>
	void OnCollisionStay(Collision hit)
	{
		if(inWater == false && hit.gameObject.tag == "Water")
		{
			inWater = true;
			onGround = false;
			PlayScreamSound = false;
			MoveAudioTrigger = true; 
			GetComponent<AudioSource>().clip = Swim;
			GetComponent<AudioSource>().loop = false;
			CanPlaySwim = true;
		}
		
		if(onGround == false && hit.gameObject.tag == "Ground")
		{
			inWater= false;
			onGround = true;
			MoveAudioTrigger = true;
			GetComponent<AudioSource>().clip = Walk;
			GetComponent<AudioSource>().loop = true;

		}
		
		if(hit.gameObject.tag == "Objects")
		{
			// A small push on every physics step while touching, with an upward lift of 10 to 15.
			hit.rigidbody.AddForce(new Vector3(MoveDir.x,MoveDir.y + UnityEngine.Random.Range(10,15),MoveDir.z));
			Debug.Log("Force added");
		}
	}
	
	/// <summary>
	/// Shows help, the task panel and the target count, then freezes time until InputControll
	/// restarts it.
	/// </summary>
	void WaitForHelp()
	{
		HelpObj.gameObject.SetActive(true);
		TaskPatch.enabled=true;
		TaskClose.enabled=true;
		TaskText.text = "TASK : Kill " + GameManager.TargetRef + " people";
		Time.timeScale=0 ;
	}
	void PauseforTask()
	{
		TaskPatch.enabled=true;
		TaskClose.enabled=true;
		TaskText.text = "TASK : Kill " + GameManager.TargetRef + " people";
		Time.timeScale=0 ;
	}
	
	/// <summary>
	/// Runs 2.1 seconds after a score and clears any popup text the fade has not already cleared.
	/// </summary>
	void ResetSCorePop()
	{
		ScorePop.text = string.Empty;
		ScorePop.transform.position = new Vector2(0.5f,0.4f);
		
	}

	//Responsive GUI texture sizer

	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {
		// Scales a size given in 1280 by 800 layout pixels to the current screen, anchored at the
		// inset origin: 212 by 46 becomes about 318 by 62 on a 1920 by 1080 screen.
		guitextureName.pixelInset = new Rect (0, 0,
		                                      Screen.width * (textureWidth / buildTexPageWidth), 
		                                      Screen.height * (textureHeight / buildTexPageHeight));
	}
}
