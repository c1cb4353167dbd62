/*
 * Runs the main menu. Awake loads the saved score, unlocked level count and sound setting from
 * PlayerPrefs into StaticVariables. Start then opens one page, chosen by the static flags. Button
 * handlers move between pages through ShowPage. The usual path goes Play, then story or themes, a
 * theme, a level, a player, and finally GamePlayButtonClick, which saves the chosen player and
 * loads GamePlay through the Loading scene. Sound and strength choices are written to PlayerPrefs
 * as soon as they change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu pages, one shown at a time. The static flags survive a scene load, so a scene that reloads
/// the menu can ask for the level or upgrade page instead of home.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public static MenuManager _instance;
    public static bool gotoLevelSelction, gotoUpgradePage;
    public int indexplayer;
    public GameObject homeUi, storyUi, themeUi, levelUi, playerUi, upgradeUi, strengthUi, settingsUi, creditsUi, storeUi;
    public GameObject[] levelPages;
    public Text coinsText, noticeText;
    public Text[] soundTexts;
    public Image strengthBar;
    int levelPage;

    void Awake()
    {
        _instance = this;
        StaticVariables.totalScore = PlayerPrefs.GetInt(playerprefsStrings.totalScore.ToString());
        // With no saved value the count starts at 1, so level 1 is open on a first run.
        StaticVariables.unlockedLevels = PlayerPrefs.GetInt(playerprefsStrings.unlockedLevls.ToString(), 1);
        // Sound defaults to on, because a missing key reads as 1.
        StaticVariables.soundVal = PlayerPrefs.GetInt("soundVal", 1) == 1;
        SetSound();
    }

    void Start()
    {
        AudioManager._instance.ChangeSound(AudioManager._instance.MenuBg);
        indexplayer = PlayerPrefs.GetInt("CurrentPlayer");
        if (gotoLevelSelction)
        {
            // The flag is cleared before the page opens, so a later menu load without the flag
            // goes home.
            gotoLevelSelction = false;
            ShowPage(levelUi);
        }
        else if (gotoUpgradePage)
        {
            gotoUpgradePage = false;
            OnUpgradePageClick();
        }
        else
        {
            ShowPage(homeUi);
        }
    }

    void Update()
    {
        // Refreshed every frame, so any change to totalScore shows without a call from elsewhere.
        coinsText.text = StaticVariables.totalScore.ToString();
    }

    void ShowPage(GameObject page)
    {
        // strengthUi and the level pages are not in this list, so they keep their state. A page
        // that is not listed leaves every listed page hidden.
        foreach (GameObject g in new[] { homeUi, storyUi, themeUi, levelUi, playerUi, upgradeUi, settingsUi, creditsUi, storeUi })
        {
            g.SetActive(g == page);
        }
        noticeText.text = "";
    }

    void SetSound()
    {
        AudioListener.volume = StaticVariables.soundVal ? 1 : 0;
        foreach (Text t in soundTexts)
        {
            t.text = StaticVariables.soundVal ? "On" : "Off";
        }
    }

    void SetLevelPage(int page)
    {
        // Clamped, so Next on the last page and Prev on the first stay put. For example, with 3
        // pages, asking for page 3 gives page 2.
        levelPage = Mathf.Clamp(page, 0, levelPages.Length - 1);
        for (int i = 0; i < levelPages.Length; i++)
        {
            levelPages[i].SetActive(i == levelPage);
        }
    }

    public void OnSettingsClick() { ShowPage(settingsUi); }
    public void OnCreditsClick() { ShowPage(creditsUi); }
    public void OnStoreHomeClick() { ShowPage(storeUi); }
    public void OnSettingsHomeClick() { ShowPage(homeUi); }
    public void OnThemeBack() { ShowPage(homeUi); }
    public void LevelSelHomeClick() { ShowPage(homeUi); }
    public void OnUpgradePageHomeClick() { ShowPage(homeUi); }
    public void OnStoreBack() { ShowPage(homeUi); }
    public void LevelSelBackClick() { ShowPage(themeUi); }
    public void playerback() { ShowPage(levelUi); }
    public void OnThemeLockClick() { noticeText.text = "Locked"; }
    public void OnLevelNextButton() { SetLevelPage(levelPage + 1); }
    public void OnLevelPrevButton() { SetLevelPage(levelPage - 1); }

    public void OnUpgradePageClick()
    {
        ShowPage(upgradeUi);
        strengthUi.SetActive(false);
    }

    /// <summary>
    /// The story shows, with time frozen, until its Next is pressed once; after that Play opens the
    /// themes.
    /// </summary>
    public void GOTOLEVELselect()
    {
        if (StaticVariables.introShown)
        {
            ShowPage(themeUi);
            return;
        }
        ShowPage(storyUi);
        // OnStoryNextClick does not restore the time scale; LevelProgress sets it back to 1 when a
        // fight loads.
        Time.timeScale = 0;
    }

    public void OnStoryNextClick()
    {
        StaticVariables.introShown = true;
        FindObjectOfType<CheckIntro>().IntroShown = true;
        ShowPage(themeUi);
    }

    public void OnTheme(int number)
    {
        StaticVariables.selectedThemeNumber = number;
        ShowPage(levelUi);
    }

    public void OnLevels(int number)
    {
        // Level numbers start at 1. With unlockedLevels 3, levels 1 to 3 pass, and 4 shows "Level
        // 4 is locked".
        if (number > StaticVariables.unlockedLevels)
        {
            noticeText.text = "Level " + number + " is locked";
            return;
        }
        StaticVariables.selectedLevel = number;
        ShowPage(playerUi);
    }

    public void GamePlayButtonClick()
    {
        PlayerPrefs.SetInt("CurrentPlayer", indexplayer);
        // Set before the load, because the Loading scene reads it in its Start.
        LevelProgress.loadLevelName = "GamePlay";
        SceneManager.LoadScene("Loading");
    }

    public void OnStrengthSelection()
    {
        strengthUi.SetActive(true);
        // The saved power, which is 0 if never chosen, is divided by 4 to fill the bar. For
        // example, power 2 shows a half-full bar.
        strengthBar.fillAmount = PlayerPrefs.GetInt(playerprefsStrings.currentSelectedPower.ToString()) / 4f;
    }

    public void OnUpgradeClcik(int number)
    {
        StaticVariables.currentPower = number;
        PlayerPrefs.SetInt(playerprefsStrings.currentSelectedPower.ToString(), number);
        strengthBar.fillAmount = number / 4f;
    }

    public void OnSoundClick()
    {
        StaticVariables.soundVal = !StaticVariables.soundVal;
        // Saved as 1 or 0 under the same key that MenuManager.Awake reads.
        PlayerPrefs.SetInt("soundVal", StaticVariables.soundVal ? 1 : 0);
        SetSound();
    }
}
