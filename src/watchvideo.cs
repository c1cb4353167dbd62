/*
 * At Start, the buttons pop in one after another. The page also runs a countdown bar: ShowBar
 * refills it and starts it draining, ShowVideo stops the drain, and when the fill reaches zero the
 * page turns itself off.
 */
using UnityEngine;
using UnityEngine.UI;

public class watchvideo : MonoBehaviour
{
    public GameObject[] AllButtons;
    public bool watch_video;
    private float fillamount=1f;

    public Image RoundBar;


    public static GameObject Ship; 
    public static Vector3 ShipPosi;
    public static Quaternion ShipRot;
    public static watchvideo Instance;
    bool ispopupOpen;

    void  Awake()
    {
        Instance = this;
    }
    void OnEnable()
    {

    }
    void Start()
    {
        for (int i = 0; i < AllButtons.Length; i++)
        {
            // The delay grows by 0.2 s per index, so the third button starts 0.4 s after the
            // first.
            iTween.ScaleFrom(AllButtons[i], iTween.Hash("x", 0, "y", 0, "time", 0.3, "delay", 0.2 * i, "easetype", iTween.EaseType.linear));
        }

     
    }
    public void ShowBar()
    {
        fillamount = 1;
        ispopupOpen = true;

    }
    public void  ShowVideo()
    {
        ispopupOpen = false;

    }


    // Update is called once per frame
    void Update()
    {
        if (ispopupOpen)
        {
            // At 0.15 per second, a full bar empties in about 6.7 seconds.
            fillamount -= 0.15f * Time.deltaTime;
            if (fillamount > 0)
            {
                RoundBar.fillAmount = fillamount;
            }
            else
            {
                CloseThePage();
            }
        }
    }

    public void CloseThePage()
    {
        gameObject.SetActive(false);
    }
}
