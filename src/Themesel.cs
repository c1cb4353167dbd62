using UnityEngine;

public class Themesel : MonoBehaviour
{
    public GameObject[] Objetoscale;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < Objetoscale.Length; i++)
        {
            // Every object uses the same 0.2 s delay, so they all pop in together rather than one
            // after another.
            iTween.ScaleFrom(Objetoscale[i], iTween.Hash("x", 0, "y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "delay", 0.2f));
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
