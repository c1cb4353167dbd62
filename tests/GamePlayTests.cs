/*
 * Drives the single-player fight scene through text commands and checks what the character, game
 * manager, enemies, audio and UI hold afterwards. Fight writes the tutorial flag, the chosen power
 * and the selected level, loads GamePlay, runs it for 0.1 seconds and returns the static
 * CharacterControl instance. Do sends one command to Host and fails the test whenever the returned
 * screen shows an error log line. Strikes repeats a move with a 0.4 second wait after each, and
 * Played counts how often the camera's audio recorded a clip.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests
{
    /// <summary>
    /// Read anew on each use, so after a second Fight in one test it points at the current
    /// instance.
    /// </summary>
    static GameManager Gm => GameManager._instance;

    /// <summary>GamePlay as the menu's Fight opens it.</summary>
    static CharacterControl Fight(int level = 1, bool tutoDone = true, int shield = 0)
    {
        Host.Boot();
        // With false the key is not written at all.
        if (tutoDone) PlayerPrefs.SetString("tutoComplete", "true");
        // The shield argument is stored as the selected power; the shield test passes 2.
        PlayerPrefs.SetInt("currentSelectedPower", shield);
        StaticVariables.selectedLevel = level;
        Engine.LoadNow("GamePlay");
        Engine.Run(0.1f);
        return CharacterControl._instance;
    }

    static string Do(string command)
    {
        var screen = Host.Do(command);
        Assert.DoesNotContain("log: Error", screen);
        return screen;
    }

    static void Strikes(string move, int count = 1)
    {
        for (int i = 0; i < count; i++) { Do(move); Do("wait 0.4"); }
    }

    /// <summary>
    /// Counts every matching entry, so a clip played twice counts as 2; the tests expect 1 to show
    /// a sound ran once.
    /// </summary>
    static int Played(AudioClip clip) => AudioManager._instance._camAudio.played.Count(c => c == clip);

    [Fact]
    public void SwipesAndTapsReachTheirKicksOnlyWithControl()
    {
        var cc = Fight(15);
        Do("wait 3");
        // Each row is a move, the kick it should select and the expected facing, read as forward.x
        // rounded to 1 or -1; swipe up expects -1, the facing left by the tap left before it.
        foreach (var (m, kick, x) in new[] { ("swipe right", kicks.LegMiddle3, 1), ("swipe left", kicks.LegMiddle3, -1), ("swipe rightup", kicks.SpecialLegUp, 1), ("swipe leftup", kicks.SpecialLegUp, -1), ("tap right", kicks.HandSpecialMiddle, 1), ("tap left", kicks.HandSpecialMiddle, -1), ("swipe up", kicks.ToCenterPoint, -1) })
        {
            Do(m);
            Assert.Equal((kick, x), (cc.selectedKick, Mathf.RoundToInt(cc.transform.forward.x)));
            Do("wait 1");
        }
        // Swipe down records Crouch; once usecontrol is false the later swipe right adds no
        // trigger, so Crouch is still last.
        Do("swipe down");
        Assert.Equal("Crouch", cc._self.triggers.Last());
        GameManager.usecontrol = false;
        Do("wait 1");
        Do("swipe right");
        Assert.Equal("Crouch", cc._self.triggers.Last());
    }

    [Fact]
    public void NewPlayerGetsTheStoryWithTimeFrozenThenTheTutorialThenEnemies()
    {
        Fight(tutoDone: false);
        var tuto = Gm._tutoManager;
        float t = Time.time;
        Do("wait 1");
        Assert.True(Gm._uiManager.storyUi.activeSelf);
        // While the story is shown the time scale is 0, and Time.time has not moved during the
        // one-second wait.
        Assert.Equal((0f, t), (Time.timeScale, Time.time));
        Do("click Next");
        Do("wait 4");
        // Each prompt advances with the move it asks for: swipe left leads to Tap right, then one
        // tap and two right swipes lead to Swipe up-right.
        Do("swipe left");
        Assert.Equal("Tap right", tuto.tutoText.text);
        Strikes("tap right");
        Strikes("swipe right", 2);
        Assert.Equal("Swipe up-right", tuto.tutoText.text);
        foreach (var m in new[] { "swipe rightup", "tap left", "swipe left", "swipe leftup" }) Strikes(m);
        // No enemies exist before the final swipe up; that swipe ends and hides the tutorial,
        // saves the flag and brings two enemies.
        Assert.Empty(EnemyManager._instance._enemies);
        Do("swipe up");
        Assert.True(TutorialManager.tutoDone && !tuto.gameObject.activeSelf);
        Assert.Equal(("true", 2), (PlayerPrefs.GetString("tutoComplete"), EnemyManager._instance._enemies.Count));
    }

    [Fact]
    public void EnemiesHitThroughTheShieldAndFallOneByOne()
    {
        var cc = Fight(shield: 2);
        var em = EnemyManager._instance;
        Do("wait 3");
        Do("tap left");
        Do("wait 1.8");
        // One enemy hit leaves 95 of 100 health with power 2 selected, and the hit sound has
        // played once.
        Assert.Equal((95f, 1), (cc.playerhealthVal, Played(AudioManager._instance.gotHit)));
        Strikes("tap right", 4);
        // After four right taps one enemy has fallen: the survivor is the selected one at 40
        // health, and the death sound has played once.
        Assert.Same(em._enemies.Single(), em.selectedEnemy);
        Assert.Equal((40f, 1), (em.selectedEnemy.health, Played(AudioManager._instance.enemyDie)));
    }

    [Fact]
    public void LastEnemyFallsToTheFinishingMoveAndTheLevelPays()
    {
        var cc = Fight();
        // Starting from 100 coins, the level's reward shows as 150 in both the saved score and the
        // score text.
        StaticVariables.totalScore = 100;
        Do("wait 5");
        Strikes("tap right", 4);
        Strikes("tap left", 3);
        // The eighth tap, on the last enemy, becomes the finishing move: time scale below 0.9,
        // camera offset 4 and specialHit cleared.
        Do("tap left");
        Assert.Equal(kicks.FinishMoveHands, cc.selectedKick);
        Assert.True(Time.timeScale < 0.9f && CameraEffect._instance.yOffset == 4 && !HandCollider.specialHit);
        // Completion also unlocks level 2 and plays the level-complete sound once.
        Assert.Equal((gameState.levelCompleted, 2, 150, "150", 1), (Gm._state, PlayerPrefs.GetInt("unlockedLevls"), PlayerPrefs.GetInt("totalScore"), CheckForNext.myScript.TotalScore.text, Played(AudioManager._instance.levelCompleted)));
        Assert.True(Gm._uiManager.levelCompleteUi.activeSelf);
        // Next from the completion screen shows the first page of levels, starting at Level1.
        Assert.Contains("buttons: Level1,", Do("click Next"));
        Assert.Equal(150, StaticVariables.totalScore);
    }

    [Fact]
    public void LowHealthOffersAContinueThatRefillsOrFails()
    {
        var cc = Fight();
        var ui = Gm._uiManager;
        // 84 damage leaves 16 health and no offer; one more point leaves 15, and the continue
        // video offer appears, hiding the play area and turning control off.
        cc.GotHit(84);
        Assert.False(ui.levelfailvideo.gameObject.activeSelf);
        cc.GotHit(1);
        Assert.True(ui.levelfailvideo.gameObject.activeSelf && !ui.playAreaUi.activeSelf && !GameManager.usecontrol);
        // Continue refills health to 100 and gives control back.
        Do("click Continue");
        Assert.Equal(100, cc.playerhealthVal);
        Assert.True(GameManager.usecontrol && ui.playAreaUi.activeSelf && !ui.levelfailvideo.gameObject.activeSelf);
        // A later drop to 15 brings the offer again; declining it fails the level and kills the
        // fighter.
        cc.GotHit(85);
        Assert.Contains("buttons: Replay, Menu\n", Do("click No"));
        Assert.Equal((gameState.levelFailed, playercharacterState.dead), (Gm._state, cc._state));

        cc = Fight();
        cc.GotHit(84);
        // A hit taking health from 16 to -4 fails the level at once without showing the offer.
        cc.GotHit(20);
        Assert.Equal((gameState.levelFailed, playercharacterState.dead, false), (Gm._state, cc._state, Gm._uiManager.levelfailvideo.gameObject.activeSelf));

        cc = Fight();
        cc.GotHit(85);
        // Left unanswered for 7 seconds, the offer closes and the level fails.
        Do("wait 7");
        Assert.False(Gm._uiManager.levelfailvideo.gameObject.activeSelf);
        Assert.Equal((gameState.levelFailed, playercharacterState.dead), (Gm._state, cc._state));
    }

    [Fact]
    public void PauseFreezesExitNoReturnsYesFailsOnce()
    {
        Fight();
        var ui = Gm._uiManager;
        Do("click Pause");
        float t = Time.time;
        Do("wait 1");
        // Pause holds Time.time still over a one-second wait.
        Assert.Equal(t, Time.time);
        Do("click Exit");
        // Declining the exit returns to the pause menu's buttons.
        Assert.Contains("buttons: Resume, Menu, Exit, Sound\n", Do("click No"));
        Do("click Resume");
        Assert.True(ui.playAreaUi.activeSelf && !ui.pauseUi.activeSelf && Time.timeScale > 0.9f);
        Do("click Pause");
        Do("click Exit");
        Assert.Contains("buttons: Replay, Menu\n", Do("click Yes"));
        // The exit dialog is forced open and confirmed a second time, yet the fail sound still
        // counts once.
        ui.exitUi.SetActive(true);
        Do("click Yes");
        Assert.Equal((gameState.levelFailed, 1), (Gm._state, Played(AudioManager._instance.levelFial)));
    }
}
