/*
 * Five seconds after start, fades this object to transparent over five seconds.
 */
using UnityEngine;

public class BoxTemp : MonoBehaviour {

    void Start()
    {
        Invoke("After", 5);
    }

    void After()
    {
        iTween.FadeTo(gameObject, iTween.Hash("a", 0, "time", 5));
    }
}
