/*
 * Drives a player character from on-screen joysticks and button callbacks, turning stick input
 * into camera-relative facing, animator parameters and firing, and running timed sequences for
 * attacks, climbing, doors, sinks and extinguishers. Each frame, Update reads the movement and
 * firing axes, toggles weapons and firing, and then picks one of three movement modes: ground,
 * ladder or pipe. Ground facing goes through FaceDirection, which restarts a rotation coroutine.
 * Much of the state is shared through static Constants flags. Attack start and end callbacks flip
 * isAttacking, which makes Update return early until the matching end call clears it.
 */
using UnityEngine;
using System.Collections;

public class Controller3DExample : MonoBehaviour
{

    #region Declarations

    /// <summary>
    /// Used only by WinAnim to switch to first-person view.
    /// </summary>
    public CameraSwitch camSwitch;
    /// <summary>
    /// Radius in world units for DelayFreeze; only tank enemies closer than this are frozen.
    /// </summary>
    public float freezeDistance=20;
    /// <summary>
    /// Passed as the Quaternion.Lerp t, which is clamped to 0..1, so the default of 2 snaps
    /// straight to the target rotation.
    /// </summary>
    public float ROTATE_SPEED = 2f;
    public float movementSpeed = 5f;
    /// <summary>
    /// Movement-vector magnitude above which Update sets the animator State to 1; at or below it,
    /// footsteps stop and State is 0.
    /// </summary>
    public float runThreshold = 1f;
    public GameObject cellDoor;
    public GameObject basketInScene;
    public GameObject basketInHand;
    public AudioSource freezeOund;
    public GameObject magicParticle;
    public Transform magicParticlePos;
    public GameObject cash;
    public GameObject robberyLeftHand;
    public GameObject robberyRightHand;
    public GameObject Timer;
    public HudScript HUD;
    private EnemiesType[] enemiesType;
    public GameObject paintDrum;
    public GameObject paintStick;
    public HealthController HC;
    public ButtonController buttonController;
    public GameObject Torch;
    public GameObject bat;

    /// <summary>
    /// Incremented by OnStabAtackStart and reset to 0 as soon as a stab attack is allowed.
    /// </summary>
    int no_of_taps;
    bool is_firing = false;
    public TrySelection tray;
    /// <summary>
    /// Fields below with no shown reader are left as they stand.
    /// </summary>
    int AttackID = 1;
    /// <summary>
    /// Lerp weight for smoothing the Translate value; at the default 1, prev_Value jumps straight
    /// to the new target each time it is updated.
    /// </summary>
    public float lerpFactor = 1;
    private AudioSource pull_sink, unloack_door_sound;
    public AudioSource footsteps;


    /// <summary>
    /// lerpCoBool keeps the door and camera-pivot rotation loops running; both coroutines set it
    /// back to true when they finish, so they share it.
    /// </summary>
    private bool lerpCoBool = true, lockBool=true;
	public Vector3 gravity;            

    [HideInInspector]
	public CNAbstractController MovementJoystick;
	public GameObject firingJoystick;
    public GameObject HandAnim;

	public GameObject SuperMoveButton;
	public GameObject KickButton;
    public GameObject PunchButton;

	public CNJoystick playerjoystick;

    private CharacterController _characterController;
    private Transform _mainCameraTransform,_transformCache;
    private Transform _playerTransform;
    public Animator playerAnim;

    // Character controller position fix
    public Transform characterControllerCenterSource;
    public Vector3 centerFixOffset;

    /// <summary>
    /// When true, Update returns before reading any input.
    /// </summary>
    public bool isDead;
	public Transform ClimbDownPoint;
	/// <summary>
	/// Starts outside the 1..3 range, so the first ChangeIdelAnim pick is always kept.
	/// </summary>
	int lastAnim=9;
    //Sink pull and push related
    public bool is_sink_in_hand;
    public GameObject sinktohide;

    public GameObject DoorToUnlock;

    public GameObject ComboButton;

    public WeaponCollisionCheck[] weapons;
    public Follow CameraFollowObject;
    public AttackAnimationEventReciever eventReceiver;
    /// <summary>
    /// True from clearFireWithExtinguisher until stopFireWithExtinguisher; stopFire checks it so a
    /// fresh start within the 0.5 s delay cancels the pending shutdown.
    /// </summary>
    bool fireExtinguisher_lock;
    bool fireExtDecreasing;

    /// <summary>
    /// Enabled while the extinguisher is in use and disabled again by stopFire.
    /// </summary>
    public BoxCollider temp;

    public AudioSource superMoveSound;
    #endregion

    #region Loadeables
    // to tell wether player has firearm or not

    public bool playerHasGun;
    public GameObject laser;
    public AudioSource firingSound;
    public GameObject gun;
    public GameObject fireGun,waterGun;
    public float Rotation_offset=0;
    /// <summary>
    /// Added to the target yaw when not firing, or when firing in sneak mode; Rotation_offset is
    /// used otherwise.
    /// </summary>
    public float joyStickOffset=0;
    [HideInInspector]
    public bool ifSneakMode=false;
    public GameObject spearButton;
    #endregion

    void Awake()
    {
        // Asks the engine to cap the frame rate at 60.
        Application.targetFrameRate = 60;
        Constants.HINT_COUNT = 0;

        int equipped = PreferenceManager.getItemEquipped() - 1;
        if(Constants.retryWithPromoTank && Constants.discountedWeaponInfo!=null)
        {
            equipped = Constants.discountedWeaponInfo.id - 1;
        }

        // weapons must hold at least one element; the first one becomes the weapon of the attack
        // event receiver.
        GetComponent<AttackAnimationEventReciever>().weapon = weapons[0];
    }

