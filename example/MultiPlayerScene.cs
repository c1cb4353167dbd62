using UnityEngine;

public static partial class Scenes
{
    public static void MultiPlayer()
    {
        CameraAndAudio();
        Add<Buttons>("Buttons");
    }

    /// <summary>The `opponent` command: seat 1 of the match plays this swipe.</summary>
    public static void Opponent(string swipe)
    {
    }
}
