using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Loading scene's script: loads the scene named by loadLevelName, which the caller sets
/// before loading this one.
/// </summary>
public class LevelProgress : MonoBehaviour
{
    public static string loadLevelName;

    void Start()
    {
        // A fight left while paused arrives here with time still frozen.
        Time.timeScale = 1;
        SceneManager.LoadScene(loadLevelName);
    }
}
