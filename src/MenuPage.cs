/*
 * Each time the menu is enabled, the title and play button grow in from zero scale. The tween is
 * quick if the persistent CheckIntro says the intro was shown, and slower and staggered if not.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour
{
    public GameObject Title;
    public GameObject PlayButton;
    public GameObject BgImage;
    float t;
    void Awake()
    {
        
    }
      
    void OnEnable()
    {
      
        // A CheckIntro must exist in a loaded scene, because the search result is used without a
        // null check.
        if (FindObjectOfType<CheckIntro>().IntroShown)
        {
            iTween.ScaleFrom(Title, iTween.Hash("x",0, "y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.1f, "delay", 0));
            iTween.ScaleFrom(PlayButton, iTween.Hash("x", 0, "y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.1f, "delay", 0));
        }
        else
        {
            iTween.ScaleFrom(Title, iTween.Hash("x", 0, "y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "delay", 0.2f));
            iTween.ScaleFrom(PlayButton, iTween.Hash("x", 0, "y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "delay", 1));
        }
    }
}
