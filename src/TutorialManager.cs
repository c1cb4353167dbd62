using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Teaches one move a step, in the order of direcctionForTuto; CharacterControl accepts only the
/// step's move and calls ClearTextAndImage for it.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public static bool tutoDone;
    public direcctionForTuto _direction;
    public Text tutoText;
    public Image tutoImage;
    public string[] steps;
    public Sprite[] images;

    void Start()
    {
        ShowStep();
    }

    void ShowStep()
    {
        tutoText.text = steps[(int)_direction];
        tutoImage.sprite = images[(int)_direction];
    }

    public void ClearTextAndImage()
    {
        if (_direction == direcctionForTuto.up)
        {
            tutoDone = true;
            StaticVariables.tutoShown = "true";
            PlayerPrefs.SetString(playerprefsStrings.tutoComplete.ToString(), StaticVariables.tutoShown);
            gameObject.SetActive(false);
            return;
        }
        _direction++;
        ShowStep();
    }
}
