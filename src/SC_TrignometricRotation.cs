using UnityEngine;

public class SC_TrignometricRotation : MonoBehaviour
{
    //We write the angle display values (public variables) that the script will apply to the rotation of the target object
    public Vector3 AngleLimit;
    //the frequency of the movement
    public Vector3 RotationFrequency;

    //Final values of rotation according to calculation
    private Vector3 FinalRotation;
    //The initial values before the rotation of the target object
    //Important so that we can rotate on the basis of its original rotation.
    private Vector3 StartRotation;

    void Start()
    {
        StartRotation = transform.localEulerAngles;
    }

    void Update()
    {
        // Each axis swings by up to plus or minus AngleLimit around its start angle. For example,
        // frequency 2 gives a period of pi, about 3.14 s, and limit 15 keeps the angle within 15
        // degrees of the start.
        FinalRotation.x = StartRotation.x + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.x) * AngleLimit.x;
        FinalRotation.y = StartRotation.y + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.y) * AngleLimit.y;
        FinalRotation.z = StartRotation.z + Mathf.Sin(Time.timeSinceLevelLoad * RotationFrequency.z) * AngleLimit.z;
        transform.localEulerAngles = new Vector3(FinalRotation.x, FinalRotation.y, FinalRotation.z);
    }
}
