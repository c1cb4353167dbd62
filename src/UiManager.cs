/*
 * Holds the fight scene's UI panels and health bar, and applies the current sound setting on
 * Start, setting the listener volume to 0 when sound is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public static UiManager mee;
    public GameObject playAreaUi, pauseUi, exitUi, storyUi, levelFailUi, levelCompleteUi;
    public Image playerHealth;
    public watchvideo levelfailvideo;
    public Text soundText;

    void Awake()
    {
        // Static handle set in Awake, so other scripts can reach this instance from their own
        // Start.
        mee = this;
    }

    void Start()
    {
        SetSound();
    }

    /// <summary>
    /// Toggles the sound as the menu does, saved under "soundVal".
    /// </summary>
    public void OnSoundClick()
    {
        StaticVariables.soundVal = !StaticVariables.soundVal;
        PlayerPrefs.SetInt("soundVal", StaticVariables.soundVal ? 1 : 0);
        SetSound();
    }

    void SetSound()
    {
        AudioListener.volume = StaticVariables.soundVal ? 1 : 0;
        soundText.text = StaticVariables.soundVal ? "On" : "Off";
    }
}
