using UnityEngine;

public class takeScreenShot : MonoBehaviour
{
    private string resolution;
    // Start is called before the first frame update
    public KeyCode key = KeyCode.G;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(key))
        {
            // For example, "1920X1080" on a 1920 by 1080 screen.
            resolution = "" + Screen.width + "X" + Screen.height;
            // The saved counter keeps file names distinct across sessions. A size factor of 1
            // captures at screen resolution.
            ScreenCapture.CaptureScreenshot(Application.productName + "_ScreenShot-" + resolution + "-" + PlayerPrefs.GetInt("number", 0) + ".png",1);
            PlayerPrefs.SetInt("number", PlayerPrefs.GetInt("number", 0) + 1);
        }
    }
}
