/*
 * Drives a physics motorcycle. Each frame, Update reads arrow keys or GameManager touch flags into
 * the left, right, accelerate and brake flags, leans the rider's hips, sets engine pitch and the
 * camera Animator, moves the progress slider and counts flips. FixedUpdate raycasts under both
 * wheels, adds balancing torque when a wheel is off the ground, then drives the wheels and tilts
 * the body from the same flags. LateUpdate zeroes body spin every frame. Start resets the static
 * flags that gate these loops, and needs GameManager's level hierarchy plus objects named "Main
 * Camera" and "flip" and one tagged "Complete".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Motorcycle_Controller : MonoBehaviour
{
	public static Motorcycle_Controller instance;
	public bool forMobile = false;
    public bool is2D = false;
	public bool usingAccelerometer = false;
	/// <summary>
	/// Static, so it keeps its value across scene loads until Start resets it. When false,
	/// FixedUpdate skips driving and steering, but balancing torques still apply.
	/// </summary>
	public static bool isControllable = true;
	public static bool crash = false;
	/// <summary>
	/// When true, Update and FixedUpdate return at once, freezing all input, lean, sound and torque
	/// handling.
	/// </summary>
	public static bool crashed = false;
	public static bool isAccelerateTurorial = false;
	public static bool isBrakeTurorial = false;
	public static bool isLeftRightTurorial = false;
	public static bool isJumpTurorial = false;
	public static int score = 0;

	/// <summary>
	/// Serves three roles: the wheels' maxAngularVelocity, the divisor for engine pitch, and the
	/// front-wheel impulse per step.
	/// </summary>
	public float speed = 88f;
	public float groundedWeightFactor = 20f;
	public float inAirRotationSpeed = 150f;
	public float wheelieStrength = 15f;
	public float leanSpeed = 2f;
	public bool isAccelerometer = true;

	public Rigidbody body;
	public Rigidbody frontFork;
	public Rigidbody rearFork;
	public Rigidbody frontWheel;
	public Rigidbody rearWheel;
	public HingeJoint leftHand;
	public HingeJoint rightHand;
	public HingeJoint leftFoot;
	public HingeJoint rightFoot;
	public ConfigurableJoint hips;
	public Vector3 leanBackwardTargetPosition;
	public Vector3 leanForwardTargetPosition;
	public Vector3 leanNormalTargetPosition;
	public ParticleSystem dirt;
	public ParticleSystem exhaust;
	/// <summary>
	/// Shared by both wheel raycasts, so each call overwrites the other's hit data.
	/// </summary>
	RaycastHit hit;
	[HideInInspector] public bool onGround = false,inAir = false;
	[HideInInspector] public AudioSource audioSource;
	/// <summary>
	/// Carried between frames so the engine pitch rises and falls gradually instead of jumping.
	/// </summary>
	float pitch = 0f;

	/// <summary>
	/// Armed once the body rolls into the 210–220 degree band; cleared when a flip is counted.
	/// </summary>
	bool flip = false;
	public GameObject frontFlip;
	public GameObject backFlip;
    bool accelerate;
    public bool brake;
	bool left = false,right = false;
	bool leftORright = false;
	public bool isLeftRight_OverRide = false;
    [SerializeField]
    public bool _is_rear_wheel_on_ground = false;
    [SerializeField]
    public bool _is_front_wheel_on_ground = false;

	/// <summary>
	/// Multiplies the front-wheel drive impulse; 1 leaves it unchanged.
	/// </summary>
	public float boost = 1f;
	/// <summary>
	/// Smoothed toward a target per tilt band in FixedUpdate, so the wheelie counter-torque builds
	/// up over several steps.
	/// </summary>
	float wheelieTorque = 0f;

	public Animator mainCameraForSpeed;

    public bool is_OverrideControls = false;
	public bool is_OverrideControlsLevel9 = false;
	/// <summary>
	/// While true, and only while the bike is in the air with no steering, FixedUpdate pulls the
	/// body toward 5 degrees of roll; CallingStablePoint opens a timed window for it.
	/// </summary>
	public bool is_OverrideControlPunch = false;
	// Use this for initialization
	void Start ()
	{
		// Static flags keep their last values across scene reloads, so each one is reset here
		// before play begins.
		isLeftRight_OverRide = false;
		instance = this;
		isControllable = true;
		isAccelerateTurorial = false;
		isBrakeTurorial = false;
		isLeftRightTurorial = false;
		isJumpTurorial = false;
		crash = false;
		crashed = false;
		isControllable = true;
		is_OverrideControlPunch = false;
        is_OverrideControlsLevel9 = false;
		mainCameraForSpeed = GameObject.Find("Main Camera").GetComponent<Animator>();
		// The "flip" object's child order matters: child 0 is the back-flip popup and child 1 the
		// front-flip popup.
		backFlip = GameObject.Find("flip").transform.GetChild(0).gameObject;
		frontFlip =  GameObject.Find("flip").transform.GetChild(1).gameObject;
		Camera.main.GetComponent<SmoothFollow>().target = body.transform;
		// Keeps the wheels from colliding with the body they are jointed to, and stops bike parts
		// from hitting each other or the ragdoll layer.
		Physics.IgnoreCollision(frontWheel.GetComponent<Collider>(),body.GetComponent<Collider>());
		Physics.IgnoreCollision(rearWheel.GetComponent<Collider>(),body.GetComponent<Collider>());
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Motorcycle"),LayerMask.NameToLayer("Ragdoll"));
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Motorcycle"),LayerMask.NameToLayer("Motorcycle"));
        audioSource = body.GetComponent<AudioSource>();
		// Unity measures this cap in radians per second, so with speed 88 neither wheel can spin
		// faster than 88 rad/s.
		rearWheel.GetComponent<Rigidbody>().maxAngularVelocity = speed;
		frontWheel.GetComponent<Rigidbody>().maxAngularVelocity = speed;
		float levelDistance;
		Slider slider = GameManager.instance.playerDirection;
		// The slider range is the straight-line distance from this level's spawn point (child
		// CurrentLevel-1, so CurrentLevel counts from 1) to the "Complete" object.
		levelDistance = Vector3.Distance(GameManager.instance.playerbikepos.transform.GetChild(MainMenu.CurrentLevel-1).position,GameObject.FindGameObjectWithTag("Complete").transform.position);
		GameManager.instance.checkpoint3.maxValue = levelDistance;
		GameManager.instance.checkpoint2.maxValue = levelDistance;
		GameManager.instance.checkpoint1.maxValue = levelDistance;
		slider.maxValue = levelDistance;
		// From level 20 on, two more checkpoint sliders exist and get the same range.
		if (MainMenu.CurrentLevel >= 20) {
			slider = GameManager.instance.playerDirection;
			levelDistance = Vector3.Distance(GameManager.instance.playerbikepos.transform.GetChild(MainMenu.CurrentLevel-1).position,GameObject.FindGameObjectWithTag("Complete").transform.position);
			GameManager.instance.checkpoint5.maxValue = levelDistance;
			GameManager.instance.checkpoint4.maxValue = levelDistance;
			GameManager.instance.checkpoint3.maxValue = levelDistance;
			GameManager.instance.checkpoint2.maxValue = levelDistance;
			GameManager.instance.checkpoint1.maxValue = levelDistance;
			slider.maxValue = levelDistance;
		}
		// Each checkpoint marker sits at its distance from spawn. The level object must have a
		// first child holding at least three checkpoint children, or five from level 20 on,
		// otherwise GetChild throws.
		GameManager.instance.checkpoint1.value = Vector3.Distance(GameManager.instance.playerbikepos.transform.GetChild(MainMenu.CurrentLevel-1).position,GameManager.instance.levels[MainMenu.CurrentLevel-1].transform.GetChild(0).GetChild(0).transform.position);
		GameManager.instance.checkpoint2.value = Vector3.Distance(GameManager.instance.playerbikepos.transform.GetChild(MainMenu.CurrentLevel-1).position,GameManager.instance.levels[MainMenu.CurrentLevel-1].transform.GetChild(0).GetChild(1).transform.position);
		GameManager.instance.checkpoint3.value = Vector3.Distance(GameManager.instance.playerbikepos.transform.GetChild(MainMenu.CurrentLevel-1).position,GameManager.instance.levels[MainMenu.CurrentLevel-1].transform.GetChild(0).GetChild(2).transform.position);
		if (MainMenu.CurrentLevel >= 20) {
			GameManager.instance.checkpoint4.value = Vector3.Distance(GameManager.instance.playerbikepos.transform.GetChild(MainMenu.CurrentLevel-1).position,GameManager.instance.levels[MainMenu.CurrentLevel-1].transform.GetChild(0).GetChild(3).transform.position);
			GameManager.instance.checkpoint5.value = Vector3.Distance(GameManager.instance.playerbikepos.transform.GetChild(MainMenu.CurrentLevel-1).position,GameManager.instance.levels[MainMenu.CurrentLevel-1].transform.GetChild(0).GetChild(4).transform.position);

		}
		// For these levels, fixed marker positions replace the distances computed above.
		if (MainMenu.CurrentLevel == 29) {
			GameManager.instance.checkpoint1.value = 95;
			GameManager.instance.checkpoint2.value = 210;
			GameManager.instance.checkpoint3.value = 330;
			GameManager.instance.checkpoint4.value = 435;
			GameManager.instance.checkpoint5.value = 605;
		}
		if (MainMenu.CurrentLevel == 26) {
			GameManager.instance.checkpoint1.value = 125;
			GameManager.instance.checkpoint2.value = 245;
		}
		if (MainMenu.CurrentLevel == 30) {
			GameManager.instance.checkpoint1.value = 125;
			GameManager.instance.checkpoint2.value = 180;
			GameManager.instance.checkpoint3.value = 350;
			GameManager.instance.checkpoint4.value = 520;
			GameManager.instance.checkpoint5.value = 600;
		}
		if (MainMenu.CurrentLevel == 25) {
			GameManager.instance.checkpoint1.value = 45;
		}
		if (MainMenu.CurrentLevel == 9) {
			GameManager.instance.checkpoint1.value = 86;
			GameManager.instance.checkpoint2.value = 233;
			GameManager.instance.checkpoint3.value = 490;
		}
		if (MainMenu.CurrentLevel == 10) {
			GameManager.instance.checkpoint1.value = 185;
			GameManager.instance.checkpoint2.value = 350;
			GameManager.instance.checkpoint3.value = 450;
		}

        // Passed on to is_OverrideControls so a respawned run starts with that override set.
        if(GameManager.isRespawn)
        {
            is_OverrideControls = true;
        }
        else
        {
            is_OverrideControls = false;
        }

	}

	void Update()
	{
        if (crashed) { return; }
		// Progress is the range minus the remaining distance. Example: range 600, 150 units left
		// gives 450. After the finish, the value eases toward the maximum at a rate of
		// deltaTime*4.
		if (!BodyTrigger.finish) {
			GameManager.instance.playerDirection.value = GameManager.instance.playerDirection.maxValue - Vector3.Distance(body.transform.position,GameObject.FindGameObjectWithTag("Complete").transform.position);
		} else {
			GameManager.instance.playerDirection.value = Mathf.LerpUnclamped(GameManager.instance.playerDirection.value,GameManager.instance.playerDirection.maxValue,Time.deltaTime*4);
		}
        // These flags are rewritten every frame from input, so anything that clears them elsewhere
        // only holds until the next Update.
        if (!forMobile)
        {
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                left = true;
            }
            else
            {
                left = false;
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                right = true;
            }
            else
            {
                right = false;
            }
            if (Input.GetKey(KeyCode.UpArrow))
            {
                accelerate = true;
            }
            else
            {
                accelerate = false;
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                brake = true;
            }
            else
            {
                brake = false;
            }
        }
        else
        {
            if(GameManager.instance.isleftside)
            {
                left = true;
            }
            else
            {
                left = false;
            }
            if (GameManager.instance.isRightside)
            {
                right = true;
            }
            else
            {
                right = false;
            }
            if (GameManager.instance.isThrottleforward)
            {
                accelerate = true;
            }
            else
            {
                accelerate = false;
            }
            if (GameManager.instance.isBrakebackward)
            {
                brake = true;
            }
            else
            {
                brake = false;
            }
        }
		if (isControllable)
		{
			//body leaning
			if (left || right)
			{
				// Left leans the hips toward leanBackwardTargetPosition, three times faster while
				// accelerating; right leans toward leanForwardTargetPosition.
				if (left)
				{
					if (accelerate && hips != null)
					{
						hips.targetPosition = Vector3.Lerp(hips.targetPosition, leanBackwardTargetPosition, leanSpeed * Time.deltaTime*3);
					}
					else
					{
						hips.targetPosition = Vector3.Lerp(hips.targetPosition, leanBackwardTargetPosition, leanSpeed * Time.deltaTime);
					}
				}
				if (right)
				{
					if (accelerate && hips != null)
					{
						hips.targetPosition = Vector3.Lerp(hips.targetPosition, leanForwardTargetPosition, leanSpeed * Time.deltaTime*1.5f);
					}
					else
					{
						hips.targetPosition = Vector3.Lerp(hips.targetPosition, leanForwardTargetPosition, 1.5f * Time.deltaTime);
					}
				}
			}
			else
			{
				// With no button held, tilting the device beyond 0.25 on x chooses the forward or
				// backward lean, otherwise the normal pose. The lerp rate grows with |x|; for
				// x=0.5, leanSpeed 2 and dt 0.02 it is 2*0.02*4*0.5 = 0.08.
				if (isAccelerometer && hips != null)
				{
                    hips.targetPosition = Vector3.Lerp(hips.targetPosition, Input.acceleration.x > 0.25f ? leanForwardTargetPosition : Input.acceleration.x < -0.25f ? leanBackwardTargetPosition : leanNormalTargetPosition,
                    (leanSpeed*Time.deltaTime*4)*(Input.acceleration.x >= 0 ? Input.acceleration.x : -Input.acceleration.x)); 
				}
				else
				{
					hips.targetPosition = Vector3.Lerp(hips.targetPosition, leanNormalTargetPosition, leanSpeed * Time.deltaTime*2);

				}
			}
			if (accelerate)
			{
				//exhaust FX
				if (!exhaust.isPlaying && exhaust!=null) {
					exhaust.Play ();
				}
				// Pitch follows wheel spin. Example: an angular speed of 44 gives sqrMagnitude
				// 1936, divided by 88 gives 22, times 0.02*2 gives 0.88, plus 1 gives 1.88,
				// clamped to 1.8.
				pitch = rearWheel.angularVelocity.sqrMagnitude / speed;
				pitch *= Time.deltaTime*2;
				pitch = Mathf.Clamp (pitch + 1, 0.5f, 1.8f);
                    // While accelerating, both branches set "speedIncrease" true and clear
                    // "breakPressed" on the camera Animator, but only if speedIncrease is not
                    // already set.
                    if (!AnimationSpeedUp.isSpeedUp)
                    {
                        try
                        {
                            if (mainCameraForSpeed != null && !mainCameraForSpeed.GetBool("speedIncrease"))
                            {
                                mainCameraForSpeed.SetBool("speedIncrease", true);
                                mainCameraForSpeed.SetBool("breakPressed", false);
                            }
                        }
                        catch (Exception)
                        {

                        }

                    }
                    else
                    {
                        try
                        {
                            if (mainCameraForSpeed != null && !mainCameraForSpeed.GetBool("speedIncrease"))
                            {
                                mainCameraForSpeed.SetBool("speedIncrease", true);
                                mainCameraForSpeed.SetBool("breakPressed", false);
                            }
                        }
                        catch (Exception)
                        {

                        }

                    }


			}
			else
			{
				// When not accelerating, pitch falls by 2 per second. The camera's "speedIncrease"
				// is cleared unless AnimationSpeedUp.isSpeedUp holds it on.
				pitch = Mathf.Clamp (pitch - Time.deltaTime*2, 0.5f, 1.8f);
                    if (!AnimationSpeedUp.isSpeedUp)
                    {
                        try
                        {
                            if (mainCameraForSpeed != null && mainCameraForSpeed.GetBool("speedIncrease"))
                            {
                                mainCameraForSpeed.SetBool("speedIncrease", false);
                            }
                        }
                        catch (Exception)
                        {

                        }

                    }
                    else
                    {
                        try
                        {
                            if (mainCameraForSpeed != null && !mainCameraForSpeed.GetBool("speedIncrease"))
                            {
                                mainCameraForSpeed.SetBool("speedIncrease", true);
                                mainCameraForSpeed.SetBool("breakPressed", false);
                            }
                        }
                        catch (Exception)
                        {

                        }

                    }
				if (exhaust!=null) {
					exhaust.Stop ();
				}
			}

		}
		//Flip calculations
		if (body != null) {
			// Euler z always lies in [0, 360). A roll passing through 210–220 arms the flip.
			// Ending above 320 counts a back flip; ending below 30 counts a front flip. Either
			// case plays that popup's sound and the shared "play" trigger, then disarms.
			if (body.rotation.eulerAngles.z > 210) {
				if (body.rotation.eulerAngles.z < 220) {
					flip = true;
				}
			}
			if (body.rotation.eulerAngles.z > 320 && flip) {
				GameManager.instance.back_flips++;
				frontFlip.SetActive(false);
				backFlip.SetActive(true);
				backFlip.GetComponent<AudioSource>().Play();
				frontFlip.transform.parent.GetComponent<Animator>().SetTrigger("play");
				flip = false;
			} else if(body.rotation.eulerAngles.z < 30 && flip) {
				GameManager.instance.front_flips++;
				backFlip.SetActive(false);
				frontFlip.SetActive(true);
				frontFlip.GetComponent<AudioSource>().Play();
				frontFlip.transform.parent.GetComponent<Animator>().SetTrigger("play");
				flip = false;
			}
		}
		// Runs every frame regardless of input. While accelerating, the result is the clamped
		// target minus 2*deltaTime; otherwise pitch falls twice per frame, about 4 per second in
		// total.
		pitch = Mathf.Clamp (pitch - Time.deltaTime*2, 0.5f, 1.8f);
		if (audioSource != null) {
			audioSource.pitch = pitch;
		}
	}


    /// <summary>
    /// Lighter, less damped body settings; StopBikeeeOnBlock swaps in the heavier, more damped
    /// values.
    /// </summary>
    public void MoveeeBikeeeOnBlock()
    {
        body.GetComponent<Rigidbody>().mass = 2;
        body.GetComponent<Rigidbody>().drag = 1;
        body.GetComponent<Rigidbody>().angularDrag = 2.5f;
    }

    public void StopBikeeeOnBlock()
    {
        body.GetComponent<Rigidbody>().mass = 10;
        body.GetComponent<Rigidbody>().drag = 5;
        body.GetComponent<Rigidbody>().angularDrag = 5;
    }

    /// <summary>
    /// Casts 1.5 units along the body's local down from the front wheel. The debug ray is green
    /// only when both ground flags, including the other wheel's last result, are set.
    /// </summary>
    public void check_front_wheel_hit()
    {
        if (Physics.Raycast(frontWheel.position, -(body.transform.up), out hit, 1.5f))
        {
            Debug.DrawRay(frontWheel.position, -(body.transform.up), _is_front_wheel_on_ground &&
            _is_rear_wheel_on_ground ? Color.green : Color.red);
            _is_front_wheel_on_ground = true;
        }
        else
        {
            _is_front_wheel_on_ground = false;

        }
    }
    /// <summary>
    /// The rear cast reaches only 0.5 units, so the rear wheel counts as airborne much sooner than
    /// the front.
    /// </summary>
    public void check_rear_wheel_hit()
    {
        if (Physics.Raycast(rearWheel.position, -(body.transform.up), out hit, .5f))
        {
            Debug.DrawRay(rearWheel.position, -(body.transform.up), _is_front_wheel_on_ground &&
            _is_rear_wheel_on_ground ? Color.green : Color.red);
            _is_rear_wheel_on_ground = true;
        }
        else
        {
            _is_rear_wheel_on_ground = false;

        }
    }

	/// <summary>
	/// Runs 0.5 s after FalseEveryButton. It clears all four input flags, re-enables the brake
	/// button, and gives the body a single 15*deltaTime step toward 5 degrees of roll.
	/// </summary>
	public void Fffff(){
		brake = false;
		accelerate = false;
		left = false;
		right = false;
		GameManager.instance.brakeButton.GetComponent<Button>().interactable = true;
		body.transform.rotation = Quaternion.Lerp (body.transform.rotation,Quaternion.Euler(0f,0f,5f),Time.deltaTime*15);

	}
	/// <summary>
	/// Invoke finds methods by name string, so renaming stablePoint222 or stablePointDis breaks
	/// this without any compile error. The punch override is on from 0.1 s to 3.1 s.
	/// </summary>
	public void CallingStablePoint(){
		Invoke ("stablePoint222",0.1f);
		Invoke ("stablePointDis",3.1f);
	}
	public void stablePointDis(){
		is_OverrideControlPunch = false;
	}
	public void stablePoint222 (){
		is_OverrideControlPunch = true;
	    
	}
	public void stablePoint(){
		
		body.transform.rotation = Quaternion.Lerp (body.transform.rotation,Quaternion.Euler(0f,0f,5f),Time.deltaTime*15);
	}
	/// <summary>
	/// Disables the brake button and clears throttle and brake; Fffff re-enables the button half a
	/// second later.
	/// </summary>
	public void FalseEveryButton(){
		brake = false;
		GameManager.instance.brakeButton.GetComponent<Button>().interactable = false;
		accelerate = false;
		Invoke ("Fffff",0.5f);
    }
    void FixedUpdate()
    {
        if (crashed) { return; }
		// While either override is set and no steering is held, the body is pulled toward 5
		// degrees of roll each physics step, at a rate of 20 or 25 times fixedDeltaTime.
		if (!left && !right && is_OverrideControlsLevel9) {
			body.transform.rotation = Quaternion.Lerp(body.transform.rotation,Quaternion.Euler(0f,0f,5f),Time.deltaTime*20);
		}
        if (!left && !right && inAir && is_OverrideControlPunch)
        {
            body.transform.rotation = Quaternion.Lerp(body.transform.rotation, Quaternion.Euler(0f, 0f, 5f), Time.deltaTime * 25);
        }
        // Both ground flags are refreshed before the balancing logic below reads them.
        check_front_wheel_hit();
        check_rear_wheel_hit();
        // Balancing torques apply only when at least one wheel is off the ground, and only when no
        // steering is held.
        if (!_is_front_wheel_on_ground || !_is_rear_wheel_on_ground)
        {
            if (!inAir)
            {
                if (!left && !right)
                {
                    if (!_is_rear_wheel_on_ground && !left)
                    {
                        // DeltaAngle maps z into (-180, 180], so 300 becomes -60. Roll between -95
                        // and 0 is pushed back with positive torque.
                        float signedTilt = Mathf.DeltaAngle(0f, body.transform.eulerAngles.z);
                        if (signedTilt >= (265f - 360f))
                        {
                            if (signedTilt < 0)
                            {
                                body.AddTorque((new Vector3(0, 0, 1)) * groundedWeightFactor * 80f * Time.fixedDeltaTime);
                            }
                        }
                    }
                    // Front wheel lifted on the ground: each roll band lerps wheelieTorque toward
                    // its own target (0–15: 80, 15–30: 80, 30–55: 10, 55–85: 90, 85–117: 100) and
                    // pushes the nose down, harder while accelerating. Above 117 degrees the
                    // torque decays toward 0 instead.
                    if (!_is_front_wheel_on_ground && !right)
                    {
                        if (body.transform.eulerAngles.z <= 117f)
                        {
                            if (body.transform.eulerAngles.z >= 0)
                            {
                                if (body.transform.eulerAngles.z <= 15)
                                {
                                    if (body.transform.eulerAngles.z >= (0))
                                    {
                                        wheelieTorque = Mathf.Lerp(wheelieTorque, 80f, Time.fixedDeltaTime * 2f);
                                        body.AddTorque((new Vector3(0, 0, 1)) * -(groundedWeightFactor) * wheelieTorque * (!accelerate ? 1 : 1.1f) * Time.fixedDeltaTime);
                                    }
                                }
                                else if (body.transform.eulerAngles.z < 30)
                                {
                                    if (body.transform.eulerAngles.z >= (15))
                                    {
                                        wheelieTorque = Mathf.Lerp(wheelieTorque, 80f, Time.fixedDeltaTime * 3);
                                        body.AddTorque((new Vector3(0, 0, 1)) * -(groundedWeightFactor) * wheelieTorque * (!accelerate ? 1 : 1.2f) * (Time.fixedDeltaTime));
                                    }
                                }
                                else if (body.transform.eulerAngles.z < 55)
                                {
                                    if (body.transform.eulerAngles.z >= (30))
                                    {
                                        wheelieTorque = Mathf.Lerp(wheelieTorque, 10f, Time.fixedDeltaTime * 4);
                                        body.AddTorque((new Vector3(0, 0, 1)) * -(groundedWeightFactor) * wheelieTorque * (!accelerate ? 1 : 1.35f) * Time.fixedDeltaTime);
                                    }
                                }
                                else if (body.transform.eulerAngles.z < 85)
                                {
                                    if (body.transform.eulerAngles.z >= (55))
                                    {
                                        wheelieTorque = Mathf.Lerp(wheelieTorque, 90f, Time.fixedDeltaTime * 5.1f);
                                        body.AddTorque((new Vector3(0, 0, 1)) * -(groundedWeightFactor) * wheelieTorque * (!accelerate ? 1 : 1.5f) * (Time.fixedDeltaTime));
                                    }
                                }
                                else if (body.transform.eulerAngles.z <= 117)
                                {
                                    if (body.transform.eulerAngles.z >= (85))
                                    {
                                        wheelieTorque = Mathf.Lerp(wheelieTorque, 100f, Time.fixedDeltaTime * 4.9f);
                                        body.AddTorque((new Vector3(0, 0, 1)) * -(groundedWeightFactor) * wheelieTorque * (!accelerate ? 1 : 2.0f) * (Time.fixedDeltaTime));
                                    }
                                }
                            }
                        }
                        else { wheelieTorque = Mathf.Lerp(wheelieTorque, 0f, Time.fixedDeltaTime); }
                    }
                }
            }
            else
            {
                // In the air, roll between 0 and 30 is pushed down with wheelieStrength*35; roll
                // between 300 and 360 is pushed back up without the wheelieStrength factor.
                if (!left && !right)
                {
                    if (body.transform.eulerAngles.z <= 30)
                    {
                        if (body.transform.eulerAngles.z >= 0)
                        {
                            body.AddTorque((new Vector3(0, 0, 1)) * -(groundedWeightFactor) * wheelieStrength * (35) * Time.fixedDeltaTime);
                        }
                    }
                    else if (body.transform.eulerAngles.z <= 360)
                    {
                        if (body.transform.eulerAngles.z >= (360 - 60))
                        {
                            body.AddTorque((new Vector3(0, 0, 1)) * (groundedWeightFactor) * (35) * Time.fixedDeltaTime);
                        }
                    }
                }
            }

        }
        // Past this point nothing runs while isControllable is false, so the bike cannot be driven
        // or steered, though balancing still applies.
        if (!isControllable) { return; }
        // The rear wheel gets a fixed -80 torque per step; the front wheel gets an impulse scaled
        // by speed and boost. Both are unfrozen first, because braking freezes the rear wheel.
        if (accelerate)
        {
            rearWheel.freezeRotation = false;
            frontWheel.freezeRotation = false;
            rearWheel.AddTorque(new Vector3(0f, 0f, -80) * Time.fixedDeltaTime);
            frontWheel.AddTorque((new Vector3(0, 0, -speed)) * boost * Time.fixedDeltaTime, ForceMode.Impulse);
        }
        // Braking locks the rear wheel. On the camera Animator it clears "breakPressed" and sets
        // "speedIncrease".
        if (brake)
        {
            rearWheel.freezeRotation = true;
            if (!AnimationSpeedUp.isSpeedUp)
            {
                try
                {
                    if (mainCameraForSpeed.GetBool("breakPressed"))
                    {
                        mainCameraForSpeed.SetBool("speedIncrease", true);
                        mainCameraForSpeed.SetBool("breakPressed", false);
                    }
                }
                catch (Exception)
                {

                }

            }
            try
            {
                if (!mainCameraForSpeed.GetBool("speedIncrease"))
                {
                    mainCameraForSpeed.SetBool("speedIncrease", true);
                    mainCameraForSpeed.SetBool("breakPressed", false);
                }
            }
            catch (Exception)
            {

            }
        }
        else
        {
            
            rearWheel.freezeRotation = false;
            if (!AnimationSpeedUp.isSpeedUp)
            {
                try
                {
                    if (mainCameraForSpeed.GetBool("breakPressed"))
                    {
                        mainCameraForSpeed.SetBool("breakPressed", false);
                    }
                }
                catch (Exception)
                {

                }

            }
            else
            {
                try
                {
                    if (!mainCameraForSpeed.GetBool("speedIncrease"))
                    {
                        mainCameraForSpeed.SetBool("speedIncrease", true);
                        mainCameraForSpeed.SetBool("breakPressed", false);
                    }
                }
                catch (Exception)
                {

                }

            }
        }
        // Left adds positive z torque to the body and right adds negative, using
        // groundedWeightFactor on the ground and inAirRotationSpeed in the air. Right on the
        // ground also adds wheelieStrength and a small front-wheel impulse.
        if (left)
        {
            if (!inAir) {
                body.AddTorque ((new Vector3 (0, 0, 1)) * groundedWeightFactor * (115) * Time.fixedDeltaTime);
			} else {
				body.AddTorque ((new Vector3 (0, 0, 1)) * inAirRotationSpeed * (130) * Time.fixedDeltaTime);
			}
        }
        else if (right)
        {
            if (!inAir) {
                frontWheel.AddTorque(new Vector3(0, 0, 6 * Time.fixedDeltaTime), ForceMode.Impulse);
                body.AddTorque ((new Vector3 (0, 0, 1)) * -(groundedWeightFactor) * wheelieStrength * (115)* Time.fixedDeltaTime);
            } else {
				body.AddTorque ((new Vector3 (0, 0, 1)) * -(inAirRotationSpeed) * (130)* Time.fixedDeltaTime);
			}
        }
        else
        {
            // With no buttons held, only accelerometer control steers; otherwise the method ends
            // here.
            if (!isAccelerometer)
            {
                return;
            }
            if (!inAir)
            {
                // Negative device tilt also spins the front wheel, by x*20*fixedDeltaTime. Body
                // torque is proportional to x, so x=0 adds none.
                if (Input.acceleration.x < 0)
                {
                    frontWheel.AddTorque(new Vector3(0, 0, Input.acceleration.x * 20 * Time.fixedDeltaTime), ForceMode.Impulse);
                }
                body.AddTorque((new Vector3(0, 0, Input.acceleration.x)) * -(groundedWeightFactor) * wheelieStrength * (50)* Time.fixedDeltaTime * 2);

            }
            else
            {
                body.AddTorque((new Vector3(0, 0, Input.acceleration.x)) * -(inAirRotationSpeed) * 120 * Time.fixedDeltaTime * 2);
                // Clears carried-over spin so that in the air the tilt torque alone turns the
                // bike; the torque just added still acts in the coming step.
                body.angularVelocity = Vector3.zero;
            }
		}
	}
	/// <summary>
	/// Stops the exhaust particles and hides their object; restarting them needs the object
	/// re-activated.
	/// </summary>
	public void OnFailAndCompleteHideExaust(){
		exhaust.Stop();
		exhaust.gameObject.SetActive(false);
	}

	/// <summary>
	/// Runs after each frame's physics steps, so body spin built up by the FixedUpdate torques is
	/// dropped once per rendered frame.
	/// </summary>
	public void LateUpdate(){
		body.angularVelocity = Vector3.zero;
	}

    public void currentControl()
    {
		// A nonzero saved "control" value picks accelerometer steering and hides the left/right
		// buttons; 0 or an unset key shows them.
		isAccelerometer =  PlayerPrefs.GetInt("control") != 0 ? true : false;
		GameManager.instance.leftRightButton.gameObject.SetActive(!isAccelerometer);
		
	}

}
