using UnityEngine;

public class UIManagerMultiPlayer : MonoBehaviour
{
    public static UIManagerMultiPlayer _instance;

    public void SetHealth(bool fromServer) { }
}
