using UnityEngine;

public class MenuUnlockElementCheck : MonoBehaviour
{
    public static MenuUnlockElementCheck myScript;
    public string activepage;
}
