/*
 * Shows the saved player's name and power bar, and sells the next power step for coins. Start
 * loads the player index, that player's fill value and the shared "HeroPower" step from
 * PlayerPrefs. PurchaseButton takes PowerCost[step] from StaticVariables.totalScore, saves the new
 * total and then moves the step forward.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

[System.Serializable]
public class PlayerUpgrade
{
    public string PlayerName;
    public float currentPower;
    public int[] PowerCost;

}
public class UpgradePage : MonoBehaviour
{
    public Image PowerSliders;
    public PlayerUpgrade[] playerUp;
    public Text Playernames;
    private int currentplayer;
    private float currentPower;
    private int powerNo;
    // Start is called before the first frame update
    void Start()
    {
        currentplayer=PlayerPrefs.GetInt("CurrentPlayer");
        currentPower =PlayerPrefs.GetFloat("CurrentPower"+ currentplayer);
        powerNo = PlayerPrefs.GetInt("HeroPower");
        Playernames.text =playerUp[currentplayer].PlayerName;
        PowerSliders.fillAmount = currentPower;
    }
    public void PurchaseButton()
    {
        // When the step reaches the end of the cost list (for example step 3 with three costs),
        // pressing the button does nothing.
        if (powerNo >= playerUp[currentplayer].PowerCost.Length)
        {
            return;
        }
        if (StaticVariables.totalScore >= playerUp[currentplayer].PowerCost[powerNo])
        {
            StaticVariables.totalScore -= playerUp[currentplayer].PowerCost[powerNo];
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
            powerNo++;
            PlayerPrefs.SetInt("HeroPower", powerNo);
        }
    }
}
