/*
 * Checks coin purchases through UnityPurchasing, refused until answerPaid is set, and rewarded
 * videos driven by the ad skip and ad fail commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class StoreAdsTests
{
    static string Do(params string[] lines) { return string.Concat(lines.Select(Host.Do)); }

    [Fact]
    public void CoinPacksAreRefusedUnpaidAndGrantedWhenPaid()
    {
        Host.Boot();
        // Unpaid, both the coin pack and the no-ads purchase fail, and the score stays 0.
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'bunch1000coins'", Do("click Store", "click Buy1000Coins"));
        Assert.Contains("BuyProductID: FAIL. Not purchasing", Do("click BuyNoads"));
        Assert.Equal(0, StaticVariables.totalScore);
        // Once purchases are answered as paid, the 2000 pack adds 2000 to both the static and the
        // saved score.
        UnityPurchasing.answerPaid = true;
        Do("click Buy2000Coins");
        Assert.Equal((2000, 2000), (StaticVariables.totalScore, PlayerPrefs.GetInt("totalScore")));
        Object.FindObjectOfType<Purchaser>().checkProd("pile4000coins");
        // The availability answer for checkProd appears after 0.1 seconds have run.
        Assert.Contains("checkProduct: 'pile4000coins' available", Do("wait 0.1"));
    }

    [Fact]
    public void MoreCoinsAddsCoinsAndASkippedVideoGrantsNothing()
    {
        Host.Boot();
        // More coins adds 100 to the saved score; a skipped video and then a failed one add
        // nothing and leave forcoin false.
        Do("click Upgrade", "click More coins");
        Assert.Equal(100, PlayerPrefs.GetInt("totalScore"));
        Do("ad skip", "click More coins", "ad fail", "click Watch");
        Assert.Equal((100, 0), (StaticVariables.totalScore, PlayerPrefs.GetInt("Player_vid0")));
        Assert.False(Object.FindObjectOfType<AdManager>().forcoin);
    }

    [Fact]
    public void WatchedVideosUnlockAFighter()
    {
        Host.Boot();
        Do("click Upgrade", "click Next", "click Next");
        // Three watched videos keep Watch and show 3/4; the fourth replaces Watch with Play and
        // sets Player_Lock2 to 1.
        var buttons = Do("click Watch", "click Watch", "click Watch").Split('\n').Reverse().First(l => l.StartsWith("buttons"));
        Assert.Contains("Watch", buttons);
        Assert.Contains("Videos=3/4", Host.Screenshot());
        buttons = Do("click Watch").Split('\n')[1];
        Assert.Contains("Play", buttons);
        Assert.DoesNotContain("Watch", buttons);
        Assert.Equal(1, PlayerPrefs.GetInt("Player_Lock2"));
    }
}
