/*
 * Decides what follows a finished level: CheckForWhatNext shows an ad, then either opens the fact
 * panel, whose close control appears after five seconds, or goes straight to level selection
 * through Buttons.LevelCompleteNext.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckForNext : MonoBehaviour
{
    public static CheckForNext myScript;
    public float TimeDelay;
    public bool Is_FactShow;
    public GameObject is_factclose;

    public GameObject FactObj;

    private void Awake()
    {
        myScript = this;
    }

    // Use this for initialization
    void Start()
    {
        print("StaticVariables.selectedLevel : " + StaticVariables.selectedLevel);
        TimeDelay = 240f;
        Is_CameFromFactShare = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (StaticVariables.selectedLevel == 1)
        {
            if (PlayerPrefs.HasKey("ShareFactFirst"))
            {
                return;
            }
            else
            {
                if (!Is_FactShow)
                {
                    return;
                }
            }
        }
        else if (StaticVariables.selectedLevel > 1)
        {
            if (!Is_FactShow)
            {
                return;
            }
        }
    }

    public void CheckForWhatNext()
    {
        FindObjectOfType<AdManager>().ShowAd(string.Empty);
        FindObjectOfType<AdManager>().isonlyad = true;
        if (Is_FactShow)
        {
            FactObj.gameObject.SetActive(true);
            is_factclose.SetActive(false);
            // closeshow runs once on this timer, and the CancelInvoke inside it drops any other
            // pending call queued by repeated clicks.
            Invoke("closeshow", 5f);
        }
        else
        {
            // Requires Buttons.myScript to be set, which happens in Buttons.Start.
            Buttons.myScript.LevelCompleteNext();
        }
    }

    void closeshow()
    {
        is_factclose.SetActive(true);
        CancelInvoke("closeshow");
    }
    public bool Is_CameFromFactShare;
    public Text TotalScore;
    public int[] Rewards;
}