    public void CivilianHandsUpEvent(){
	}
    /// <summary>
    /// equipped indexes weapons directly, so it must be within 0..weapons.Length-1; the chosen
    /// weapon is marked as the player's and activated.
    /// </summary>
    public void UpdateWeapon(int equipped){
        GetComponent<AttackAnimationEventReciever>().weapon = weapons[equipped];
        GetComponent<AttackAnimationEventReciever>().weapon.SetIsPlayer(true);
        weapons[equipped].gameObject.SetActive(true);
    }
	public void FiringJoyStickControl(){
	}
	public void TurnOnPlayerProperties(){
		GetComponent<NavMeshAgent> ().enabled = true;
		GetComponent<CapsuleCollider>().enabled = true;
	}
	public void DoRobbery()
    {
        playerAnim.SetTrigger("robbery");
    }

    #region Events

        void Start()
	    {
			// Levels up to 4 hide the firing joystick and gun; level 5 and up show the joystick.
			if(Constants.Selected_Level<=4){
				firingJoystick.gameObject.SetActive (false);
				if (gun != null) {
					gun.SetActive (false);
				}
			}

			if(Constants.Selected_Level>=5){
				firingJoystick.gameObject.SetActive(true);
			}
            // A GameObject tagged PullPushSound must exist, or this lookup fails.
            pull_sink = GameObject.FindGameObjectWithTag("PullPushSound").GetComponent<AudioSource>();

	        // These cached components are used by the rotation coroutines; the camera transform
	        // makes movement camera-relative.
	        _characterController = GetComponent<CharacterController>();
			_mainCameraTransform = Camera.main.GetComponent<Transform> ();
			_transformCache = GetComponent<Transform>();
	        _playerTransform = transform;
	    }
    /// <summary>
    /// Sets both the global controls flag, which gates firing in Update, and JamJoystick, which
    /// zeroes the movement axes.
    /// </summary>
    public void EnableControls(){
		Constants.enableControls = true;
		JamJoystick = false;
	}
	public void DisableControls(){
		Constants.enableControls = false;
		JamJoystick = true;
	}
	public void throwBasketFn(){
		// Controls come back 2 seconds after the basket throw.
		Invoke ("EnableControls", 2f);
	}
	public void EnableGun(){
		gun.SetActive(true);
	}
	public void DisableGun(){
		gun.SetActive(false);
		fireGun.SetActive (false);
		waterGun.SetActive (false);
	}
    //////////////
    //			//
    // Update   //
    //			//
    //////////////

    float lastX;
    float lastY;
    float x_axis;
    float y_axis;
    float x_prev;
    float y_prev;
    bool lerp_stop;
    float prev_Value;
    bool isLock;
    

	public void BasketPick(){
		basketInScene.transform.parent = null;
		// worldPositionStays is true, so the basket keeps its world pose while becoming a child of
		// the hand.
		basketInScene.transform.SetParent (basketInHand.transform, true);
	}
	public void DisableStaffObject(){
		freezeOund.gameObject.SetActive(false);
		Constants.enableControls = true;
	}

	/// <summary>
	/// Timeline: the freezeEnemy trigger and sound object start now, the sound plays at 0.8 s, and
	/// nearby enemies freeze at 1.3 s.
	/// </summary>
	public void FreezeEnemies(){

		freezeOund.gameObject.SetActive (true);
		playerAnim.SetTrigger ("freezeEnemy");
		Invoke ("MagicPartilce", 0.8f);
		Invoke ("DelayFreeze", 1.3f);
		if(Constants.Selected_Level==Constants.MagicMoveTutoral){
			Constants.isSuperPressedBtn = true;
		}
	}

	void MagicPartilce()
	{
		freezeOund.Play ();
	}

