/*
 * Shows one player model at a time, with Next and Prev buttons. The current index lives in
 * MenuManager._instance.indexplayer, so other scripts can read it. updateinfo wraps the index,
 * shows only the matching model and sets the name. It enables the select button only when the
 * unlocked level count is past that character's threshold.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class playerselect : MonoBehaviour
{

    public GameObject[] players;
    public GameObject  Selectbutton;
    public Text PlayerName;
    public int levelunlock;
   
    void Awake()
    {
        // Hides every model up front, so that OnEnable can show just the stored one.
        foreach (GameObject g in players)
        {
            g.SetActive(false);
        }
    }

    void OnEnable()
    {

        // This uses the stored index before updateinfo wraps it, so the index must already be in
        // range when the page opens.
        players[MenuManager._instance.indexplayer].SetActive(true);
        // The unlock count is read once each time the page is enabled, so unlocks made while it
        // stays open do not count until it is enabled again.
        levelunlock = StaticVariables.unlockedLevels;
        updateinfo();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void NextBut()
    {
        MenuManager._instance.indexplayer++;
        updateinfo();

    }

    public void PrevButton()
    {
        MenuManager._instance.indexplayer--;
        updateinfo();
    }

    void updateinfo()
    {
        // Wraps both ways. With five models, Next from 4 gives 0, and Prev from 0 gives 4.
        if (MenuManager._instance.indexplayer > players.Length - 1)
        {
            MenuManager._instance.indexplayer = 0;
        }

        if (MenuManager._instance.indexplayer < 0)
        {
            MenuManager._instance.indexplayer = players.Length - 1;
        }

        foreach (GameObject g in players)
        {
            g.SetActive(false);
        }
        players[MenuManager._instance.indexplayer].SetActive(true);

        Debug.Log(MenuManager._instance.indexplayer+"+"+ StaticVariables.unlockedLevels);
        // The thresholds are strict. Index 1 needs at least 4 unlocked levels; indices 2, 3 and 4
        // need more than 9, 12 and 14. Index 0 can always be selected. Any other index matches no
        // case and leaves the name and button as they were.
        switch (MenuManager._instance.indexplayer)
        {
            case 0:  PlayerName.text = "Kabir Rao";
                Selectbutton.SetActive(true);
                break;
            case 1:
                PlayerName.text = "Aman Verma";
                if (levelunlock > 3)
                {
                    Selectbutton.SetActive(true);
                }
                else
                {
                    Selectbutton.SetActive(false);
                }
                break;
            case 2:
                PlayerName.text = "Nikhil Bose";
                if (levelunlock > 9)
                {
                    Selectbutton.SetActive(true);
                }
                else
                {
                    Selectbutton.SetActive(false);
                }
                break;
            case 3:   PlayerName.text = "Vikram Jain";
                if (levelunlock > 12)
                {
                    Selectbutton.SetActive(true);
                }
                else
                {
                    Selectbutton.SetActive(false);
                }
                break;
            case 4:  PlayerName.text = "Rohan Iyer";
                if (levelunlock > 14)
                {
                    Selectbutton.SetActive(true);
                }
                else
                {
                    Selectbutton.SetActive(false);
                }
                break;
        }
    }

    void OnDisable()
    {

    }
}
