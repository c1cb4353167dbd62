using System;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>The two-player fight: this side opens a fresh match; seat 1 is played by the `opponent` command.</summary>
    public static void MultiPlayer()
    {
        var cam = CameraAndAudio();
        var bt = Add<Buttons>("Buttons");
        var gm = Add<GameManager>("GameManager");
        var ui = gm._uiManager = Add<UiManager>("Canvas");
        // The fighters read these pages; the two-player fight opens none of them.
        ui.pauseUi = ui.exitUi = ui.storyUi = Obj("Paused", ui.gameObject, false);
        ui.soundText = Txt(ui.pauseUi, "SoundState");
        var mp = Add<UIManagerMultiPlayer>("MultiPlayerUi", ui.gameObject);
        mp.playerHealth = Bar(mp.gameObject, "PlayerHealth");
        mp.opponentHealth = Bar(mp.gameObject, "OpponentHealth");
        mp.resultUi = Obj("Result", mp.gameObject, false);
        mp.resultText = Txt(mp.resultUi, "ResultText");
        Btn(mp.resultUi, "Menu", bt.OnMenuClick);

        var match = new MatchServer();
        match.Join(1, m => Debug.Log("opponent saw " + m));
        var p = Player(gm, cam).gameObject.AddComponent<NetworkPlayer>();
        p.match = match;
        p.isMine = true;
        var o = Fighter("Opponent", 1.5f);
        o.tag = "Opponent";
        o.gameObject.AddComponent<NetworkPlayer>().match = match;
    }

    /// <summary>The `opponent` command: seat 1 of the match plays this swipe.</summary>
    public static void Opponent(string swipe)
    {
        var p = UnityEngine.Object.FindObjectOfType<NetworkPlayer>();
        if (p != null && Enum.TryParse(swipe, true, out swipes s))
            p.match.Send(1, s);
        else
            Debug.Log("opponent left|right|up|down|leftup|rightup|tapleft|tapright, in a two-player fight");
    }
}
