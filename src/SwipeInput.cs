using UnityEngine;

/// <summary>
/// Reads a touch from press to release and gives the fighter on this object a swipe: mostly
/// sideways is left or right (raised when it also goes up), mostly upright is up or down, and a
/// short touch taps the half of the screen it is on.
/// </summary>
public class SwipeInput : MonoBehaviour
{
    public float minSwipe = 50;
    Vector3 downPos;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            downPos = Input.mousePosition;
        }
        if (!Input.GetMouseButtonUp(0) || !GameManager.usecontrol)
        {
            return;
        }
        CharacterControl control = GetComponent<CharacterControl>();
        Vector3 d = Input.mousePosition - downPos;
        if (d.magnitude < minSwipe)
        {
            control.TakeInputSwipe(downPos.x < Screen.width / 2 ? swipes.tapLeft : swipes.tapRight);
        }
        else if (Mathf.Abs(d.x) < Mathf.Abs(d.y) / 2)
        {
            control.TakeInputSwipe(d.y > 0 ? swipes.up : swipes.down);
        }
        else
        {
            control.upAlso = d.y > Mathf.Abs(d.x) / 2;
            control.TakeInputSwipe(d.x > 0 ? swipes.right : swipes.left);
        }
    }
}
