/*
 * Runs the player character on a CharacterController. Each Update counts down power-up timers and
 * sets forward speed from state, level and a growing play-time factor. It then turns toward the
 * stored forward direction and applies turn, jump, sideways shift, slide and animation before
 * moving. Gestures arrive through SetGestureId, are consumed by whichever step uses them, and any
 * leftover is dropped at the end of the frame. A stall in calcMotion, or an outside call to Dead,
 * sets the dead state; Update then starts ExecuteDeath, which revives once or records the run's
 * stats and shows the fail panel.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour 
{
	private CharacterController controller;
	/// <summary>
	/// Set in Awake; other scripts and PlayerAttribute's setters reach the player only through
	/// this, so the most recently awakened Player is the one used.
	/// </summary>
	public static Player self;

   public PlayerState m_playerState;
    public enum HitWallDir
    {
        none,left,right,front,
    }


    /// <summary>
    /// Power-up timers in seconds: each is active while above zero, counts down every frame in
    /// applyState and is set to -1 by Init.
    /// </summary>
    public float accelerationLastTime;
    public float magnetLastTime;
    public float invincibleLastTime;
    /// <summary>
    /// Counts down only while positive and calls RecoverGameTime when it reaches zero.
    /// </summary>
    float slowStopTime;

    /// <summary>
    /// Forward speed used instead of the normal speed while accelerationLastTime is positive.
    /// </summary>
    public float m_accelerationSpeed;
	public float m_shiftSpeed = 400;
	public float m_rotationSpeed = 10f;
	public float m_moveSpeed = 15f;
	public float jumpSpeed = 1000f;
	public float m_jumpGravity = 5f;
	public float m_normalGravity = 500f;
	public float m_jumpLastTime = 1f;
    /// <summary>
    /// While Time.time is below this, applyJump holds vertical speed at jumpSpeed; -1 ends the hold
    /// at once.
    /// </summary>
    [HideInInspector]
	public float m_jumpStopTime = float.MinValue;
    public float maxFallSpeed = 200f;
	public float downLastTime;
	/// <summary>
	/// Speed factor that grows by 0.002 per second in the normal state and stays within 1..2, so
	/// going from 1 to 2 takes 500 seconds and the default speed of 15 reaches 30.
	/// </summary>
	public float playTime = 1f;
	private Vector3 moveDirection = Vector3.forward;

    public bool canRun;
	/// <summary>
	/// Jump buffer: an up gesture sets it to 0.1 s, so a jump starts if the player is on the ground
	/// within that time.
	/// </summary>
	float doingJumpTime;
    [HideInInspector]
	public bool doingJump;
	/// <summary>
	/// Set by a down gesture during a jump; it makes gravity five times stronger until landing.
	/// </summary>
	bool quickFall;
	
	
	public Transform m_headTransform;
	Vector3 m_forwardDirection;
	public Transform m_curRoad;
	float m_curRoadStep;


	/// <summary>
	/// -1 is left, 1 is right and 0 is none; a direction is kept only while turnDelayTime is
	/// positive.
	/// </summary>
	int turnDirection;
	bool canTurn;
	public enum TurnType
	{
		none,left,right,both,turned
	}
	/// <summary>
	/// Set by turn boxes in OnTriggerEnter and cleared when a turn is taken, so one box allows one
	/// turn.
	/// </summary>
	TurnType turnType;

	float turnDelayTime;
	
	Transform tr;

	public Transform[] rolesTrans;
    public GameObject invincibleObj;
    public GameObject magnetObj;
    Transform curRoleTrans;

    public Transform startRoad;
    /// <summary>
    /// Spawn point for a revive, taken from the last end marker passed; null means the starting
    /// pose.
    /// </summary>
    Transform reviveTrans;

	/// <summary>
	/// Gesture for the current frame only; steps that act on it set it back to none.
	/// </summary>
	Gesture m_gestureId;
	
	
	ModelControl modelControl;

	Quaternion m_targetRot;
	
	
	//for revive use
	
	private Vector3 initLocation;
	private Quaternion initRotation;

    public PlayerAttribute attribute;
    [HideInInspector]
    public int curLevel;
    public AudioSource fireSound;
    public AudioSource waterSound;
    public AudioSource backgroundSound;
	
	/// <summary>
	/// Seconds since the dead state began; ExecuteDeath starts once this reaches 1.
	/// </summary>
	float timeAfterDead;

    /// <summary>
    /// hitPoint and hitNormal are only drawn, by OnDrawGizmos while dead.
    /// </summary>
    [HideInInspector]
    public Vector3 hitPoint;
    [HideInInspector]
    public Vector3 hitNormal;
    /// <summary>
    /// Position at the previous calcMotion, used to measure the last frame's forward progress.
    /// </summary>
    Vector3 preLocation;
    bool canExecuteDeath = true;
    /// <summary>
    /// Counts consecutive normal-state frames with less than 0.1 units of forward progress; three
    /// in a row kill the player.
    /// </summary>
    int cantMoveCount;
    /// <summary>
    /// Index into rolesTrans used by Awake. Because it is static, a value set with SetMyRole
    /// carries over to later Player instances. The default of 9 needs at least ten entries.
    /// </summary>
    public static int my_Role	= 9;

	/// <summary>
	/// Order matters: tr, initLocation and the new PlayerAttribute must exist before SetModel runs
	/// and before Start's Init reads them.
	/// </summary>
	void Awake(){
		self = this;
       controller=GetComponent<CharacterController>();
	   tr = transform;
       attribute = new PlayerAttribute();
	   initLocation = tr.position;
	   initRotation = tr.rotation;
       SetModel(my_Role);
       m_targetRot = tr.rotation;
    }
	
	void Start () 
	{
       Init();

    }
   
    void Update()
    {
        if (m_playerState == PlayerState.dead)
        {
            // ExecuteDeath starts once, about one second after death; canExecuteDeath stops it
            // from starting again.
            if (timeAfterDead >= 1&&canExecuteDeath)
            {
                StartCoroutine(ExecuteDeath());
                canExecuteDeath = false;
            }
            timeAfterDead += Time.deltaTime;

            return;

        }
        else if (m_playerState == PlayerState.pause)
        {
            return;
        }
        
        // Returning here also skips the gesture reset at the end of Update, so a gesture sent now
        // waits until time resumes.
        if (Time.timeScale == 0)
        {
            return;
        }

       // applyState runs first, so the acceleration timer checked below has already been counted
       // down for this frame.
       applyState();
        if (m_playerState == PlayerState.idle)
        {
            // Idle runs at 40 % of base speed; for example, 15 × 0.4 = 6 units per second.
            moveDirection.z = m_moveSpeed * 0.4f;
        }
		else if(accelerationLastTime>0)
		{
			    moveDirection.z = m_accelerationSpeed;
		}
        else
        {
            // Example: base speed 15 with playTime 1.2 gives 18; on level 2 that becomes max(18 −
            // 20, 6) = 6.
            moveDirection.z = m_moveSpeed * playTime;
            if (curLevel == 2)
            {
                // Level 2 takes 20 off the speed, but never goes below the idle speed.
                moveDirection.z = Mathf.Max(moveDirection.z - 20, m_moveSpeed * 0.4f);
            }
            if (m_playerState == PlayerState.normal)
            {

                playTime += Time.deltaTime * 0.002f;
                playTime = Mathf.Clamp(playTime, 1, 2);
            }

        }

		
		// Landing ends any jump or quick fall and clears vertical speed before applyJump may start
		// a new jump.
		if( controller.isGrounded )
		{
		    
			doingJump = false;
			quickFall = false;
			moveDirection.y = 0f;

		}
		// The body eases toward the stored forward direction, which applyTurn changes by a right
		// angle.
		m_targetRot = Quaternion.LookRotation(m_forwardDirection, Vector3.up);
		

        float turnSpeed = m_rotationSpeed;
        if(accelerationLastTime>0)
        {
            // Quaternion.Lerp clamps its factor to 1, so this bonus makes turns snap instantly
            // while accelerating. Normally 10 × 0.016 s covers about 16 % of the remaining angle
            // per frame.
            turnSpeed+=100000;
        }
        tr.rotation = Quaternion.Lerp(tr.rotation, m_targetRot, turnSpeed * Time.deltaTime);
       
		// Order matters: applyJump consumes a down gesture during a jump as a quick fall, so
		// applyDown only slides when not jumping. applyAnimation then picks the clip from the
		// timers set above.
		applyTurn();
        applyJump();
		applyShift();
        applyDown();
	    applyAnimation();

        
    
        
         // moveDirection is in local space; TransformDirection turns it into world space with the
         // rotation just applied.
         Vector3 myMoveDirection = tr.TransformDirection(moveDirection) * Time.deltaTime;
               
       
        // calcMotion runs before Move, so it measures how far the previous frame's Move actually
        // got.
        calcMotion();

        controller.Move(myMoveDirection);




		// A gesture that no step used is dropped here rather than carried into the next frame.
		m_gestureId = Gesture.none;
    }
    /// <summary>
    /// Accelerate boxes count only while accelerating, and ordinary turn boxes only while not. In
    /// both cases the collider name picks the allowed turn, and any name other than turn_both or
    /// turn_left means right.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
		if (other.CompareTag("accalerate_box")&&accelerationLastTime>0)
		{
			if(other.name.Equals("turn_both"))
			{
				turnType = TurnType.both;
			}
			else if(other.name.Equals("turn_left"))
			{
				turnType = TurnType.left;
			}
			else
			{
				turnType = TurnType.right;
			}
        }
		else if (other.CompareTag("turn box")&&accelerationLastTime <= 0)
		{  
			if(other.name.Equals("turn_both"))
			{
				turnType = TurnType.both;
            }
            else if (other.name.Equals("turn_left"))
            {
                turnType = TurnType.left;
            }
            else
            {
                turnType = TurnType.right;
            }
        }
        else if (other.CompareTag("end"))
        {
            // An end marker with children stores its first child as the revive point, otherwise
            // the marker itself.
            if (other.transform.GetChildCount() > 0)
            {
                reviveTrans = other.transform.GetChild(0);
            }
            else
            {
                reviveTrans = other.transform;
            }
            // Only end markers whose name is longer than three characters are reported to
            // MapManager.
            if (other.name.Length > 3)
            {
                MapManager.self.TriggerEnd(other.gameObject);
            }
        }
    }
	/// <summary>
	/// Timers are not floored and keep dropping below zero; starting a power-up overwrites the
	/// value.
	/// </summary>
	void applyState()
    {
        magnetLastTime -= Time.deltaTime;
        accelerationLastTime -= Time.deltaTime;
        invincibleLastTime -= Time.deltaTime;
        if (slowStopTime > 0)
        {
            slowStopTime -= Time.deltaTime;
            if (slowStopTime <= 0)
            {
                RecoverGameTime();
            }
        }
        // The effect objects mirror the timers every frame.
        invincibleObj.SetActiveRecursively(invincibleLastTime > 0);
        magnetObj.SetActiveRecursively(magnetLastTime > 0);

        // Level 1 keeps the water sound playing and level 3 the fire sound; other levels add none.
        switch (curLevel)
        {
            case 1:
                if (!waterSound.isPlaying&&SoundOpen.isSoundOpen)
                {
                    waterSound.Play();
                }
                break;
            case 2:
                break;
            case 3:
                if (!fireSound.isPlaying&&SoundOpen.isSoundOpen)
                {
                    fireSound.Play();
                }
                break;
        }
        // Background music starts only after the camera's start sound has finished.
        if (smoothfollow.self.startSound.isPlaying)
        {
            return;
        }
        if (!backgroundSound.isPlaying&&SoundOpen.isSoundOpen)
        {
            backgroundSound.Play();
        }

    }
	void applyShift()
	{
		switch(m_playerState)
		{
		    case PlayerState.pause:
            
                return;
		}
        
		// Sideways speed is recomputed each frame, not accumulated: device tilt clamped to ±0.5
		// plus the horizontal axis, each scaled by 400. For example, tilt 0.8 and axis 1 give 0.5
		// × 400 + 400 = 600.
		moveDirection.x = Mathf.Clamp(Input.acceleration.x, -0.5f, 0.5f)* m_shiftSpeed;
        moveDirection.x +=Input.GetAxis("Horizontal") *m_shiftSpeed;
        
	}
    /// <summary>
    /// Up gestures are buffered for 0.1 s. A jump sets vertical speed to jumpSpeed and holds it
    /// there for m_jumpLastTime seconds before gravity pulls it down.
    /// </summary>
    void applyJump()
    {
        if (m_gestureId == Gesture.up)
        {
            
            doingJumpTime = 0.1f;


        }
        if (m_gestureId == Gesture.down)
        {
            if (doingJump)
            {
                quickFall = true;
                m_jumpStopTime = -1;
                m_gestureId = Gesture.none;
            }
        }
        if (controller.isGrounded && doingJumpTime > 0)
        {
            moveDirection.y = jumpSpeed;
            m_gestureId = Gesture.none;
            doingJumpTime = -1;
            m_jumpStopTime = Time.time + m_jumpLastTime;
            doingJump = true;
            quickFall = false;
            modelControl.StopPlay();
            modelControl.JumpSound();
        }

        if (doingJumpTime > 0)
        {
            doingJumpTime -= Time.deltaTime;
        }

        if (quickFall)
        {
           
            // Quick fall pulls down at 5 × 500 = 2500 units per second squared by default.
            moveDirection.y -= m_normalGravity * 5 * Time.deltaTime;
        }
        else if (m_jumpStopTime > Time.time)
        {
            moveDirection.y = jumpSpeed;
        }
        else if (!controller.isGrounded)
        {
           
            // Normal gravity applies only in the air, because Update has already zeroed vertical
            // speed on the ground.
            moveDirection.y -= m_normalGravity  * Time.deltaTime;
        }
    }
    void applyTurn()
    {
        if (m_gestureId == Gesture.left)
        {
            m_gestureId = Gesture.none;

            turnDirection = -1;
            // A left or right swipe stays valid for 0.1 s, and is used only if a turn box has set
            // a turnType allowing that side in that time.
            turnDelayTime = 0.1f;

        }
        else if (m_gestureId == Gesture.right)
        {
            m_gestureId = Gesture.none;
            turnDirection = 1;
            turnDelayTime = 0.1f;


        }
        if (turnDelayTime > 0)
        {
            turnDelayTime -= Time.deltaTime;
        }
        else
        {
            turnDirection = 0;
        }
        // A buffered swipe turns only if the current box allows that side. The new heading is the
        // body's right vector times the direction, measured from the current facing, which may
        // still be easing from an earlier turn.
        if (turnDirection != 0 && (turnType == TurnType.both || turnType == (turnDirection < 0 ? TurnType.left : TurnType.right)))
        {
                SetForwardDirection(tr.right * turnDirection);
                turnDirection = 0;
                turnType = TurnType.none;
        }
    }
    /// <summary>
    /// A slide lasts 1 second, and a new one starts only after the previous slide timer has run
    /// out.
    /// </summary>
    void applyDown()
    {
        if (m_gestureId == Gesture.down && downLastTime < 0)
        {
            m_gestureId = Gesture.none;
            downLastTime = 1f;

            modelControl.playSlide();

        }
    }


    /// <summary>
    /// Priority: a running slide blocks all other clips, then jump, then skate while accelerating,
    /// otherwise run. The slide timer is counted down here.
    /// </summary>
    void applyAnimation()
    {
        if (downLastTime > 0)
        {
            downLastTime -= Time.deltaTime;
        }
        else if (doingJump)
        {
            modelControl.playJump();
        }
        else if (accelerationLastTime > 0)
        {
           
            modelControl.playSkate();
        }
        else
        {
            
            modelControl.playRun();
        }
    }
    

    
    void calcMotion()
    {
        if (m_playerState != PlayerState.normal)
        {
            return;
        }
        // Forward progress is the last frame's displacement projected on the heading, so sideways
        // shifting and falling do not count.
        Vector3 moveVector = tr.position -preLocation;

        preLocation = tr.position;
        
        float distance = Vector3.Dot(tr.forward, moveVector);
        // Under 0.1 units in a frame counts as blocked, which at 60 frames per second is below 6
        // units per second. Three blocked frames in a row are treated as hitting a wall.
        if (distance < 0.1f)
        {
            cantMoveCount++;
            if (cantMoveCount >= 3)
            {
                Dead(true);
                cantMoveCount = 0;
            }
        }
        else
        {
            // Distance and score both add the step along the heading.
            attribute.CurDistance += distance;
            attribute.CurScore += distance;
            cantMoveCount = 0;
        }
        
    }
    /// <summary>
    /// Only plays the fall sound; the player's state is unchanged.
    /// </summary>
    public void FallDead()
    {
        modelControl.FallSound();
    }
	public void OnHurt()
	{
		modelControl.HitWallSound();
        // Going through the Armor setter also swaps the clothes texture.
        attribute.Armor--;
	}
    public void ChangeClothes(int index)
    {
        modelControl.ChangeClothes(index);
    }

    /// <summary>
    /// Repeat calls while dead are ignored. Setting the state is enough: Update then waits one
    /// second and starts ExecuteDeath.
    /// </summary>
    public void Dead(bool _isHitWall)
    {
        
        if (m_playerState == PlayerState.dead)
        {
            return;
        }
        if (_isHitWall)
        {
            modelControl.HitWallSound();
        }
        else
        {
            modelControl.FallSound();
        }
        modelControl.playDeath();
        Debug.Log("Play Death");
        
        m_playerState = PlayerState.dead;        
    }
   
    
    IEnumerator ExecuteDeath()
    {

        // Yielding a number waits one frame before the ragdoll is enabled.
        yield return 1;
        
        modelControl.EnableRagdoll();

        yield return new WaitForSeconds(1);
        

        // The Revivable flag is cleared before reviving, so one flag grants one revive.
        if (attribute.Revivable)
        {
            attribute.Revivable = false;
            
            Revive();
        }
        else
        {
                checkMission();
                // The run's coins are added to the persistent crystal total after the records are
                // updated.
                PersistValues.self.CryStal += attribute.CurCoin;
                PanelManager.me.ShowFail();
        }
       
        
    }

    /// <summary>
    /// Places the player at the revive point, or at the start if there is none, and re-arms
    /// canExecuteDeath so the dead branch in Update can run again.
    /// </summary>
    void Revive()
    {
        
        modelControl.DisableRagdoll();

        if (reviveTrans == null)
        {
            tr.position = initLocation;
            tr.rotation = initRotation;
        }
        else
        {
            tr.position = reviveTrans.position;
            tr.rotation = reviveTrans.rotation;
        }
        // After a revive the runner is invincible for 2 seconds. It waits out the countdown paused,
        // and a later death ends the run again.
        invincibleLastTime = 2;
        m_playerState = PlayerState.pause;
        canExecuteDeath = true;
        m_forwardDirection = tr.forward;
        RunningPanel.self.Revive();
	}
	
	
	/// <summary>
	/// Best values change only when beaten; then run counters and totals are added. Distance and
	/// score are truncated, so 123.9 becomes 123. Every total threshold already reached is reported
	/// again at the end of each run.
	/// </summary>
	void checkMission()
	{
		if(PersistValues.self.MaxCoin < attribute.CurCoin)
		{
			PersistValues.self.MaxCoin = attribute.CurCoin;
		}
		if(PersistValues.self.MaxDistance < attribute.CurDistance)
		{
			PersistValues.self.MaxDistance =(int) attribute.CurDistance;
		}
		if(PersistValues.self.MaxScore < attribute.CurScore)
		{
			PersistValues.self.MaxScore = (int)attribute.CurScore;
		}
        PersistValues.self.PlayTime++;
        PersistValues.self.TotalCoin+= attribute.CurCoin;
		PersistValues.self.TotalDistance+= (int)attribute.CurDistance;
        if (PersistValues.self.TotalDistance >= 1000)
        {
           PanelManager.me.AchievementUnlock("30001");
        }
        if (PersistValues.self.TotalDistance >= 10000)
        {
           PanelManager.me.AchievementUnlock("30002");
        }
        if (PersistValues.self.TotalDistance >= 100000)
        {
            PanelManager.me.AchievementUnlock("30003");
        }
        if (PersistValues.self.TotalDistance >= 1000000)
        {
            PanelManager.me.AchievementUnlock("30004");
        }
        if (PersistValues.self.TotalCoin >= 100)
        {
            PanelManager.me.AchievementUnlock("30101");
        }
        if (PersistValues.self.TotalCoin >= 1500)
        {
            PanelManager.me.AchievementUnlock("30102");
        }
        if (PersistValues.self.TotalCoin >= 10000)
        {
            PanelManager.me.AchievementUnlock("30103");
        }
        if (PersistValues.self.TotalCoin >= 100000)
        {
            PanelManager.me.AchievementUnlock("30104");
        }
 		PanelManager.me.ReportHighScore((int)attribute.CurScore);
		PanelManager.me.ReportRichList(PersistValues.self.TotalCoin);
	}
    
	
	/// <summary>
	/// Slow motion at 0.3 speed. slowStopTime is counted down with scaled deltaTime, so its one
	/// second lasts about 1 / 0.3 ≈ 3.3 real seconds.
	/// </summary>
	public void SlowGameTime()
	{
		Time.timeScale = 0.3f;
		slowStopTime = 1;
	}
    /// <summary>
    /// A 0.3 s acceleration burst that uses the same timer as the accelerate power-up.
    /// </summary>
    public void FastGameTime()
    {
        accelerationLastTime = 0.3f;
    }
	public void RecoverGameTime()
	{
		Time.timeScale = 1f;
	}
	
    /// <summary>
    /// Input is ignored while dead or paused, so nothing queues during the revive pause.
    /// </summary>
    public void SetGestureId(Gesture _gesture)
    {
        if (m_playerState == PlayerState.dead || m_playerState == PlayerState.pause)
        {
            return;
        }
        m_gestureId = _gesture;
    }

    

	public void SetForwardDirection(Vector3 forward)
	{
		m_forwardDirection = forward;
	}
	public Vector3 GetForwardDirection()
	{
		return m_forwardDirection;
	}

  
  
	
	public bool isOnGround()
	{
		return controller.isGrounded;
    }


    /// <summary>
    /// Each power-up lasts 9 seconds plus the table bonus for the current level of its upgrade id.
    /// </summary>
    public void activeMagnetMode()
    {
        magnetLastTime = 9+UpgradeItem.magnetLastTime[UpgradeItem.GetLevelById("80000")];
    }
    public void activeInvincibleMode()
    {
        invincibleLastTime = 9 + UpgradeItem.invincibleLastTime[UpgradeItem.GetLevelById("80001")];
    }
    public void accelerateMode()
    {
        accelerationLastTime = 9 + UpgradeItem.accelerationLastTime[UpgradeItem.GetLevelById("80002")];
    }
	public void Restart()
	{
		Init();
	}
    /// <summary>
    /// Resets all run state and leaves the player paused; the run begins when the camera's StartRun
    /// sets the normal state. It needs attribute and Player.self from Awake, because the Armor
    /// setter in ResetAttribute calls back into ChangeClothes.
    /// </summary>
    public void Init()
    {
        Debug.Log(my_Role);
        canExecuteDeath = true;
        timeAfterDead = 0;
        Time.timeScale = 1;
        curLevel = 1;
        playTime = 1;
        accelerationLastTime = -1;
        magnetLastTime = -1;
        invincibleLastTime = -1;
        doingJumpTime = -1;
        m_jumpStopTime = -1;
        downLastTime = -1;
        turnDirection = 0;
        turnType = TurnType.none;

        m_gestureId = Gesture.none;
        m_curRoadStep = 0;
        attribute.ResetAttribute();
        InitPlayerLocation();
        smoothfollow.self.Reset();
        reviveTrans = null;
        invincibleObj.SetActiveRecursively(false);
        magnetObj.SetActiveRecursively(false);

        startRoad.gameObject.SetActiveRecursively(true);


        SetForwardDirection(tr.forward);
        turnDirection = 0;
        turnType = TurnType.none;
        m_playerState = PlayerState.pause;
        
        modelControl.DisableRagdoll();
    }
	public void InitPlayerLocation()
	{
		tr.position = initLocation;
		tr.rotation = initRotation;
		// preLocation is reset as well, so the first calcMotion does not count the move back to
		// the start as progress.
		preLocation = initLocation;
	}
	/// <summary>
	/// Hides the previous role, parents the chosen one to the player at the player's pose, and
	/// takes its ModelControl, through which every animation and sound call goes.
	/// </summary>
	public void SetModel(int index)
	{
        if (curRoleTrans != null)
        {
            curRoleTrans.gameObject.SetActiveRecursively(false);
        }
		curRoleTrans = rolesTrans[index];
        curRoleTrans.position = tr.position;
        curRoleTrans.rotation = tr.rotation;
        curRoleTrans.parent = tr;
        modelControl = curRoleTrans.GetComponent<ModelControl>();
        curRoleTrans.gameObject.SetActiveRecursively(true);
        modelControl.DisableRagdoll();

	}
    
    void OnDrawGizmos()
    {
        if (m_playerState == PlayerState.dead)
        {
            Gizmos.color = Color.red;

            Gizmos.DrawSphere(hitPoint, 1);
            Gizmos.DrawLine(hitPoint, hitPoint + hitNormal * 10);
        }
    }

    public Transform GetLast()
    {
        return Player.self.transform;
    }

    /// <summary>
    /// The up gesture is accepted only if the state is no longer dead or paused by now; otherwise
    /// SetGestureId drops it.
    /// </summary>
    public void Revived()
    {
        canExecuteDeath = true;
        Player.self.SetGestureId(Gesture.up);
    }

    public void SetMyRole(int role)
    {
        my_Role = role;
    }
}
