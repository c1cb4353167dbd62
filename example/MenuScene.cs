/*
 * Builds the menu scene under one canvas. It adds the camera, audio, button handler, ads and a
 * MenuManager, and hooks each page it creates into that manager's fields. The pages are home,
 * story, themes, three level pages of five, fighter select, upgrade with a strength sub-panel,
 * settings, credits and store. Every page except home's contents starts inactive. The same fighter
 * list feeds the select, upgrade and strength data, so their indexes match. Last come the menu
 * animations and the intro fighter with its animator events.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly string[] Fighters = { "Kabir Rao", "Aman Verma", "Nikhil Bose", "Vikram Jain", "Rohan Iyer" };

    public static void Menu()
    {
        CameraAndAudio();
        var b = Add<Buttons>("Buttons");
        Ads();
        var m = Add<MenuManager>("MenuManager");
        var ui = Obj("Canvas");
        m.coinsText = Txt(ui, "Coins");
        m.noticeText = Txt(ui, "Notice");
        // Each page is an inactive child of the canvas.
        System.Func<string, GameObject> page = n => Obj(n, ui, false);
        // Makes a Sound button that also carries a Text, returned so MenuManager can show the
        // sound state on it; home and settings each get one.
        System.Func<GameObject, Text> sound = p => Btn(p, "Sound", b.OnSoundButtonClick).gameObject.AddComponent<Text>();

        var home = m.homeUi = page("Home");
        var menuPage = home.AddComponent<MenuPage>();
        menuPage.Title = Obj("Title", home);
        menuPage.PlayButton = Btn(home, "Play", b.Gogolevels).gameObject;
        Btn(home, "Settings", b.OnSettingsClick);
        Btn(home, "Credits", b.OnCreditsClick);
        Btn(home, "Store", b.StoreHomeClcik);
        Btn(home, "Upgrade", b.OnUpgradePage);
        Btn(home, "MultiPlayer", b.OnMultiPLayerClick);
        var soundHome = sound(home);

        m.storyUi = page("Story");
        Txt(m.storyUi, "Story", "The streets are ruled by gangs. Fight your way through them.");
        Btn(m.storyUi, "Next", b.OnStoryNextClicked);

        m.themeUi = page("Themes");
        // Theme1 is a button for theme 1; Theme2 is a plain object holding a Lock button. Both go
        // to Themesel later.
        var themes = new[] { Btn(m.themeUi, "Theme1", () => b.OnThemesBtn(1)).gameObject, Obj("Theme2", m.themeUi) };
        Btn(themes[1], "Lock", b.OnThemeLockClick);
        Btn(m.themeUi, "Back", b.OnThemeSelHome);

        m.levelUi = page("Levels");
        m.levelPages = new GameObject[3];
        for (int i = 0; i < 15; i++)
        {
            // Copying i into n lets each lambda keep its own level number instead of the loop's
            // last value.
            int n = i + 1;
            // A new page starts at every fifth level: i = 0, 5, 10 gives Levels1, Levels6 and
            // Levels11, and only the first is active. Level 7 (i = 6) lands on page index 1.
            if (i % 5 == 0) m.levelPages[i / 5] = Obj("Levels" + n, m.levelUi, i == 0);
            Btn(m.levelPages[i / 5], "Level" + n, () => b.OnLevlsBtn(n));
        }
        Btn(m.levelUi, "Next", b.OnLevelNextButton);
        Btn(m.levelUi, "Prev", b.OnLevelPrevButton);
        Btn(m.levelUi, "Back", b.LevelSelBack);
        Btn(m.levelUi, "Home", b.LevelsSelctionHome);

        m.playerUi = page("Fighters");
        var select = m.playerUi.AddComponent<playerselect>();
        select.players = Fighters.Select(f => Obj(f, m.playerUi)).ToArray();
        select.PlayerName = Txt(m.playerUi, "Name");
        Btn(m.playerUi, "Next", select.NextBut);
        Btn(m.playerUi, "Prev", select.PrevButton);
        select.Selectbutton = Btn(m.playerUi, "Fight", b.OnStartFightButtonClick).gameObject;
        Btn(m.playerUi, "Back", b.OnPlayerSelectback);

        var up = m.upgradeUi = page("Upgrade");
        var ns = up.AddComponent<newscript>();
        // Fighter i has videoCount 2i and prices scaled by i + 1, so fighter 0 costs 100 to 400
        // and fighter 2 costs 300 to 1200.
        ns.charUpgrade = Fighters.Select((f, i) => new CharacterUpgrade
        {
            playername = f, Charsp = new Sprite { name = f }, videoCount = i * 2,
            powers = new[] { 0.2f, 0.4f, 0.6f, 0.8f, 1f },
            PowerPrise = new[] { 100, 200, 300, 400 }.Select(p => p * (i + 1)).ToArray(),
        }).ToArray();
        ns.Playerimg = Add<Image>("Fighter", up);
        ns.PlayerNo = Txt(up, "Name");
        ns.image = Bar(up, "Power");
        ns.Prise = Txt(up, "Price");
        ns.VideoCount = Txt(up, "Videos");
        ns.LockStatus = Obj("Lock", up);
        ns.BuyButton = Btn(up, "Buy", ns.BuyPow).gameObject;
        Btn(up, "Next", ns.next);
        Btn(up, "Prev", ns.Prev);
        ns.PlayButton = Btn(up, "Play", ns.SelectPlayer).gameObject;
        ns.WatchButton = Btn(up, "Watch", ns.WatchVideo).gameObject;
        Btn(up, "More coins", ns.morecoin);
        Btn(up, "Strength", b.OnStrengthSelection);
        Btn(up, "Home", b.OnUpgradePageHome);

        // The strength panel lives inside the upgrade page and starts hidden.
        var st = m.strengthUi = Obj("StrengthPanel", up, false);
        var upPage = st.AddComponent<UpgradePage>();
        upPage.playerUp = Fighters.Select(f => new PlayerUpgrade { PlayerName = f, PowerCost = new[] { 500, 1000, 1500, 2000, 2500 } }).ToArray();
        upPage.Playernames = Txt(st, "StrengthName");
        upPage.PowerSliders = Bar(st, "PowerSlider");
        m.strengthBar = Bar(st, "StrengthBar");
        Btn(st, "PowerPlus", b.PowerPlus);
        Btn(st, "PowerMinus", b.PowerMinus);
        for (int i = 1; i <= 4; i++)
        {
            // Copied for the same reason as the level number above.
            int n = i;
            Btn(st, "Strength" + n, () => b.OnUpgradeSlection(n));
        }
        Btn(st, "Purchase", upPage.PurchaseButton);

        m.settingsUi = page("Settings");
        m.soundTexts = new[] { soundHome, sound(m.settingsUi) };
        Btn(m.settingsUi, "Home", b.OnSettingsHomeClick);

        m.creditsUi = page("Credits");
        Txt(m.creditsUi, "Credits", "Made by the game's team");
        Btn(m.creditsUi, "Home", b.OnSettingsHomeClick);

        m.storeUi = page("Store");
        Add<Purchaser>("Purchaser");
        // The lambdas read Purchaser.instance when clicked, not while the scene is built.
        Btn(m.storeUi, "Buy1000Coins", () => Purchaser.instance.Buy1000Coins());
        Btn(m.storeUi, "Buy2000Coins", () => Purchaser.instance.Buy2000Coins());
        Btn(m.storeUi, "Buy4000Coins", () => Purchaser.instance.Buy4000Coins());
        Btn(m.storeUi, "BuyNoads", () => Purchaser.instance.BuyNoads());
        Btn(m.storeUi, "RestorePurchases", () => Purchaser.instance.RestorePurchases());
        Btn(m.storeUi, "Back", b.OnBackOfStore);

        m.themeUi.AddComponent<Themesel>().Objetoscale = themes;
        Obj("Glow", home).AddComponent<Pingpong>();
        Obj("PlayGlow", menuPage.PlayButton).AddComponent<Pingpong1>();
        var sign = Add<SC_TrignometricRotation>("Sign");
        sign.AngleLimit = new Vector3(0, 0, 10);
        sign.RotationFrequency = new Vector3(0, 0, 2);
        // Camera.main is found through the MainCamera tag that CameraAndAudio sets.
        Camera.main.gameObject.AddComponent<MenuAnim>().mainCamera = Camera.main.transform;

        var intro = Add<EnemyMEnu>("IntroFighter");
        var kick = intro.gameObject.AddComponent<Animator>();
        // The kick clip fires puncheffect halfway through and puncheffect1 at its end.
        kick.AddEvent("kick", 0.5f, "puncheffect");
        kick.AddEvent("kick", 1f, "puncheffect1");
        intro.Bike = Obj("Bike");
        intro.Enemy = Obj("IntroEnemy");
        intro.Enemy.AddComponent<Animator>();
        intro.Puncheff = Effect("PunchEffect");
        // Two spawn points on the intro enemy, punch first, then kick.
        intro.instantiatepos = new[] { Obj("PunchAt", intro.Enemy).transform, Obj("KickAt", intro.Enemy).transform };
        intro.punchsound = intro.gameObject.AddComponent<AudioSource>();
        intro.Kicksound = intro.gameObject.AddComponent<AudioSource>();
    }
}
