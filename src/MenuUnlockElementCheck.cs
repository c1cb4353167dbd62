using UnityEngine;

/// <summary>
/// Records which page asked for the video, so that the ad result can be applied to it.
/// </summary>
public class MenuUnlockElementCheck : MonoBehaviour
{
    public static MenuUnlockElementCheck myScript;
    public string activepage;

    void Awake()
    {
        myScript = this;
    }
}