	void DelayFreeze()
	{
		// Counts each magic move, then freezes tank enemies within freezeDistance of where the
		// player stands when this runs, not where the move started.
		Constants.magicMoveCount += 1;
		GameObject[] TANK_ENEMIES = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		for (int i = 0; i < TANK_ENEMIES.Length; i++) {
			if (Vector3.Distance (TANK_ENEMIES [i].transform.position, transform.position) < freezeDistance) {
				TANK_ENEMIES [i].GetComponent<AIController> ().freeze ();
			}
		}	
	}
	/// <summary>
	/// fireThrower is used on levels below 11 and above 20, and waterThrower on levels 11 to 20.
	/// </summary>
	public Firethrow fireThrower,waterThrower;
	public bool hasFireThrower;
    bool isThrowingFire = false;
	public FireController fireController;
	public CnControls.SimpleJoystick playerMovementJoyStick;
	/// <summary>
	/// Gates the per-tick animator updates in Update; they run on frames where this is a multiple
	/// of ten.
	/// </summary>
	int interval;
	/// <summary>
	/// Set by every attack start and cleared by the matching end; while true, Update does nothing,
	/// so the player cannot move mid-attack.
	/// </summary>
	public bool isAttacking;
	void Update ()
	{
        // Nothing below runs while an attack is in progress or the player is dead, so animator
        // floats keep their last values.
        if (isAttacking || isDead) {
			return;
		}

        x_axis = CnControls.CnInputManager.GetAxis ("Horizontal");
        y_axis = CnControls.CnInputManager.GetAxis ("Vertical");
		
		// The firing stick's raw axes; they are read before JamJoystick is applied and are not
		// zeroed by it.
		float x_gun = CnControls.CnInputManager.GetAxis ("FiringX");
		float y_gun = CnControls.CnInputManager.GetAxis ("FiringY");


        // With the firing stick fully centred, the gun is hidden, gunfire is muted and the fire
        // animation stops; both branches do the same.
        if ((x_gun == 0) && (y_gun == 0)){
			if (hasFireThrower) {
				if (gun != null) {
					gun.SetActive (false);
				}
			} else {				
				if(gun!=null){
					gun.SetActive (false);
				}
			}
			Constants.isGunStraight = false;
			if(firingSound!=null){
					firingSound.mute = true;
			}

			playerAnim.SetBool ("fire", false);
		}
     
        // Re-enabled every frame; it is switched off again further down when the player is not
        // running.
        CameraFollowObject.State = Follow.ObjecState.ENABLED;
	            
        if (playerHasGun)
        {
           FiringJoyStickControl();
        }
        // disable player controls
        if (JamJoystick)
        {
            // Movement is ignored while jammed, but the firing axes are still read.
            x_axis = y_axis = 0;
        }

        //If firing then stops
        if (((Mathf.Abs(x_gun)) < 0.2f) && (Mathf.Abs(y_gun) < 0.2f) || !Constants.enableControls)
        {
            // Because && binds tighter than ||, this runs when both firing axes are under 0.2, or
            // when controls are disabled at all.
            x_gun = 0;
            y_gun = 0;
            is_firing = false;
            Constants.playerHasGun = false;
            Constants.is_playerFiring = false;
            isLock = false;
			// Stops both throwers once when a throwing session ends.
			if (isThrowingFire) {
				isThrowingFire = false;
				fireThrower.stopFire ();
				waterThrower.stopFire ();
			}

			// From the bat level on, the bat comes back once firing stops; isInfiringState makes
			// the swap happen only on a change.
			if(Constants.Selected_Level>=Constants.batLevel){
				if(Constants.isInfiringState){
					Constants.isInfiringState = false;
					bat.SetActive(true);
				}
			}
        }
        else
        {
			// The fire bool acts as a once-per-session guard: weapon setup, the bank timer and
			// civilian reactions run only on the first firing frame.
			if (!playerAnim.GetBool ("fire")) {

				// Gun by level: below 11 the fire gun, 11 to 20 the water gun, above 20 the fire
				// gun again; without a thrower the plain gun is shown.
				if (hasFireThrower) {
					if (Constants.Selected_Level< 11) {
						fireGun.SetActive (true);
					} else if (Constants.Selected_Level>10 && Constants.Selected_Level<21) {
						waterGun.SetActive (true);
					}
					else if (Constants.Selected_Level>20) {
						fireGun.SetActive (true);
					}
				} else
					gun.SetActive (true);
				spearButton.SetActive(false);
                playerAnim.SetBool ("fire", true);
                // On the bank level, the timer starts the first time the player fires, and
                // isTimerShown stops it from starting again.
                if (Constants.Selected_Level == Constants.bankLevel)
                {
                    if(!Constants.isTimerShown)
                    {
                        Constants.isTimerShown = true;
                        ShowTimer();
                    }
                }
                CivilianHandsUp();
            }

            // While firing from the bat level on, the bat is hidden once, mirroring the release
            // branch above.
            if(Constants.Selected_Level>=Constants.batLevel){
				if(!Constants.isInfiringState){
					Constants.isInfiringState = true;
					bat.SetActive(false);
				}
			}
			Constants.is_playerFiring = true;
			// isLock makes fireController.Delay run once per firing session; it is cleared when
			// the stick is released.
			if (!isLock && !hasFireThrower) {
				isLock = true;
				fireController.Delay ();
			}
			if (hasFireThrower) {
				if (Constants.Selected_Level < 11 || Constants.Selected_Level > 20) {
					isThrowingFire = true;
					fireThrower.throwFire ();
				} 
				else if (Constants.Selected_Level>10 && Constants.Selected_Level<21) {
					isThrowingFire = true;
					waterThrower.throwFire ();
				}
			} else {
			    // Guns fire bullets on every firing frame; throwers keep throwing each frame
			    // instead.
			    fireController.fireBullets ();
			}
            // Setting this before the movement block makes the player face the aim direction this
            // same frame.
            Constants.playerHasGun = true;
            is_firing = true;
            if(Constants.Selected_Level == 6) 
            {
                Constants.gunFireRotateTutorial = 1;
			}
        }

        // Movement deadzone: when both axes are under 0.2 and lerp_stop is false the input counts
        // as zero; otherwise the last live values are kept in x_prev and y_prev.
        if ((Mathf.Abs(x_axis) < 0.2f) && (Mathf.Abs(y_axis) < 0.2f) && !lerp_stop)
        {
            x_axis = 0;
            y_axis = 0;
        }
        else
        {
            x_prev = x_axis;
            y_prev = y_axis;

        }

		Vector3 ver3Direction = new Vector3(x_axis, 0, y_axis);

        Vector3 gunDirection = new Vector3(x_gun, 0, y_gun);

        // Three exclusive modes: ground movement unless hanging with an object; otherwise ladder
        // climbing, then pipe climbing.
        if (!Constants.isHangingWithObject)
        {
	        // When not firing the player faces the movement direction, and while firing it faces
	        // the firing-stick direction.
	        if (!Constants.playerHasGun)
	        {
	        	CommonMovementMethod (ver3Direction);
	        } else
	        {
	        	// Any firing input marks the weapon-joystick tutorial step as done.
	        	if (Constants.gunFireTutorial != 2)
				{	// gunFireTutorial = 0 (Not in tutorial) | gunFireTutorial = 1 (Weapon joystick not used yet) | gunFireTutorial = 2 (Weapon joystick already used with one tap)
					Constants.gunFireTutorial = 2;
				}				
				CommonMovementMethod (gunDirection);
			}
            
			if (Constants.isBlackScreenTutorial1) {
				// Both axes must be nonzero, so a purely straight push does not end this tutorial.
				if(x_axis!=0 && y_axis!=0){
					Constants.isBlackScreenTutorial1 = false;
				}
			}

			// Below the threshold, this frame also disables the camera follow that was enabled at
			// the top of Update.
			if (ver3Direction.magnitude >(runThreshold)) {
                playerAnim.SetInteger ("State", 1); 
			} else {
                footsteps.Stop();
                playerAnim.SetInteger ("State", 0);
				CameraFollowObject.State = Follow.ObjecState.DISABLED;
		    }
			if(interval%10==0){
				float targetSpeed;
				targetSpeed = Mathf.Abs(ver3Direction.z) > Mathf.Abs(ver3Direction.x) ? Mathf.Abs(ver3Direction.z) : Mathf.Abs(ver3Direction.x);
				// The speed used is the stick's Euclidean magnitude; the line above is
				// overwritten.
				targetSpeed = Mathf.Sqrt(ver3Direction.z*ver3Direction.z + ver3Direction.x*ver3Direction.x);
				// Magnitudes in (0, 0.4) count as standing still; for example 0.3 gives 0, while
				// 0.7 stays 0.7.
				if(targetSpeed > 0 && targetSpeed < .4){
					targetSpeed = 0;
				}
				// The speed is scaled by 6; with lerpFactor 1, a magnitude of 0.7 gives 4.2, and a
				// full push of 1 gives 6, which is capped to 5.9 below.
				prev_Value = Mathf.Lerp (prev_Value, targetSpeed*6, lerpFactor);
				if(!Constants.inTruck){
					if(prev_Value>5.9f){
						prev_Value=5.9f;
					}
					// A push strong enough for at least 4 while seated on a chair that allows
					// standing starts the stand-up sequence and zeroes the speed.
					if(prev_Value>=4){
						if(Constants.isPlayerSittingOnChair && Constants.canStandUp){
							JamJoystick = true;
							StartCoroutine (PlayerStandUp ());
							prev_Value=0;
						}
					}
					

					// Translate is left unchanged while the player is dizzy.
					if(!Constants.isPlayerDizzy){
			        	playerAnim.SetFloat("Translate",prev_Value);
					}
				}else{
					// In a truck there is no 5.9 cap, and the value goes to walkInTruck instead.
					playerAnim.SetFloat("walkInTruck",prev_Value);
				}
			}
	   }
 		else if (Constants.isladder)
        {

			if(interval%10 == 0){
				// Ladder speed comes from the vertical axis alone; upward values under 0.2 count
				// as 0, while downward values pass through.
				float targetSpeed = y_axis;
				if(targetSpeed >=0 && targetSpeed <.2){
					targetSpeed = 0;

					// When idle on the ladder, everything is frozen except Y position; the
					// constraints are first cleared to None and then rebuilt.
					gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
					gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
					gameObject.GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionY;
				}else{
					// While climbing, only rotation is frozen, so the body can move freely along
					// the ladder.
					gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
					gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
				}
				// On the ladder tutorial level the player can only climb up, since negative speeds
				// are clamped to 0.
				if(Constants.Selected_Level==Constants.ladderTutorialLevel){
					if(targetSpeed<0){
						targetSpeed = 0;
					}
				}
		        // The ladder blend value is the vertical axis times 6; for example 0.5 gives 3.
		        playerAnim.SetFloat("MoveWithLadder",targetSpeed*6);
			}
         
        }
 		else if (Constants.isPipeClimb)
        {
			if(interval% 10 == 0){
				float targetSpeed = y_axis;
		        
		        // Idle on the pipe: while climbing down only rotation is frozen, otherwise the
		        // whole body is frozen in place.
		        if(targetSpeed >=0 && targetSpeed <.2){
					targetSpeed = 0;
					if(Constants.isClimbingDown){
						gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
						gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
					}else{			
						gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
					}
				}else{
					gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
					gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
				}
				if(Constants.Selected_Level == Constants.pipeTutorialLevel){
					if(targetSpeed<0){
						targetSpeed = 0;
					}
				}
					// Until the climb tutorial is done on its level, climbStep 1 allows only
					// upward or zero speed, and climbStep 2 allows only downward speed when isLion
					// is false; anything else freezes the body and sends 0.
					if(Constants.Selected_Level == Constants.pipeTutorialLevel && PreferenceManager.getClimbTutorial()==0){
						if(tutorialScripts.climbStep == 1 && targetSpeed>=0){
							playerAnim.SetFloat("MoveWithPipes",targetSpeed*6);
						}else if(tutorialScripts.climbStep == 2 && targetSpeed<=0 && !tutorialScripts.isLion){
							playerAnim.SetFloat("MoveWithPipes",targetSpeed*6);
						}else{
							gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
							playerAnim.SetFloat("MoveWithPipes",targetSpeed*0);
						}
					}else{
		        		playerAnim.SetFloat("MoveWithPipes",targetSpeed*6);
					}
		        
			}
	    }
    }

