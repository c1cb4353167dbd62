/*
 * Opens the two-player fight from the home page, waits 3 seconds and picks the CharacterControl on
 * the object named Opponent. Plain commands move the local fighter, and commands starting with
 * opponent move the remote one. Health is read from the two bars of UIManagerMultiPlayer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MultiPlayerTests
{
    static UIManagerMultiPlayer Ui => UIManagerMultiPlayer._instance;

    /// <summary>The two-player fight as the home page opens it for a new player, past the first swipe lock.</summary>
    static CharacterControl Open()
    {
        Host.Boot();
        Do("click MultiPlayer");
        Do("wait 3");
        return Engine.Objects.Single(g => g.name == "Opponent").GetComponent<CharacterControl>();
    }

    static string Do(string command)
    {
        var screen = Host.Do(command);
        Assert.DoesNotContain("log: Error", screen);
        return screen;
    }

    [Fact]
    public void LocalSwipesReachTheMatchAndTheOpponentsMoveTheRemoteFighter()
    {
        var o = Open();
        var p = CharacterControl._instance;
        // Only the local fighter is marked as controlled here; its swipe shows up in the log as
        // seen by the opponent.
        Assert.Equal((true, false), (p.isMineControl, o.isMineControl));
        Assert.Contains("log: opponent saw rightUp", Do("swipe rightup"));
        Assert.Equal(kicks.SpecialLegUp, p.selectedKick);
        Do("opponent leftup");
        // The opponent's move selects the same kick on the remote fighter, whose last trigger is
        // Hit.
        Assert.Equal((kicks.SpecialLegUp, "Hit"), (o.selectedKick, o._self.triggers.Last()));
    }

    [Fact]
    public void EachHitLowersTheBarOfTheFighterHit()
    {
        Open();
        Do("tap right");
        // Each hit takes 0.1 off the struck fighter's bar.
        Assert.Equal((1f, 0.9f), (Ui.playerHealth.fillAmount, Ui.opponentHealth.fillAmount));
        Do("opponent tapleft");
        Assert.Equal((0.9f, 0.9f), (Ui.playerHealth.fillAmount, Ui.opponentHealth.fillAmount));
    }

    [Fact]
    public void ABarAtZeroEndsTheFightAndSinglePlayerFightsAfterRunWithoutTheMode()
    {
        Open();
        // Ten opponent hits at 0.1 each empty the local bar; the next tap shows You lost and deals
        // no damage.
        for (int i = 0; i < 10; i++)
        {
            Do("opponent tapleft");
            Do("wait 0.5");
        }
        Assert.Contains("texts: ResultText=You lost\n", Do("tap right"));
        Assert.Equal(1f, Ui.opponentHealth.fillAmount);
        Assert.Contains("scene: Menu", Do("click Menu"));
        // A single-player level afterwards runs the tutorial with multiPlayerGame false.
        StaticVariables.selectedLevel = 1;
        Engine.LoadNow("GamePlay");
        Do("wait 0.1");
        Do("click Next");
        Do("wait 4");
        Do("tap right");
        Assert.False(StaticVariables.multiPlayerGame);
        Assert.Equal("Swipe right", GameManager._instance._tutoManager.tutoText.text);
    }
}
