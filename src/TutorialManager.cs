using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public static bool tutoDone;
    public direcctionForTuto _direction;

    public void ClearTextAndImage() { }
}
