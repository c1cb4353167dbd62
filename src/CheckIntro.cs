using UnityEngine;

public class CheckIntro : MonoBehaviour
{
    public bool IntroShown;
    // Start is called before the first frame update
    void Start()
    {
        // Kept across scene loads so that IntroShown survives them and later scenes can read it.
        DontDestroyOnLoad(gameObject);  

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
