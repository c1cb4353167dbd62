using UnityEngine;

public class HandCollider : MonoBehaviour
{
    public static bool specialHit;
}
