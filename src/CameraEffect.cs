/*
 * Follows a target each frame, easing toward a point yOffset above and distance behind it, rotated
 * about z by rotZVal, while looking at the target raised by lookOffset. CharacterControl changes
 * these fields for finishing moves.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour
{

    public static CameraEffect _instance;

    public Transform target;
    public float yOffset;
    public float distance;
    public float yVelocity;
    public float smooth;

    public float valVelocity;
    public float lookOffset;
    public float valVelocity1;
    public float rotateYVal;

    public float camDistanceVal;

    public float rotZVal;
    float speedOfCamMovement;


    void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    void OnDisable()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    // Use this for initialization
    void Start()
    {
        // The follow rate starts at 0.1 and grows by 0.5 per second until it reaches at least 1,
        // so after one second the camera lerps at about 0.6 times deltaTime.
        speedOfCamMovement = 0.1f;
    }

    // Update is called once per frame
    void Update()
    {
        rotateYVal = Mathf.PingPong(Time.time, 4);


        // Eases the amount OnPunch adds back toward 0, with a smoothing time of 0.6 seconds.
        camDistanceVal = Mathf.SmoothDamp(camDistanceVal, 0, ref valVelocity, 0.6f);


        if (speedOfCamMovement < 1)
        {
            speedOfCamMovement = speedOfCamMovement + Time.deltaTime * 0.5f;
        }
        Vector3 position = target.position;
        position += Quaternion.Euler(0, 0, rotZVal) * new Vector3(0, yOffset, -distance);
        transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * speedOfCamMovement);
        transform.LookAt(target.position + new Vector3(0, lookOffset, 0));
    }

    public void CametaEffectShake()
    {
    }
}
