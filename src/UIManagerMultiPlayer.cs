using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two-player fight's screen: a health bar for each fighter and the result page. The game is in
/// two-player mode while it is enabled.
/// </summary>
public class UIManagerMultiPlayer : MonoBehaviour
{
    public static UIManagerMultiPlayer _instance;
    public Image playerHealth, opponentHealth;
    public GameObject resultUi;
    public Text resultText;
    public float hitValue = 10;
    float playerHealthVal = 100, opponentHealthVal = 100;

    void OnEnable()
    {
        _instance = this;
        StaticVariables.multiPlayerGame = true;
    }

    void OnDisable()
    {
        _instance = null;
        StaticVariables.multiPlayerGame = false;
    }

    /// <summary>
    /// fromServer: the hit came from the remote fighter, so the local fighter's bar falls. The first
    /// bar at zero ends the fight.
    /// </summary>
    public void SetHealth(bool fromServer)
    {
        if (resultUi.activeSelf)
        {
            return;
        }
        float health;
        if (fromServer)
        {
            health = playerHealthVal -= hitValue;
            playerHealth.fillAmount = health / 100;
        }
        else
        {
            health = opponentHealthVal -= hitValue;
            opponentHealth.fillAmount = health / 100;
        }
        if (health <= 0)
        {
            GameManager.usecontrol = false;
            resultText.text = fromServer ? "You lost" : "You won";
            resultUi.SetActive(true);
            AudioManager._instance._camAudio.PlayOneShot(fromServer ? AudioManager._instance.levelFial : AudioManager._instance.levelCompleted);
        }
    }
}
