using UnityEngine;

public static partial class Scenes
{
    public static void Menu()
    {
        CameraAndAudio();
        Add<Buttons>("Buttons");
        Add<MenuManager>("MenuManager");
    }
}
