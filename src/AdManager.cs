using UnityEngine;

public class AdManager : MonoBehaviour
{
    public bool tocontineu, isonlyad, forcoin;

    public void ShowAd(string placement = "") { }
}
