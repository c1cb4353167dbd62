using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows a video ad and applies a finished one to whoever asked for it. The callers set the flags
/// after ShowAd, so the result is read when it comes, and the flags clear after each result.
/// </summary>
public class AdManager : MonoBehaviour
{
    public string gameId = "1234567";
    public int rewardCoins = 100;
    public bool tocontineu, isonlyad, forcoin;

    void Start()
    {
        Advertisement.Initialize(gameId);
    }

    public void ShowAd(string placement = "")
    {
        Advertisement.Show(placement, new ShowOptions { resultCallback = HandleShowResult });
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            if (tocontineu)
            {
                Buttons.myScript.AfterVideo();
            }
            else if (forcoin || MenuUnlockElementCheck.myScript.activepage == "earncoins")
            {
                StaticVariables.totalScore += rewardCoins;
                PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
            }
            else if (!isonlyad)
            {
                string key = "Player_vid" + PlayerPrefs.GetInt("CurrentPlayer");
                PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + 1);
                newscript upgrade = FindObjectOfType<newscript>();
                if (upgrade != null)
                {
                    upgrade.Updateinfo();
                }
            }
        }
        else
        {
            Debug.Log("Video " + result + ": nothing granted");
        }
        tocontineu = false;
        isonlyad = false;
        forcoin = false;
    }
}
