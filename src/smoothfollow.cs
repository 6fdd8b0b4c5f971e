/*
 * Controls the main camera. After Reset it wanders along a looping spline while looking at the
 * target, until StartRun switches to follow mode and puts the player in the normal state.
 * Following keeps the camera a set distance behind the target's yaw, easing yaw and height by the
 * current level's damping, and can add a vertical shake. Per-level settings also set fog, the far
 * clip plane and the player's jump speed.
 */
using UnityEngine;

public class smoothfollow : MonoBehaviour
{
    public static smoothfollow self;
    public CameraAttribute attribute1;
    public CameraAttribute attribute2;
    public CameraAttribute attribute3;
    public CameraAttribute curAttribute;
    public bool iflook;
    
    public float m_shakeSize;
    public float m_shakeTime;
    public float m_shakeInterval;
    public float m_nextShakeTime;
    public bool m_ifMonsterCome;
    public bool ifShake;
    public SplineController pathController;
    bool isWander;
    public float wanderSpeed = 0.05f;
    float wanderTime;
    public AudioSource wanderSound;
    public AudioSource startSound;
    void Awake()
    {
       
       
        // self is set in Awake because Player's Init, run from Player.Start, calls Reset through
        // it.
        self = this;
          tr = transform;
        initPos = tr.position;
        initRot = tr.rotation;
       
    }
    void Start () 
    {
       
        // Reset runs both here and from Player.Init, so it runs twice at startup.
        target = Player.self.m_headTransform;
       
        Reset();
        pathController.Setup();
    }
	
	// Update is called once per frame
	void LateUpdate () 
    {
        if (isWander)
        {

            Player.self.backgroundSound.Stop();
            // The path position wraps from 1 back to 0; at the default speed of 0.05, one loop
            // takes 20 seconds.
            wanderTime += Time.deltaTime * wanderSpeed;

            tr.position = pathController.getPoint(Mathf.Repeat(wanderTime,1));

            tr.LookAt(target);
            if (Player.self.backgroundSound.isPlaying)
            {
                Player.self.backgroundSound.Stop();
            }
            if (!SoundOpen.isSoundOpen)
            {
                wanderSound.Stop();
            }
            if (!wanderSound.isPlaying&&SoundOpen.isSoundOpen)
            {
                wanderSound.Play();
            }
        }
        // Example: with distance 35 and an eased yaw of 0, the camera sits 35 units behind the
        // target along −z; heightDamping 30 at 0.016 s closes 48 % of the height gap per frame.
        if (iflook)
        {
            
            
            wantedRotationAngle = target.eulerAngles.y;
            wantedHeight = target.position.y + curAttribute.height;
            
            currentRotationAngle = tr.eulerAngles.y;
            currentHeight = tr.position.y;
            
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, curAttribute.rotationDamping * Time.deltaTime);
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, curAttribute.heightDamping * Time.deltaTime);


            currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);


            

            tr.position = target.position;
            tr.position -= currentRotation * Vector3.forward * curAttribute.distance;
            // The height is replaced afterwards, so only the horizontal offset follows the yaw.
            tr.position = new Vector3(tr.position.x, currentHeight, tr.position.z);

            tr.LookAt(target);
        }

        // Until shakeTime, each frame adds a random offset of up to m_shakeSize along the camera's
        // up axis, on top of the follow placement.
        if (shakeTime > Time.time)
        {
            float ranValue = Random.Range(m_shakeSize, -m_shakeSize);
            tr.position += tr.up * ranValue;
        }
        // While the monster flag is on, a new shake starts every m_shakeInterval seconds.
        if (m_ifMonsterCome)
        {
            if (m_nextShakeTime < Time.time)
            {
                ShakeCamera();
                m_nextShakeTime = Time.time + m_shakeInterval;
            }
        }
    }
    public void setlook()
    {
        iflook = true;
        GetComponent<Animation>().Stop();
    }
    public void notsetlook()
    {
        iflook = false;
    }
    public void LookGirl()
    {
        GetComponent<Animation>().Play("camera_to_shopGirl");
    }
    /// <summary>
    /// Values other than 1 to 3 keep the current set but still reapply it. Once this runs, the
    /// player's jump speed comes from the level's camera settings.
    /// </summary>
    public void SetCurAttribute(int _level)
    {
        switch (_level)
        {
            case 1:
                curAttribute = attribute1;
                break;
            case 2:
                curAttribute = attribute2;
                break;
            case 3:
                curAttribute = attribute3;
                break;
        }
        RenderSettings.fogColor = curAttribute.fogColor;
        RenderSettings.fogStartDistance = curAttribute.fogStart;
        RenderSettings.fogEndDistance = curAttribute.fogEnd;
        Camera.main.farClipPlane = curAttribute.cameraFarValue;
        Player.self.jumpSpeed = curAttribute.jumpSpeed;

    }
    public void ShakeCamera()
    {
        shakeTime = Time.time + m_shakeTime;
    }
    public void setTarget(GameObject see)
    {
        target = see.transform;
    }
    public void Reset()
    {
        iflook = false;
        isWander = true;
        wanderTime = 0;
        SetCurAttribute(1);
        MapManager.self.StartInitRoads();
    }
    float shakeTime;
    Transform tr;
    Transform target;
    float wantedRotationAngle;
    float wantedHeight;
    float currentRotationAngle;
    float currentHeight;
    Quaternion currentRotation;
    Quaternion initRot;
    Vector3 initPos;
    /// <summary>
    /// Moves the player from the paused state left by Init into the running state.
    /// </summary>
    public void StartRun()
    {
        target =Player.self.m_headTransform;
        iflook = true;
        isWander = false;
        Player.self.m_playerState = PlayerState.normal;
        if (wanderSound.isPlaying&&SoundOpen.isSoundOpen)
        {
            wanderSound.Stop();
        }
        if (SoundOpen.isSoundOpen)
        {
            startSound.Play();
        }

    }
}
