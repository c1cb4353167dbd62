using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public static UiManager mee;
    public GameObject playAreaUi, pauseUi, exitUi, storyUi;
    public Image playerHealth;
    public watchvideo levelfailvideo;

    public void OnSoundClick() { }
}
