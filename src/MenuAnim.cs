using UnityEngine.SceneManagement;
using UnityEngine;

public class MenuAnim : MonoBehaviour
{
    public Transform mainCamera;

    /// <summary>
    /// Serializable so the rotpos array can be filled in the Inspector, one position and Euler
    /// rotation per entry.
    /// </summary>
    [System.Serializable]
    public struct Rotpos
    {
        public Vector3 pos;
        public Vector3 rot;
    }

    public Rotpos[] rotpos;

    public Campos campos;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        switch (campos)
        {
            case Campos.p1:
                break;
            case Campos.p2:
                break;
            case Campos.p3:
                break;
            case Campos.p4:
                break;
            case Campos.p5:
                break;
        }
    }
}
