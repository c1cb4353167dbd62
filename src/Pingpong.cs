/*
 * Makes the object pulse forever. Start tweens its scale to (-0.08, -0.04) and fades it in. From
 * one second on, youBlink1 and youBlink2 take turns every second, with elastic tweens of the scale
 * to zero and then to (-0.02, -0.01).
 */
using UnityEngine;

public class Pingpong : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", -0.08, "y", -0.04, "time", 0.5, "delay", 0, "easetype", "linear"));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", "linear"));
        Invoke("youBlink1", 1f);
    }

    void OnComplete()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0,"z",0, "time", 0.8, "delay", 1, "easetype", "easeOutElastic"));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 1, "easetype", "easeincubic"));
    }

    void OnComplete1()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y",0, "z", 0, "time", 0.8, "delay", 1, "easetype", "easeOutElastic"));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.2, "delay", 1, "easetype", "easeincubic"));
    }

    void youBlink1()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 2, "delay", 0, "easetype", "easeOutElastic"));
        // Each scale tween lasts two seconds, but the next step is scheduled after one second, so
        // a new target is set before the current tween's time is up.
        Invoke("youBlink2", 1f);
    }

    void youBlink2()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", -0.02, "y",-0.01, "z", 0, "time", 2, "delay", 0,  "easetype", "easeOutElastic"));
        // Scheduling youBlink1 again closes the loop. Nothing here cancels it, so it repeats for
        // as long as the object exists.
        Invoke("youBlink1", 1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
