using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public static MenuManager _instance;
    public static bool gotoLevelSelction, gotoUpgradePage;
    public int indexplayer;
    public GameObject storyUi;

    public void OnSettingsClick() { }
    public void OnSettingsHomeClick() { }
    public void OnStoreHomeClick() { }
    public void OnThemeBack() { }
    public void playerback() { }
    public void OnTheme(int number) { }
    public void OnLevels(int number) { }
    public void LevelSelHomeClick() { }
    public void LevelSelBackClick() { }
    public void GOTOLEVELselect() { }
    public void GamePlayButtonClick() { }
    public void OnUpgradePageClick() { }
    public void OnUpgradePageHomeClick() { }
    public void OnStrengthSelection() { }
    public void OnUpgradeClcik(int number) { }
    public void OnCreditsClick() { }
    public void OnLevelNextButton() { }
    public void OnLevelPrevButton() { }
    public void OnStoryNextClick() { }
    public void OnThemeLockClick() { }
    public void OnStoreBack() { }
    public void OnSoundClick() { }
}
