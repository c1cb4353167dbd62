using UnityEngine;

/// <summary>
/// Runs one fight: the tutorial for a new player, the shield chosen on the menu, the continue offer
/// at low health and the level's end, won or lost.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager _instance;
    public static bool usecontrol;
    public UiManager _uiManager;
    public TutorialManager _tutoManager;
    public GameObject _legLeftParticle, _legRightParticle, particlePosForLeg;
    public int currentShield;
    public gameState _state;
    bool offerOpen;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        // Only a scene with the tutorial (not the two-player fight) holds a new player to it.
        StaticVariables.tutoShown = _tutoManager == null ? "true" : PlayerPrefs.GetString(playerprefsStrings.tutoComplete.ToString(), "false");
        usecontrol = true;
        currentShield = PlayerPrefs.GetInt(playerprefsStrings.currentSelectedPower.ToString());
        AudioManager._instance.ChangeSound(AudioManager._instance.playArea);
        // A new player sees the story, then the tutorial.
        _uiManager.storyUi.SetActive(StaticVariables.tutoShown == "false");
        if (_tutoManager != null)
        {
            _tutoManager.gameObject.SetActive(StaticVariables.tutoShown == "false");
        }
    }

    void Update()
    {
        // The continue offer closed by its countdown, not by Continue or No.
        if (offerOpen && !_uiManager.levelfailvideo.gameObject.activeSelf)
        {
            offerOpen = false;
            if (_state == gameState.playing && !usecontrol)
            {
                CharacterControl._instance.Dead();
                OnLevelFail();
            }
        }
    }

    public void OnLevelComplete()
    {
        if (StaticVariables.unlockedLevels <= StaticVariables.selectedLevel)
        {
            StaticVariables.unlockedLevels = StaticVariables.selectedLevel + 1;
        }
        PlayerPrefs.SetInt(playerprefsStrings.unlockedLevls.ToString(), StaticVariables.unlockedLevels);
        StaticVariables.totalScore += CheckForNext.myScript.Rewards[StaticVariables.selectedLevel - 1];
        PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
        CheckForNext.myScript.TotalScore.text = StaticVariables.totalScore.ToString();
        EndLevel(gameState.levelCompleted, _uiManager.levelCompleteUi, AudioManager._instance.levelCompleted);
    }

    public void OnLevelFail()
    {
        EndLevel(gameState.levelFailed, _uiManager.levelFailUi, AudioManager._instance.levelFial);
    }

    void EndLevel(gameState state, GameObject page, AudioClip clip)
    {
        _state = state;
        usecontrol = false;
        foreach (GameObject open in new[] { _uiManager.playAreaUi, _uiManager.pauseUi, _uiManager.exitUi, _uiManager.storyUi, _uiManager.levelfailvideo.gameObject })
        {
            open.SetActive(false);
        }
        page.SetActive(true);
        AudioManager._instance._camAudio.PlayOneShot(clip);
    }

    /// <summary>
    /// Offers a continue by video; its countdown running out fails the level.
    /// </summary>
    public void Levelfaildvideo()
    {
        usecontrol = false;
        offerOpen = true;
        _uiManager.playAreaUi.SetActive(false);
        _uiManager.levelfailvideo.gameObject.SetActive(true);
        _uiManager.levelfailvideo.ShowBar();
    }
}
