/*
 * UI button handlers that mostly forward clicks to the static menu or game instances, or load
 * scenes through a Loading scene after setting LevelProgress.loadLevelName. Menu handlers assume
 * MenuManager._instance is set, and gameplay handlers assume GameManager._instance and
 * CharacterControl._instance are; a few handlers check which one exists so they work in both
 * scenes. Pause state is kept in Time.timeScale together with which UI panels are active.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the last Buttons to start; CheckForNext calls through it.
    /// </summary>
    public static Buttons myScript;

    public bool Is_ExitCanShow;

    public void OnMultiPLayerClick()
    {
        SceneManager.LoadScene("MultiPlayer");
    }

    public void OnMenuClick()
    {
        // Names the destination before loading the Loading scene; LevelCompleteNext and OnReplay
        // use the same pair of steps.
        LevelProgress.loadLevelName = "Menu";
        SceneManager.LoadScene("Loading");
    }

    public void OnSettingsClick()
    {
        MenuManager._instance.OnSettingsClick();
    }

    public void OnSettingsHomeClick()
    {
        MenuManager._instance.OnSettingsHomeClick();
    }


    //---------------------Store home Click---------//
    public void StoreHomeClcik()
    {
        MenuManager._instance.OnStoreHomeClick();
    }

    public void OnThemeSelHome()
    {
        MenuManager._instance.OnThemeBack();
    }

    public void OnPlayerSelectback()
    {
        MenuManager._instance.playerback();
    }

    public void OnThemesBtn(int number)
    {
        MenuManager._instance.OnTheme(number);
    }

    public void OnLevlsBtn(int number)
    {
        MenuManager._instance.OnLevels(number);
    }

    public void OnMoveRightDown()
    {
        // Nudges the character's move target by 0.1 per press, and CharacterControl.Update then
        // walks toward it at its own speed; ignored unless this device controls the character.
        if (CharacterControl._instance.isMineControl)
        {
            CharacterControl._instance.target.x += 0.1f;
        }
    }

    public void OnMoveLeftDown()
    {
        if (CharacterControl._instance.isMineControl)
        {
            CharacterControl._instance.target.x -= 0.1f;
        }
    }

    public void LevelCompleteNext()
    {
        // Static, so the flag survives the scene change and the newly loaded menu can read it;
        // OnReplay uses gotoUpgradePage the same way.
        MenuManager.gotoLevelSelction = true;
        LevelProgress.loadLevelName = "Menu";
        SceneManager.LoadScene("Loading");
    }

    public void LevelsSelctionHome()
    {
        MenuManager._instance.LevelSelHomeClick();
    }

    public void LevelSelBack()
    {
        MenuManager._instance.LevelSelBackClick();
    }

    public void Gogolevels()
    {
        MenuManager._instance.GOTOLEVELselect();
    }

    public void OnMoveRightUp()
    {

    }

    public void OnPauseClick()
    {
        // A time scale of 0 freezes deltaTime-driven motion; CharacterControl.Update also forces 0
        // while the pause, exit or story panel is active, and eases back toward 1 once all are
        // hidden.
        Time.timeScale = 0;
        GameManager._instance._uiManager.playAreaUi.SetActive(false);
        GameManager._instance._uiManager.pauseUi.SetActive(true);
    }

    public void OnUnPause()
    {
        Time.timeScale = 1;
        GameManager._instance._uiManager.playAreaUi.SetActive(true);
        GameManager._instance._uiManager.pauseUi.SetActive(false);
    }

    public void OnStartFightButtonClick()
    {
        MenuManager._instance.GamePlayButtonClick();
    }

    public void OnMoveLeftUp()
    {
    }

    public void OnUpgradePage()
    {
        MenuManager._instance.OnUpgradePageClick();
    }

    public void OnUpgradePageHome()
    {
        MenuManager._instance.OnUpgradePageHomeClick();
    }

    public void OnJacketSelction()
    {
    }

    public void OnGlouseSelection()
    {
    }

    public void OnStrengthSelection()
    {
        MenuManager._instance.OnStrengthSelection();
    }

    public void OnTatooSelection()
    {
    }

    public void OnUpgradeSlection(int number)
    {
        MenuManager._instance.OnUpgradeClcik(number);
    }
    /// <summary>
    /// Upgrade selection stepped by PowerPlus and PowerMinus, kept within 0 to 4 and starting at 1;
    /// OnUpgradeSlection does not change it.
    /// </summary>
    int index = 1;
    public void PowerPlus()
    {
        // At 4 the press does nothing; otherwise, e.g. from 1, index becomes 2 and upgrade 2 is
        // shown.
        if (index >= 4)
        {
            return;
        }
        index++;
        MenuManager._instance.OnUpgradeClcik(index);
    }
    public void PowerMinus()
    {
        if (index <= 0)
        {
            return;
        }
        index--;
        MenuManager._instance.OnUpgradeClcik(index);
    }

    public void OnCreditsClick()
    {
        MenuManager._instance.OnCreditsClick();
    }

    public void OnReplay()
    {
        MenuManager.gotoUpgradePage = true;
        LevelProgress.loadLevelName = "Menu";
        SceneManager.LoadScene("Loading");

    }

    public void NextThemeClicked()
    {
    }

    public void PrevThemeClicked()
    {
    }

    public void OnLevelNextButton()
    {
        MenuManager._instance.OnLevelNextButton();
    }

    public void OnLevelPrevButton()
    {
        MenuManager._instance.OnLevelPrevButton();
    }

    public void OnCloseExitPopUp()
    {
        // Only restores the time scale; no panel is hidden here.
        Time.timeScale = 1;
    }

    public void OnStoryNextClicked()
    {
        // In the menu scene MenuManager exists and handles the story step; in gameplay it is null,
        // so the gameplay UiManager's story panel is hidden instead, and time resumes in both
        // cases.
        if (MenuManager._instance != null)
        {
            MenuManager._instance.storyUi.SetActive(false);
            MenuManager._instance.OnStoryNextClick();
        }
        else
        {
            GameManager._instance._uiManager.storyUi.SetActive(false);
            FindObjectOfType<UiManager>().storyUi.SetActive(false);
        }
        Time.timeScale = 1;
    }

    // Use this for initialization
    void Start()
    {
        Is_ExitCanShow = true;
        myScript = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnThemeLockClick()
    {
        MenuManager._instance.OnThemeLockClick();
    }

    public void OnExitYes()
    {
        // Quitting after the level has already ended does nothing, so OnLevelFail is not run a
        // second time.
        if (GameManager._instance._state == gameState.levelFailed || GameManager._instance._state == gameState.levelCompleted)
        {
            return;
        }
        Time.timeScale = 1;
        GameManager._instance.OnLevelFail();
    }

    public void OnBackOfStore()
    {
        MenuManager._instance.OnStoreBack();
    }

    public void OnSoundButtonClick()
    {
        if (MenuManager._instance != null)
        {
            MenuManager._instance.OnSoundClick();
        }
        else
        {
            GameManager._instance._uiManager.OnSoundClick();
        }
    }
    public void viewandearn()
    {
        MenuUnlockElementCheck.myScript.activepage = "earncoins";

    }
    public void viewandunlock()
    {
        MenuUnlockElementCheck.myScript.activepage = "unlockiteam1";

    }
    public void videocontinue()
    {


        FindObjectOfType<AdManager>().ShowAd(string.Empty);
        FindObjectOfType<AdManager>().tocontineu = true;
    }
    public void AfterVideo()
    {

        // Revives the player after the continue video: health back to 100, play UI shown, and
        // GameManager.usecontrol set, which CharacterControl checks before reading keyboard input
        // and moving.
        MenuUnlockElementCheck.myScript.activepage = "continue";
        UiManager.mee.levelfailvideo.gameObject.SetActive(false);
        UiManager.mee.playAreaUi.SetActive(true);
        CharacterControl._instance.playerhealthVal = 100;
        GameManager._instance._uiManager.playerHealth.fillAmount = CharacterControl._instance.playerhealthVal;
        GameManager.usecontrol = true;
    }
    public void Videoclose()
    {
        // Declining the continue ends the level: fail screen, death animation and sound, then an
        // ad.
        UiManager.mee.levelfailvideo.gameObject.SetActive(false);
        GameManager._instance.OnLevelFail();
        CharacterControl._instance.Dead();
        FindObjectOfType<AdManager>().ShowAd(string.Empty);
        FindObjectOfType<AdManager>().isonlyad = true;
    }
}
