using UnityEngine;

public class LevelProgress : MonoBehaviour
{
    public static string loadLevelName;
}