    /// <summary>
    /// The joystick stays jammed for 1.5 s while the stand-up animation plays, then the sitting
    /// flag is cleared.
    /// </summary>
    IEnumerator PlayerStandUp(){
		playerAnim.SetTrigger("PlayerStandUp");
		yield return new WaitForSeconds (1.5f);
		JamJoystick = false;
		Constants.isPlayerSittingOnChair = false;
	}
        void MoveWithEvent(Vector3 inputMovement)
        {
        	// Maps a 2D input's y onto the world z axis.
        	Vector3 ver3Direction = new Vector3(inputMovement.x, 0, inputMovement.y);

	        CommonMovementMethod(ver3Direction);
        }

        /// <summary>
        /// Turns input into a world direction relative to the camera, flattens it onto the ground
        /// plane and normalises it. A zero input stays zero, so RotateCoroutine exits at once.
        /// </summary>
        void CommonMovementMethod(Vector3 movement)
        {
			movement = _mainCameraTransform.TransformDirection (movement);
			movement.y = 0;
			movement.Normalize ();
		        FaceDirection (movement);
        }
			/// <summary>
			/// Lerps toward dir until the player's forward is within a squared distance of 0.2 of
			/// it; dir is expected to be unit length for that test to settle.
			/// </summary>
			public IEnumerator FireRotation(Vector3 dir)
			{       
				Quaternion b = Quaternion.LookRotation(dir);

				do
				{
					_playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, b, ROTATE_SPEED);
					yield return null;
				}
				while ((dir - _playerTransform.forward).sqrMagnitude > 0.2f);
			}
        /// <summary>
        /// Called every movement frame, so each call cancels the previous rotation and starts a new
        /// one; the string form is needed because StopCoroutine by name only stops coroutines
        /// started by name.
        /// </summary>
        public void FaceDirection(Vector3 direction)
        {
            StopCoroutine("RotateCoroutine");
            StartCoroutine("RotateCoroutine", direction);
        }

        IEnumerator RotateCoroutine(Vector3 direction)
        {
            if (direction == Vector3.zero)
            {
                yield break;
            }
            Quaternion b = Quaternion.LookRotation(direction);

            do
            {
				// The offset is added to b's yaw on every pass of the loop, before each Lerp step.
				if (is_firing && !ifSneakMode) {

					b.eulerAngles = new Vector3(b.eulerAngles.x, b.eulerAngles.y+Rotation_offset, b.eulerAngles.z);

					} else {
				
					b.eulerAngles = new Vector3(b.eulerAngles.x, b.eulerAngles.y+joyStickOffset, b.eulerAngles.z);
				
				}

                _playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, b, ROTATE_SPEED);
                yield return null;
            }
            while ((direction - _playerTransform.forward).sqrMagnitude > 0.2f);
        }
			public AudioSource DoorUnLoadSound;
			/// <summary>
			/// When true, Update zeroes the movement axes; firing input is not affected.
			/// </summary>
			public bool JamJoystick;

        /// <summary>
        /// Switches the attack weapon to hand component 3 and hides the tutorial black screen, so
        /// an object named Tutorial must exist. It plays attack type 3, locks the combo, punch and
        /// super buttons and the joystick, and schedules EnableButtons at 1 s; the super button
        /// itself comes back only through EnableSuperMove.
        /// </summary>
        public void OnSuperMoveStart()
        {
			gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(3);
			gameObject.GetComponent<AttackAnimationEventReciever> ().weapon = gameObject.GetComponent<AttackAnimationEventReciever> ().playerHandComponents[3].GetComponent<WeaponCollisionCheck>();
			GameObject.Find ("Tutorial").GetComponent<tutorialScripts> ().blackScreen.SetActive (false);
			isAttacking = true;
			UpdateAttackStateMachine ();
			playerAnim.SetInteger ("AttackType", 3);
			Invoke ("EnableButtons", 1f);
			if (ComboButton.activeSelf) {
				ComboButton.GetComponentInChildren<BoxCollider> ().enabled = false;
			}
			if (PunchButton.activeSelf) {
				PunchButton.GetComponentInChildren<BoxCollider> ().enabled = false;
			}
			SuperMoveButton.GetComponentInChildren<BoxCollider> ().enabled = false;
			StartCoroutine (EnableSuperMove ());
			playerjoystick.enabled = false;	
			HandAnim.SetActive(false);
			superMoveSound.Play();
        }

		/// <summary>
		/// Ends the super move and unlocks the combo and punch buttons, but only those whose
		/// GameObjects are still active.
		/// </summary>
		public void EnableButtons(){
			OnSuperMoveEnd ();
			if (ComboButton.activeSelf) {
				ComboButton.GetComponentInChildren<BoxCollider> ().enabled = true;
			}
			if (PunchButton.activeSelf) {
				PunchButton.GetComponentInChildren<BoxCollider> ().enabled = true;
			}
			if (playerjoystick.gameObject.activeSelf) {
				playerjoystick.enabled = true;
			}	
		}

        public void OnSuperMoveEnd()
        {
            isAttacking = false;
			UpdateAttackStateMachine();
            playerAnim.SetFloat("AttackVal", 0);
			playerjoystick.enabled = true;
			gameObject.GetComponent<Controller3DExample> ().enabled = true;
        }
	    public void OnSinkPullStart(){
		    // Reached 1 s after OnPull, clearing the pull flag.
		    OnPullEnd();
	    }
	    public void OnPull(){
		    playerAnim.SetTrigger("Pull");
		    Constants.PullButtonPressed = true;
		    // The pull sound only plays while a sink is held.
		    if(is_sink_in_hand){
                pull_sink.Play();
            }
            Invoke ("OnSinkPullStart", 1f);
	    }
	    public void OnPush(){
		    playerAnim.SetTrigger("Push");
		    Constants.PushButtonPressed = true;
            // The push flag stays set for 2 seconds.
            Invoke ("OnPushEnd", 2f);
	    }

	    public void OnPushEnd(){
		    Constants.PushButtonPressed = false;
	    }

	    public void OnPullEnd(){
		    Constants.PullButtonPressed = false;
	    }

		/// <summary>
		/// The climb runs on a timeline: the nav agent and joystick are disabled, and the player
		/// rises 0.5 units over 3 s. climbforward then turns to ClimbDownPoint's yaw over 0.5 s and
		/// moves to its position over 1 s.
		/// </summary>
		public void OnClimb(){
			GetComponent<NavMeshAgent>().enabled = false;
			playerjoystick.enabled = false;
			playerAnim.SetTrigger ("Climb");
			LeanTween.moveLocalY(gameObject, gameObject.transform.localPosition.y+0.5f, 3.0f);
			StartCoroutine(climbforward());
		}
		public IEnumerator climbforward(){
			yield return new WaitForSeconds (3f);
			LeanTween.rotateY (gameObject, ClimbDownPoint.rotation.eulerAngles.y, 0.50f);
			yield return new WaitForSeconds (0.5f);
			LeanTween.move(gameObject, ClimbDownPoint.position,1f);	
			// Navigation and the joystick are re-enabled as soon as the final 1 s move begins, not
			// after it ends.
			GetComponent<NavMeshAgent>().enabled = true;
			playerjoystick.enabled = true;
		}
        public void OnWrench()
        {
            playerAnim.SetTrigger("Wrench");
        }
        public void OnFile()
        {
            // Filing only starts inside a door collider with cuts remaining.
            if(Constants.InDoorCollider && Constants.FileCutRemains>0)
            {
                playerAnim.SetTrigger("File");
            }		
	    }
	    public void HitWithRod(){
		    playerAnim.SetTrigger ("Rod");
	    }

		/// <summary>
		/// Keeps ticking once a second while fireExtDecreasing is true; stopFireWithExtinguisher
		/// clears it, which ends the loop.
		/// </summary>
		IEnumerator decreaseExtinguisherCapacity()
		{
			fireExtDecreasing = true;
			while(fireExtDecreasing)
			{			
				yield return new WaitForSeconds (1);

			}
		}
		public void setFireExtinguisherCapacity()
		{
		}
	    /// <summary>
	    /// Hand component 0 is the extinguisher; the hitbox in temp and the lock stay on until
	    /// stopFireWithExtinguisher.
	    /// </summary>
	    public void clearFireWithExtinguisher(){
		StartCoroutine (decreaseExtinguisherCapacity ());
		playerAnim.SetFloat ("IdelEmptyHandorNot", 0);
		gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(0);
			playerAnim.SetBool("clearFireWithExtinguisher",true);
			temp.enabled = true;
			fireExtinguisher_lock = true;
	    }
	    public void stopFireWithExtinguisher(){
			fireExtDecreasing = false;
			fireExtinguisher_lock = false;
			// The shutdown waits 0.5 s, and stopFire skips it if the extinguisher was started
			// again in the meantime.
			Invoke ("stopFire", 0.5f);
	    }
		void stopFire()
		{
			if (!fireExtinguisher_lock) {
				temp.enabled = false;
				eventReceiver.disable_fire_exting_E ();
				playerAnim.SetBool("clearFireWithExtinguisher",false);
				// The disable call runs twice inside the same guard.
				eventReceiver.disable_fire_exting_E ();
			}
		}
	    public void clearFireWithHose(){
		playerAnim.SetFloat ("IdelEmptyHandorNot", 0);
		// Hand component 1 is the hose; stopFireWithHose clears the animator bool and disables it
		// again.
		gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(1);
			playerAnim.SetBool("clearFireWithHose",true);
	    }
	    public void stopFireWithHose(){
		    playerAnim.SetBool("clearFireWithHose",false);
			eventReceiver.disable_fire_hose_E ();
	    }
	    public void OnJump(){
		    playerAnim.SetTrigger("Jump");
	    }
        //--Open Door--

        public void HitWithHammer()
        {
            playerAnim.SetTrigger("Hammer");
        }
        /// <summary>
        /// Hacking does not jam the joystick itself; StopHacking releases it after 5 s.
        /// </summary>
        public void StartHacking()
        {
            playerAnim.SetTrigger("enterdoorcode");
            StartCoroutine(StopHacking());
        }
        IEnumerator StopHacking()
        {
            yield return new WaitForSeconds(5.0f);
            JamJoystick = false;
        }
        public void OnDoorUnlocked()
        {
			if (DoorToUnlock != null)
            {
                // The door unlocks 3 seconds later, and the File trigger plays meanwhile.
                StartCoroutine(DoorUnlocked(DoorToUnlock.gameObject));
                playerAnim.SetTrigger("File");
            }
        }

        IEnumerator DoorUnlocked(GameObject door)
        {
            yield return new WaitForSeconds(3.0f);
            if(Constants.Selected_Level == Constants.KeyTutorialLevel){
            	Constants.tutorialIncremental += 1;
            }
            DoorUnLoadSound.Play();
            // Clearing the constraints lets the door's rigidbody move freely.
            door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            unloack_door_sound = door.GetComponent<AudioSource>();
            Constants.firsttimedoorunlocked = true;
            EnableControls();
            // DoorToUnlock is read again at this point, so the swing uses whatever the field holds
            // 3 seconds after the unlock call.
            StartCoroutine(OpenLockerDoor(DoorToUnlock));
        }

		IEnumerator OpenLockerDoor(GameObject door)
		{
			yield return new WaitForSeconds(1.0f);

			if (lockBool) {
				while (lerpCoBool){
					Vector3 rot = door.transform.eulerAngles;
					// The door yaw is eased toward -90 with t equal to the frame time; at 60 fps t
					// is about 0.017, so each frame closes about 1.7% of the remaining angle.
					rot = new Vector3(rot.x, Mathf.LerpAngle(rot.y, -90, Time.deltaTime), rot.z);
					door.transform.eulerAngles = rot;

					// eulerAngles reports yaw in 0..360, so -90 reads as 270, and the loop stops
					// once yaw is within 269..271.
					if(door.transform.eulerAngles.y>=269)
					{
						if(door.transform.eulerAngles.y<=271)
						{
							lerpCoBool = false;
						}

					}
					yield return new WaitForEndOfFrame();
				}
				// Resetting the shared flag lets later rotations, including MoveCamBehindPlayer,
				// run again.
				lerpCoBool = true;
			}
			yield return null;
		}
		
	public void OnSinkPullEnd(){
		// Frees the held sink: it stops being a trigger, is unparented, gets gravity and is pushed
		// along the player's forward with a force of 2000.
		sinktohide.GetComponent<Collider>().isTrigger = false;	
		sinktohide.transform.parent = null;
		sinktohide.GetComponent<Rigidbody>().AddForce(transform.forward * 2000); // Give force to sink
		sinktohide.GetComponent<Rigidbody>().useGravity = true;
		is_sink_in_hand = false;
	}
	public GameObject mobile;

		
		/// <summary>
		/// Does nothing without an animator; otherwise it enables hand component 2 and plays attack
		/// type 0.
		/// </summary>
		public void OnAtackStart()
        {
			if (playerAnim) {
				playerAnim.SetFloat ("IdelEmptyHandorNot", 1);
				gameObject.GetComponent<AttackAnimationEventReciever> ().enableComponent (2);
				isAttacking = true;
				UpdateAttackStateMachine ();
				playerAnim.SetInteger ("AttackType", 0);
			}
		}
		public void OnStabAtackStart()
        {
			no_of_taps = no_of_taps + 1;
				// A stab starts only when attacks are enabled globally, and the tap counter is
				// reset once it does.
				if(Constants.AttackEnabled)
				{
                    isAttacking = true;
                    UpdateAttackStateMachine();
                    playerAnim.SetInteger ("AttackType", 5);
				    
				    no_of_taps = 0;
				}
		}

		public void OnStrangleAtackStart()
        {
            // A strangle needs an enemy in kill range; that enemy is killed with the strangle type
            // right away, while the animation starts.
            if (playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().EnemyInKillRange != null)
            {
                isAttacking = true;
                UpdateAttackStateMachine();
                playerAnim.SetInteger("AttackType", 6);				
                playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().KillEnemy(KillEnemyRange.STRANGLED);
            }
		}
			
		
	    public void OnKickAtackStart()
        {
		    isAttacking = true;
            UpdateAttackStateMachine();
            playerAnim.SetInteger ("AttackType", 1);
    	}

	    /// <summary>
	    /// Every attack end clears isAttacking, which resumes Update, syncs the animator's
	    /// Attacking bool and zeroes AttackVal.
	    /// </summary>
	    public void OnKickAtackEnd(){
		    isAttacking = false;
		    UpdateAttackStateMachine();
		    playerAnim.SetFloat("AttackVal", 0);
	    }

	    public void OnAtackEnd(){
		    isAttacking = false;
		    UpdateAttackStateMachine();
		    playerAnim.SetFloat("AttackVal", 0);
	    }
		
		public void OnStrangleAtackEnd()
        {
			isAttacking = false;
			UpdateAttackStateMachine();
			playerAnim.SetFloat("AttackVal", 0);
		}
			
	    public void OnDownDefenseStart()
        {
		isAttacking = true;
		UpdateAttackStateMachine();
		playerAnim.SetInteger ("AttackType", 2);
	    }

	    public void OnDownDefenseEnd()
        {
		    isAttacking = false;
		    UpdateAttackStateMachine();
		    playerAnim.SetFloat("AttackVal", 0);
	    }
    #region Specific Funtions
		/// <summary>
		/// Random.Range(0, 100) on ints gives 0..99, so 51..99 returns 1 (49%) and 0..50 returns 4
		/// (51%).
		/// </summary>
		public int RandomKick()
	    {
		    int rand= Random.Range (0, 100);
			if (rand > 50) {
			    return 1;
			    } else {
			    return 4;
		    }
	    }
		/// <summary>
		/// The loop runs 101 times (x from 0 to 100) at 0.1 s each, so the super button comes back
		/// after about 10.1 s if it is still active.
		/// </summary>
		IEnumerator EnableSuperMove()
		{
			int x = 0;
			float z = 1.0f;
			while(x <= 100)
			{
				z = z - 0.010f;
				
				x = x + 1;
				yield return new WaitForSeconds (0.1f);
			}
			if (SuperMoveButton != null) {
				if(SuperMoveButton.activeSelf && SuperMoveButton.GetComponentInChildren<BoxCollider>()!=null)
						SuperMoveButton.GetComponentInChildren<BoxCollider>().enabled = true;
			}
			
		}

			/// <summary>
			/// Keeps the animator's Attacking bool in step with isAttacking; every attack start and
			/// end calls it after changing the field.
			/// </summary>
			private void UpdateAttackStateMachine(){
			playerAnim.SetBool("Attacking", isAttacking);
			}

		#endregion
    #region externals

		public void ReleaseJoystick(){
			JamJoystick = false;
		}
		public void StopPlayerAnim(){
			JamJoystick = true;
			playerAnim.SetFloat ("Translate",0);
		}
        public void WinAnim()
        {
			camSwitch.SwitchTo1stPersonView();
            JamJoystick = true;
        playerAnim.SetTrigger("playerVictory");
        }
	    public void ReLivePlayerAnim(){
		    JamJoystick = false;
	    }
		public void ChangeIdelAnim(){
			// Random.Range(1, 4) gives 1..3, and a repeat of the last pick moves on to the next
			// one (1→2, 2→3, 3→1), so the same idle never plays twice in a row.
			int rand = Random.Range(1, 4);
			if(lastAnim != rand){
				lastAnim = rand;
			}else{
				if(rand==1){
					rand = rand +1;
				}else if(rand == 2){
					rand = rand + 1;
				}else if(rand ==3){
					rand = 1;
				}
				lastAnim = rand;
			}
			
		    playerAnim.SetInteger("idleAnim",rand);
		    // The idle index goes back to 0 after 0.4 s, so the animator sees it only briefly.
		    Invoke ("Reset", 0.4f);
		}
		public void Reset(){
			playerAnim.SetInteger("idleAnim",0);
		}
		public void ChangeAnimDelay(){
			Invoke ("ChangeIdelAnim", 0.6f);
		}

		public void disableTorchModule(){
			// The torch is hidden only if it is in use and no other item has already taken over;
			// isUsingOtherComponent records the takeover.
			if(Constants.isTourchUsing){
				if(!Constants.isUsingOtherComponent){
					Torch.SetActive(false);
					Constants.isUsingOtherComponent = true;
					playerAnim.SetBool("isHoldingTourch",false);
				}
			}
		}
		public void enableTorchModule(){
			if(Constants.isTourchUsing){
				Constants.isUsingOtherComponent = false;
				playerAnim.SetBool("isHoldingTourch",true);
				Torch.SetActive(true);
			}
		}
		public void ThrowSpearDisable(){
		}
		public void PlayerPhonePose(){
			playerAnim.SetTrigger ("phonePose");
			// Two seconds after the phone pose, TeacherLeaveRoom enables the first EnemyPetrol it
			// finds, which must exist.
			Invoke ("TeacherLeaveRoom", 2f);
		}
	    /// <summary>
	    /// Forces both shared flags on, waits 1 s, then eases the CameraPivot-tagged object's yaw
	    /// toward 120 each frame with t equal to the frame time, and stops once yaw is within
	    /// 119..121.
	    /// </summary>
	    public IEnumerator MoveCamBehindPlayer(){
			lockBool = true;
			lerpCoBool = true;
			yield return new WaitForSeconds(1.0f);
			if (lockBool) {
				GameObject objCam= GameObject.FindGameObjectWithTag ("CameraPivot");

				while (lerpCoBool){
					Vector3 rot = objCam.transform.eulerAngles;
					rot = new Vector3(rot.x, Mathf.LerpAngle(rot.y, 120, Time.deltaTime), rot.z);
					objCam.transform.eulerAngles = rot;
					if(objCam.transform.eulerAngles.y>=119 && objCam.transform.eulerAngles.y<=121)
						lerpCoBool = false;
					
					yield return new WaitForEndOfFrame();
				}
				lerpCoBool = true;
		}
			yield return null;
		}
		public void TeacherLeaveRoom(){
			EnemyPetrol enemy = FindObjectOfType(typeof(EnemyPetrol)) as EnemyPetrol;
			enemy.enabled = true;
		}
		public void StopDance(){
			playerAnim.SetBool ("ChangeColth",false);
		}
		public void ChangeClothDance(){
			playerAnim.SetBool ("ChangeColth",true);
		}

		public void CivilianHandsUp(){
				// Each civilian whose health is above 1 gets a random civilianAlert of 1 or 2,
				// since the int upper bound is exclusive, and its sightviewSprite child is hidden.
				enemiesType = FindObjectsOfType(typeof(EnemiesType)) as EnemiesType[];
				for (int i = 0; i < enemiesType.Length; i++) {
					int civilianAlert = Random.Range(1,3);
					if (enemiesType[i].isCivilian && enemiesType[i].gameObject.GetComponent<HealthController>().health>1
		   				&& enemiesType[i].gameObject.GetComponent<HealthController>().health>1) {
						enemiesType[i].gameObject.GetComponent<Animator>().SetInteger("civilianAlert",civilianAlert);
					    enemiesType[i].gameObject.transform.FindChild("sightviewSprite").gameObject.SetActive(false);

					}
				}     
		}
        public void ShowTimer()
        {
            Timer.SetActive(true);
			// The HUD timer runs as a coroutine on this component, so it stops if this object is
			// disabled.
			StartCoroutine(HUD.startTimer());
        }
        public void EnableRobberyHand()
        {
            // The robbery hands and cash are shown and hidden together; the cash only changes on
            // the bank level.
            EnableCash();
            robberyLeftHand.SetActive(true);
            robberyRightHand.SetActive(true);
        }
        public void DisableRobberyHand(){
			DisableCash();
			robberyLeftHand.SetActive(false);
			robberyRightHand.SetActive(false);
        }

		public void EnableCash(){
			if(Constants.Selected_Level==Constants.bankLevel){
				cash.SetActive(true);
			}
		}

        public void DisableCash()
        {
			if(Constants.Selected_Level==Constants.bankLevel){
				cash.SetActive(false);
			}
        }

        #endregion


    #endregion
}
