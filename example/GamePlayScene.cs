using UnityEngine;

public static partial class Scenes
{
    public static void GamePlay()
    {
        CameraAndAudio();
        Add<Buttons>("Buttons");
    }
}
