using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager _instance;
    public static bool usecontrol;
    public UiManager _uiManager;
    public TutorialManager _tutoManager;
    public GameObject _legLeftParticle, _legRightParticle, particlePosForLeg;
    public int currentShield;
    public gameState _state;

    public void OnLevelFail() { }
    public void Levelfaildvideo() { }
}
