using System;
using UnityEngine;

/// <summary>
/// The player's car: speed in km/h from the pedals, moving along z, steered across x within the road.
/// GameMgr sets its stats at the start and reads the rest every frame.
/// </summary>
public class LineCarControl : MonoBehaviour
{
    #region Property
    [HideInInspector]
    public float MaxSpeed;
    [HideInInspector]
    public float Brake;
    [HideInInspector]
    public float Acc;
    [HideInInspector]
    public float Fuel;
    [HideInInspector]
    public float CurrentSpeed;
    [HideInInspector]
    public int m_GearNum = 1;
    [HideInInspector]
    public bool useFull;

    /// <summary>
    /// km/h lost per second with no pedal held.
    /// </summary>
    public float slowDown = 10;
    /// <summary>
    /// Sideways metres per second while steering.
    /// </summary>
    public float steerSpeed = 6;
    /// <summary>
    /// The car's x stays within plus or minus this.
    /// </summary>
    public float roadWidth = 5;
    /// <summary>
    /// km/h of each gear.
    /// </summary>
    public float gearSpeed = 25;
    public int gearCount = 6;

    public bool isMoto;
    public Rigidbody rigi;
    public Collider collider;
    public LineCarAudio lineCarAudio;
    public AudioSource fullAudioSource;
    public GameObject Body;
    public GameObject carLight;
    public GameObject flame;
    public Camera backCamera;
    public Transform cameraContnier;
    public Transform cameraFollow1;
    public Transform cameraFollow2;
    public Transform cameraFollow3;

    /// <summary>
    /// Tilt of the body, in degrees, for the camera view in use: X when a pedal is held, Y and Z
    /// while steering.
    /// </summary>
    [HideInInspector]
    public float bodyRotationX;
    [HideInInspector]
    public float bodyRotationY;
    [HideInInspector]
    public float bodyRotationZ;
    #endregion

    #region UnityMethod
    private void Awake()
    {
        GameMgr.Instance.lineCarControl = this;
    }

    /// <summary>
    /// Hitting an AI car ends the run: physics off, the car stopped and its body knocked aside.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponent<CarAI>() == null)
        {
            return;
        }
        SoundManager.Instance.PlayAudio(MusicName.Collsion);
        rigi.isKinematic = true;
        collider.isTrigger = true;
        CurrentSpeed = 0;
        float side = transform.position.x < collision.transform.position.x ? -1 : 1;
        Body.transform.localPosition = new Vector3(side, 0, 0);
        GamePlay.Instance.gameObject.SetActive(false);
        GameMgr.Instance.CarCollisionOver(collision.gameObject);
    }
    #endregion

    #region Method
    /// <summary>
    /// One frame of driving; steer is -1 left, 0 or 1 right. The brake wins over the throttle.
    /// </summary>
    public void Move(bool throttle, bool brake, float steer)
    {
        // Physics is off after a crash, so the car stays where it stopped.
        if (rigi.isKinematic)
        {
            return;
        }
        float pedal = brake ? -Brake : throttle ? Acc : -slowDown;
        CurrentSpeed = Math.Clamp(CurrentSpeed + pedal * Time.deltaTime, 0, MaxSpeed);
        m_GearNum = Math.Min(gearCount, 1 + (int)(CurrentSpeed / gearSpeed));

        Vector3 p = transform.position;
        p.z += CurrentSpeed / 3.6f * Time.deltaTime;
        p.x = Math.Clamp(p.x + steer * steerSpeed * Time.deltaTime, -roadWidth, roadWidth);
        transform.position = p;
        Body.transform.rotation = Quaternion.Euler(brake ? bodyRotationX : throttle ? -bodyRotationX : 0,
            steer * bodyRotationY, -steer * bodyRotationZ);
    }
    #endregion
}
