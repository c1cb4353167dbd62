using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests
{
    static int Count(string name) { return Engine.Objects.Count(g => g.name == name); }

    [Fact]
    public void TheMenuIntroSpawnsPunchEffectsThatDestroyThemselves()
    {
        Host.Boot();
        Engine.Run(3);
        Assert.Equal(2, Count("PunchEffect"));
        Assert.Equal(2, Engine.log.Count(l => l.StartsWith("+++")));
        Assert.Contains("Rec", Engine.Objects.First(g => g.name == "IntroEnemy").GetComponent<Animator>().triggers);
        // The two effects must be gone within two more seconds, with no outside cleanup.
        Engine.Run(2);
        Assert.Equal(0, Count("PunchEffect"));
        Assert.Contains("stop", Engine.Objects.First(g => g.name == "IntroEnemy").GetComponent<Animator>().triggers);
    }

    [Fact]
    public void MenuPagePopsInSlowlyBeforeTheIntroAndQuicklyAfter()
    {
        Host.Boot();
        var title = Engine.Objects.First(g => g.name == "Title").transform;
        Assert.True(title.localScale.x < 0.5f);
        Engine.Run(1);
        Assert.Equal(1, title.localScale.x, 2);
        // With the intro marked shown, the return to Home must finish its pop-in within 0.1 s.
        Object.FindObjectOfType<CheckIntro>().IntroShown = true;
        Host.Do("click Settings");
        Host.Do("click Home");
        Host.Do("wait 0.1");
        Assert.Equal(1, title.localScale.x, 2);
    }

    [Fact]
    public void KeyGWritesNumberedScreenshots()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        var was = Directory.GetCurrentDirectory();
        // Screenshots land in the current directory, which is process-wide, so the test works in a
        // temporary one and restores the old one in finally.
        Directory.SetCurrentDirectory(dir);
        try
        {
            Host.Boot();
            Host.Do("key G");
            Host.Do("key G");
            // Numbering starts at 0 and rises by one per G press.
            Assert.True(File.Exists("Fighter_ScreenShot-1280X720-0.png"));
            Assert.True(File.Exists("Fighter_ScreenShot-1280X720-1.png"));
        }
        finally
        {
            Directory.SetCurrentDirectory(was);
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void GamePlayScenerySettles()
    {
        Host.Boot();
        PlayerPrefs.SetString("tutoComplete", "true");
        Engine.LoadNow("GamePlay");
        Engine.Run(0.1f);
        var street = Object.FindObjectOfType<MeshCombiner>();
        // The street's meshes end up combined into one mesh of 12 vertices, with no other
        // MeshFilter left beneath it.
        Assert.Equal(12, street.GetComponent<MeshFilter>().mesh.vertices.Length);
        Assert.Contains(new Vector3(20, 4, 5), street.GetComponent<MeshFilter>().mesh.vertices.Select(v => street.transform.localToWorldMatrix.MultiplyPoint(v)));
        Assert.Single(street.GetComponentsInChildren<MeshFilter>());
        var crate = Object.FindObjectOfType<BoxTemp>().GetComponent<MeshRenderer>().material;
        Engine.Run(7);
        // The crate is partly faded at 7 s and fully transparent by 11 s.
        Assert.True(crate.color.a > 0.1f && crate.color.a < 0.9f);
        Engine.Run(4);
        Assert.Equal(0, crate.color.a);
    }
}
