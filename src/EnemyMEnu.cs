/*
 * Plays a short timed menu scene. The Bike tweens into place; two seconds later the Enemy tweens
 * in and this object's Animator fires "kick"; two seconds after that the Enemy gets "stop". The
 * public puncheffect methods spawn hit effects and sounds.
 */
using UnityEngine;

public class EnemyMEnu : MonoBehaviour
{
    public GameObject Enemy;
    public AudioSource Kicksound;
    public AudioSource punchsound;
    public GameObject Bike;
    public GameObject Puncheff;
    /// <summary>
    /// puncheffect reads index 0 and puncheffect1 reads index 1, so at least two points must be
    /// assigned.
    /// </summary>
    public Transform[] instantiatepos;
    // Start is called before the first frame update
    void Start()
    {
        iTween.MoveTo(Bike, iTween.Hash("x", -6.19f, "y", -2.2609f, "z", -7.409, "easetype", "linear", "Time", 2));
        Invoke("Kicks", 2.0f);
    }
    void Kicks()
    {
        iTween.MoveTo(Enemy, iTween.Hash("x", -4f, "y", -2.723f, "z", -7.2f, "easetype", "linear", "Time", 2));

        Invoke("Stopplayer", 2.0f);
        GetComponent<Animator>().SetTrigger("kick");
    }
    void Stopplayer()
    {
        Enemy.GetComponent<Animator>().SetTrigger("stop");
        
    }

    public void puncheffect()
    {
        Enemy.GetComponent<Animator>().SetTrigger("Rec");
        Instantiate(Puncheff, instantiatepos[0].position, Quaternion.identity);
        Debug.Log("++++++++++++++++++++++++++++++++++++++++++");
        punchsound.Play();   
    }
    public void puncheffect1()
    {
        Instantiate(Puncheff, instantiatepos[1].position, Quaternion.identity);
        Debug.Log("++++++++++++++++++++++++++++++++++++++++++");
        Kicksound.Play();
    }
}
