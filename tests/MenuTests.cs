/*
 * Walks the Menu scene's pages by clicking buttons through Host, then checks which page is open,
 * the time scale and the saved choices. Page names the active direct children of the Canvas that
 * carry no Text component, joined by commas, so a single open page reads as its own name. Through
 * calls a handler on the scene's Buttons object directly, then runs 0.2 seconds before the test
 * looks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Sends each line in order and joins every screen, so an assertion can match text from any
    /// step.
    /// </summary>
    static string Do(params string[] lines) { return string.Concat(lines.Select(Host.Do)); }
    /// <summary>
    /// Root objects have no parent, so the null-conditional yields null and they are left out.
    /// </summary>
    static string Page() { return string.Join(",", Engine.Objects.Where(g => g.transform.parent?.name == "Canvas" && g.activeSelf && !g.GetComponent<UnityEngine.UI.Text>()).Select(g => g.name)); }
    static void Through(System.Action<Buttons> leave) { leave(Object.FindObjectOfType<Buttons>()); Engine.Run(0.2f); }

    [Fact]
    public void EachPageOpensAndReturns()
    {
        Host.Boot();
        foreach (var (open, back) in new[] { ("Settings", "Home"), ("Credits", "Home"), ("Store", "Back"), ("Upgrade", "Home") })
        {
            Do("click " + open);
            Assert.Equal(open, Page());
            Do("click " + back);
            Assert.Equal("Home", Page());
        }
        // The first Play opens the story; Next then Back lands on Home.
        Do("click Play", "click Next", "click Back");
        Assert.Equal("Home", Page());
        // A later Play skips the story, so Theme1 and Level1 reach the fighters page, and each
        // Back returns one page.
        Do("click Play", "click Theme1", "click Level1", "click Back");
        Assert.Equal("Levels", Page());
        Do("click Back");
        Assert.Equal("Themes", Page());
        Assert.DoesNotContain("Error", Do("click Theme1", "click Home"));
        Assert.Equal("Home", Page());
    }

    [Fact]
    public void PlayShowsTheStoryOnceThenThemesAndLevels()
    {
        Host.Boot();
        Do("click Play");
        // The story freezes time at scale 0; after Next, Back and Play again, time runs at 1 and
        // the intro counts as shown.
        Assert.Equal(("Story", 0f), (Page(), Time.timeScale));
        Do("click Next", "click Back", "click Play");
        Assert.Equal(("Themes", 1f, true), (Page(), Time.timeScale, Object.FindObjectOfType<CheckIntro>().IntroShown));
        Assert.Contains("Notice=Locked", Do("click Lock"));
        Assert.Contains("Notice=Level 2 is locked", Do("click Theme1", "click Level2"));
        // Pages hold five levels: Next shows Level6, two more show Level11, and three Prev stop at
        // the first page with Level1.
        Assert.Contains("buttons: Level6,", Do("click Next"));
        Assert.Contains("buttons: Level11,", Do("click Next", "click Next"));
        Assert.Contains("buttons: Level1,", Do("click Prev", "click Prev", "click Prev"));
        Do("click Level1");
        Assert.Equal(("Fighters", 1, 1), (Page(), StaticVariables.selectedLevel, StaticVariables.selectedThemeNumber));
    }

    [Fact]
    public void FightersUnlockWithLevelsAndFightSavesTheChoice()
    {
        Host.Boot();
        PlayerPrefs.SetInt("unlockedLevls", 4);
        PlayerPrefs.SetInt("CurrentPlayer", 1);
        Through(b => b.OnMenuClick());
        // Setting introShown skips the story, so Play goes straight to the themes page.
        StaticVariables.introShown = true;
        Assert.Contains("Fight, Back\ntexts: Coins=0, Name=Aman Verma", Do("click Play", "click Theme1", "click Level4"));
        // The next fighter has no Fight button; Prev returns to the first fighter, and Fight opens
        // GamePlay with player 1 still saved.
        Assert.DoesNotContain("Fight", Do("click Next"));
        Do("click Prev", "click Fight");
        Assert.Equal(("GamePlay", 1), (Engine.activeScene, PlayerPrefs.GetInt("CurrentPlayer")));
    }

    [Fact]
    public void CoinsBuyPowerUntilFull()
    {
        Host.Boot();
        StaticVariables.totalScore = 950;
        // From 950 coins, four Buy clicks spend 600 and show the next price of 400; adding 50
        // makes exactly 400, and that buy leaves 0 coins, the power at 4, Price=Full and no Buy
        // button.
        Assert.Contains("Price=400", Do("click Upgrade", "click Buy", "click Buy", "click Buy", "click Buy"));
        Assert.Equal(350, StaticVariables.totalScore);
        StaticVariables.totalScore += 50;
        var screen = Do("click Buy");
        Assert.Equal((0, 4), (StaticVariables.totalScore, PlayerPrefs.GetInt("Player_Pow0")));
        Assert.Contains("Price=Full", screen);
        Assert.DoesNotContain("Buy", screen);
        Assert.Contains("buttons: Buy,", Do("click Next"));
        StaticVariables.totalScore = 1600;
        // From 1600 coins, three Purchase clicks spend 1500 and leave HeroPower at 2.
        Do("click Strength", "click Purchase", "click Purchase", "click Purchase");
        Assert.Equal((100, 2), (StaticVariables.totalScore, PlayerPrefs.GetInt("HeroPower")));
    }

    [Fact]
    public void StrengthAndSoundChoicesAreKept()
    {
        Host.Boot();
        // Picks strength 3 and turns sound off in Settings; after OnMenuClick the choice is 3,
        // soundVal is false and listener volume is 0.
        Do("click Upgrade", "click Strength", "click Strength3", "click Home", "click Settings", "click Sound");
        Through(b => b.OnMenuClick());
        Assert.Equal((3, false, 0f), (PlayerPrefs.GetInt("currentSelectedPower"), StaticVariables.soundVal, AudioListener.volume));
        Assert.Contains("Sound=Off", Do("click Settings"));
        // The kept strength 3 draws the bar at 0.75, and Sound on Home turns sound back on with
        // volume 1.
        Assert.Contains("StrengthBar 0.75", Do("click Home", "click Upgrade", "click Strength"));
        Do("click Home", "click Sound");
        Assert.Equal((true, 1f), (StaticVariables.soundVal, AudioListener.volume));
    }

    [Fact]
    public void GamePlayReturnsToLevelsOrUpgradeUnfrozen()
    {
        Host.Boot();
        Do("click Play", "click Next", "click Theme1", "click Level1", "click Fight");
        // Time is frozen by hand, so the check shows that LevelCompleteNext sets the scale back to
        // 1 while opening Menu on the levels page.
        Time.timeScale = 0;
        Through(b => b.LevelCompleteNext());
        Assert.Equal(("Menu", "Levels", 1f), (Engine.activeScene, Page(), Time.timeScale));
        // OnReplay brings up the Upgrade page, and OnMenuClick brings up the Home page.
        Through(b => b.OnReplay());
        Assert.Equal("Upgrade", Page());
        Through(b => b.OnMenuClick());
        Assert.Equal("Home", Page());
    }
}
