/*
 * A character screen that steps through charUpgrade entries. next and Prev wrap currentplayer, and
 * Updateinfo rebuilds the view from PlayerPrefs keys numbered per character: "Player_Pow" for
 * steps bought, "Player_vid" for videos watched, "Player_Lock" for unlocked and "Player_Power" for
 * saved strength. BuyPow spends StaticVariables.totalScore. The ad buttons set flags on a scene
 * AdManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class newscript : MonoBehaviour
{
    public CharacterUpgrade[] charUpgrade;
    public Image image;
    public Text Prise;
    public int currentplayer;
    public GameObject BuyButton;
    public Image Playerimg;
    public Text PlayerNo;
    public GameObject PlayButton;
    public GameObject LockStatus;
    public GameObject WatchButton;
    public Text VideoCount;
    void OnEnable() {
        // Character 0 is marked unlocked before Updateinfo reads any lock flag.
        PlayerPrefs.SetInt("Player_Lock" + 0, 1);
       Updateinfo();
        if (charUpgrade[currentplayer].currentpow >= charUpgrade[currentplayer].powers.Length-1)
        {
            BuyButton.SetActive(false);
            Prise.text = "Full";
        }
    }
    public void SelectPlayer() {
            PlayerPrefs.SetInt("CurrentPlayer", currentplayer);
    }

    public void BuyPow()
    {
        if (charUpgrade[currentplayer].currentpow>=charUpgrade[currentplayer].powers.Length)
        {
            return;
        }
        // The price is chosen by the current step, so PowerPrise needs an entry for every step
        // that can be bought.
        if (StaticVariables.totalScore >= charUpgrade[currentplayer].PowerPrise[charUpgrade[currentplayer].currentpow])
        {
            StaticVariables.totalScore -= charUpgrade[currentplayer].PowerPrise[charUpgrade[currentplayer].currentpow];
            PlayerPrefs.SetInt(playerprefsStrings.totalScore.ToString(), StaticVariables.totalScore);
            // "Pow" adds up the coins spent on this character, while "Player_Pow" counts the steps
            // bought.
            PlayerPrefs.SetInt("Pow" + currentplayer, PlayerPrefs.GetInt("Pow"+ currentplayer) + charUpgrade[currentplayer].PowerPrise[charUpgrade[currentplayer].currentpow]);
            PlayerPrefs.SetInt("Player_Pow" + currentplayer, PlayerPrefs.GetInt("Player_Pow"+ currentplayer) + 1);
            Debug.Log(PlayerPrefs.GetInt("Player_Pow" + currentplayer));
            // The refresh reloads currentpow from the raised counter, which moves the price, the
            // bar and the buy state on to the next step.
            Updateinfo();
        }
    }
    public void WatchVideo() {
        // FindObjectOfType searches the scene on every call, so an AdManager must be loaded when
        // these buttons are pressed.
        if (Advertisement.IsReady())
        {
            FindObjectOfType<AdManager>().ShowAd();
            FindObjectOfType<AdManager>().isonlyad = false;
        }
        else
        {
            FindObjectOfType<AdManager>().isonlyad = true;
            FindObjectOfType<AdManager>().forcoin = false;
            FindObjectOfType<AdManager>().tocontineu = false;
        }
     
    }
    public void morecoin()
    {
        FindObjectOfType<AdManager>().ShowAd();
        FindObjectOfType<AdManager>().forcoin = true;
    }
    public void Updateinfo() {
        // This write happens on every refresh, so the character on screen is always the one saved
        // as "CurrentPlayer".
        PlayerPrefs.SetInt("CurrentPlayer", currentplayer);
        charUpgrade[currentplayer].currentpow = PlayerPrefs.GetInt("Player_Pow" + currentplayer);
        // Shows progress as watched/required, for example "1/3".
        VideoCount.text= PlayerPrefs.GetInt("Player_vid" + currentplayer) .ToString()+"/"+ charUpgrade[currentplayer].videoCount;
        //by default unlocked first character
        PlayerPrefs.SetInt("Player_vid" + 1, 2);
        // Reaching the required count sets the lock flag for good. Below, the flag alone decides
        // whether Play or Watch is shown.
        if (PlayerPrefs.GetInt("Player_vid" + currentplayer) >= charUpgrade[currentplayer].videoCount)
        {
            PlayerPrefs.SetInt("Player_Lock" + currentplayer, 1);
        }
        Playerimg.sprite = charUpgrade[currentplayer].Charsp;
        if (PlayerPrefs.GetInt("Player_Lock" + currentplayer) > 0)
        {
            Debug.Log("++++++++++++++++++++++--------------------");
            PlayerPrefs.SetInt("CurrentPlayer", currentplayer);
            PlayButton.SetActive(true);
            WatchButton.SetActive(false);
        }
        else
        {
            Debug.Log("--------------------");

            PlayButton.SetActive(false);
            WatchButton.SetActive(true);

        }
        // With four powers, steps 0 to 2 show Buy. At step 3 the button is hidden and the price
        // reads "Full".
        if (charUpgrade[currentplayer].currentpow >= charUpgrade[currentplayer].powers.Length-1)
        {
            BuyButton.SetActive(false);
            Prise.text = "Full";
        }
        else
        {
            BuyButton.SetActive(true);
        }
        // Past the end of powers there is no bar value or price to show, so the rest of the
        // refresh is skipped.
        if (charUpgrade[currentplayer].currentpow>= charUpgrade[currentplayer].powers.Length)
        {
            return;
        }
        charUpgrade[currentplayer].currentpow = PlayerPrefs.GetInt("Player_Pow" + currentplayer);
      
        if (charUpgrade[currentplayer].currentpow > charUpgrade[currentplayer].powers.Length) {
            return;
        }
       charUpgrade[currentplayer].currentStrength = PlayerPrefs.GetInt("Player_Pow"+ currentplayer);
        if (PlayerPrefs.GetInt("Player_Pow" + currentplayer) >= charUpgrade[currentplayer].powers.Length-1)
        {
            Prise.text = "Full";
        }
        else
        {
           // The price shown is for the current step, so step 1 shows PowerPrise[1].
           Prise.text = charUpgrade[currentplayer].PowerPrise[PlayerPrefs.GetInt("Player_Pow" + currentplayer)].ToString();
        }
        // The powers entries are used directly as Image fill amounts, one for each step.
        image.fillAmount = charUpgrade[currentplayer].powers[PlayerPrefs.GetInt("Player_Pow" + currentplayer)];
        PlayerNo.text = charUpgrade[currentplayer].playername;
        // Each case stores currentStrength under its own index. Only indices 0 to 6 have a case,
        // so a character at 7 or above gets no "Player_Power" key.
        switch (currentplayer)
        {
            case 0:
                Debug.Log(charUpgrade[0].currentStrength);
                PlayerPrefs.SetInt("Player_Power" + 0, charUpgrade[0].currentStrength);
                break;
            case 1:
                PlayerPrefs.SetInt("Player_Power" + 1, charUpgrade[1].currentStrength);
                break;
            case 2:
                PlayerPrefs.SetInt("Player_Power" + 2, charUpgrade[2].currentStrength);

                break;
            case 3:
                PlayerPrefs.SetInt("Player_Power" + 3, charUpgrade[3].currentStrength);
                break;
            case 4:
                PlayerPrefs.SetInt("Player_Power" +4, charUpgrade[4].currentStrength);
                break;
            case 5:
                PlayerPrefs.SetInt("Player_Power" + 5, charUpgrade[5].currentStrength);
                break;
            case 6:
                PlayerPrefs.SetInt("Player_Power" + 6, charUpgrade[6].currentStrength);
                break;
        }
    }
    
    public void next() {
        currentplayer +=1;
        CheckLimit();
        Updateinfo();
    }

    public void Prev() {
        currentplayer -= 1;
        CheckLimit();

        Updateinfo();
    }

    /// <summary>
    /// Wraps both ways. With five characters, next from 4 gives 0, and Prev from 0 gives 4.
    /// </summary>
    private void CheckLimit() {
        if (currentplayer > charUpgrade.Length - 1) {
            currentplayer = 0;
        }
        if (currentplayer < 0) {
            currentplayer = charUpgrade.Length - 1;
        }
    }


}
