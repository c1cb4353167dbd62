/*
 * Boots, runs one second and expects the Menu scene active, no log line starting with Error and a
 * CheckIntro present; tests in this assembly run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void TheStartLoadsTheMenuAndRunsWithoutErrors()
    {
        Host.Boot();
        Engine.Run(1);
        Assert.Equal("Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.DoesNotContain(Engine.log, l => l.StartsWith("Error"));
        Assert.NotNull(Object.FindObjectOfType<CheckIntro>());
    }
}
