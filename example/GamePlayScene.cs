/*
 * Builds the single-player fight out of plain objects. It adds the camera and audio, the button
 * handler, ads and the game manager, then a canvas whose pages are stored on the UI manager and
 * wired to the button handler's methods. Next it sets up the tutorial and gives the enemy manager
 * one enemy template per enemy type and fifteen generated levels. Last it adds the player through
 * Player, which builds on Fighter and Part, and a crate and street scenery. The two-player scene
 * reuses Player and Fighter.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The fight: the player at the origin facing +x, enemies coming along the x axis.</summary>
    public static void GamePlay()
    {
        var cam = CameraAndAudio();
        var bt = Add<Buttons>("Buttons");
        Ads();
        var gm = Add<GameManager>("GameManager");
        // The chained assignment keeps the canvas as a local and also hands it to the game
        // manager, which later opens and closes these pages.
        var ui = gm._uiManager = Add<UiManager>("Canvas");
        var play = ui.playAreaUi = Obj("PlayArea", ui.gameObject);
        ui.playerHealth = Bar(play, "Health");
        Btn(play, "Pause", bt.OnPauseClick);
        Btn(play, "MoveLeft", bt.OnMoveLeftDown);
        Btn(play, "MoveRight", bt.OnMoveRightDown);
        // Every page except the play area starts inactive; the UI manager and button handler
        // switch them on.
        var pause = ui.pauseUi = Obj("Pause", ui.gameObject, false);
        var exit = ui.exitUi = Obj("Exit", ui.gameObject, false);
        Btn(pause, "Resume", bt.OnUnPause);
        Btn(pause, "Menu", bt.OnMenuClick);
        // Exit on the pause page only opens the exit popup, and its No button closes it again
        // before telling the button handler.
        Btn(pause, "Exit", () => exit.SetActive(true));
        Btn(pause, "Sound", bt.OnSoundButtonClick);
        ui.soundText = Txt(pause, "SoundState");
        Txt(exit, "ExitText", "Give up the fight?");
        Btn(exit, "Yes", bt.OnExitYes);
        Btn(exit, "No", () => { exit.SetActive(false); bt.OnCloseExitPopUp(); });
        var story = ui.storyUi = Obj("Story", ui.gameObject, false);
        Txt(story, "StoryText", "The gangs took your street. Take it back, one fighter at a time.");
        Btn(story, "Next", bt.OnStoryNextClicked);
        var offer = Obj("ContinueOffer", ui.gameObject, false);
        var wv = ui.levelfailvideo = offer.AddComponent<watchvideo>();
        Txt(offer, "OfferText", "Watch a video to continue?");
        wv.RoundBar = Bar(offer, "Countdown");
        // Continue first shows the video, then tells the button handler; both buttons go into
        // AllButtons on the offer.
        wv.AllButtons = new[] { Btn(offer, "Continue", () => { wv.ShowVideo(); bt.videocontinue(); }).gameObject, Btn(offer, "No", bt.Videoclose).gameObject };
        var fail = ui.levelFailUi = Obj("LevelFailed", ui.gameObject, false);
        Txt(fail, "FailText", "You lost");
        Btn(fail, "Replay", bt.OnReplay);
        Btn(fail, "Menu", bt.OnMenuClick);
        var done = ui.levelCompleteUi = Obj("LevelComplete", ui.gameObject, false);
        var next = Add<CheckForNext>("CheckForNext");
        next.TotalScore = Txt(done, "Coins");
        // Level n pays 50 × n coins, so level 1 gives 50 and level 15 gives 750;
        // GameManager.OnLevelComplete reads this with selectedLevel - 1.
        next.Rewards = Enumerable.Range(1, 15).Select(i => 50 * i).ToArray();
        Btn(done, "Next", next.CheckForWhatNext);

        var tuto = gm._tutoManager = Add<TutorialManager>("Tutorial", ui.gameObject);
        tuto.tutoText = Txt(tuto.gameObject, "Tutorial");
        tuto.tutoImage = Add<Image>("TutorialImage", tuto.gameObject);
        tuto.steps = new[] { "Tap right", "Swipe right", "Swipe up-right", "Tap left", "Swipe left", "Swipe up-left", "Swipe up" };
        // One placeholder sprite per direcctionForTuto name, in enum order, named after it.
        tuto.images = Enum.GetNames(typeof(direcctionForTuto)).Select(n => new Sprite { name = n }).ToArray();

        var em = Add<EnemyManager>("EnemyManager");
        em.enemyText = Txt(play, "Enemies");
        // Enemy templates are listed in enum order, and EnemyManager picks one with (int) of an
        // enemyType, so the two line up while that enum's values run 0, 1, 2 and so on.
        em.enemyPrefabs = Enum.GetNames(typeof(enemyType)).Select(n =>
        {
            var e = Add<EnemyCharacter>("Enemy" + n);
            e.tag = "Enemy";
            var box = e.gameObject.AddComponent<BoxCollider>();
            box.center = new Vector3(0, 0.5f, 0);
            // The box is 0.8 wide and 2 high, centred 0.5 up, so it spans y from -0.5 to 1.5.
            box.size = new Vector3(0.8f, 2, 0.8f);
            // The enemy's attack only lands through this event, 0.4 into the Attack clip, which
            // calls OnAttackHit.
            e.gameObject.AddComponent<Animator>().AddEvent("Attack", 0.4f, "OnAttackHit");
            // Turns the enemy into a template that EnemyManager copies with Instantiate.
            Engine.Prefab(e.gameObject);
            return e;
        }).ToArray();
        // Level i has (i + 3) / 2 enemies with integer division, of types k % 7 for k from i
        // upward. Level 1 gets 2 enemies of types 1 and 2, level 4 gets 3 of types 4, 5 and 6, and
        // level 15 gets 9 of types 1 to 6, then 0, 1 and 2.
        em.levels = Enumerable.Range(1, 15).Select(i => new levelsData { enemies = Enumerable.Range(i, (i + 3) / 2).Select(k => (enemyType)(k % 7)).ToArray() }).ToArray();

        Player(gm, cam).isMineControl = true;

        var crate = Add<BoxTemp>("Crate");
        crate.gameObject.AddComponent<MeshRenderer>();
        crate.transform.position = new Vector3(0, 0, 4);
        var street = Add<MeshCombiner>("Street");
        street.transform.position = new Vector3(0, 0, 5);
        street.gameObject.AddComponent<MeshFilter>();
        street.gameObject.AddComponent<MeshRenderer>();
        for (int i = 0; i < 3; i++)
        {
            var wall = Obj("Wall" + i, street.gameObject);
            wall.transform.localPosition = new Vector3(i * 10 - 10, 0, 0);
            // Each wall is a 10 by 4 quad; the three sit at local x -10, 0 and 10, side by side
            // along the street.
            wall.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, new Vector3(10, 0, 0), new Vector3(10, 4, 0), new Vector3(0, 4, 0) } };
            wall.AddComponent<MeshRenderer>();
        }
    }

    /// <summary>A fighter at x facing the origin (+x when at it): animator with its Hit event, hit boxes, line-cast target.</summary>
    public static CharacterControl Fighter(string name, float x)
    {
        var p = Add<CharacterControl>(name);
        var pg = p.gameObject;
        // The target starts equal to the starting position.
        p.transform.position = p.target = new Vector3(x, 0, 0);
        // A fighter at positive x turns -90 to face -x, toward the origin; at zero or below it
        // turns +90 to face +x.
        p.transform.rotation = Quaternion.Euler(0, x > 0 ? -90 : 90, 0);
        // The punch lands through this event, 0.2 into the Hit clip, which calls OnPunch.
        pg.AddComponent<Animator>().AddEvent("Hit", 0.2f, "OnPunch");
        pg.AddComponent<CharacterController>();
        p.speed = 2;
        p.damage = 10;
        // The hands sit 0.8 and the legs 1 ahead of the body, as trigger boxes carrying
        // HandCollider.
        p.handCollider1 = Part(pg, "LeftHand", 0.8f, true);
        p.handCollider2 = Part(pg, "RightHand", 0.8f, true);
        p.legCollider1 = Part(pg, "LeftLeg", 1, true);
        p.legCollider2 = Part(pg, "RightLeg", 1, true);
        // Part places this 3 ahead at height 0.5, and the next line resets it to height 0 at the
        // same distance.
        p.lineCastTarget = Part(pg, "LineCastTarget", 3).transform;
        p.lineCastTarget.localPosition = new Vector3(0, 0, 3);
        return p;
    }

    /// <summary>The player's fighter at the origin facing +x, with the swipe reader, the leg particles and the camera following it.</summary>
    public static CharacterControl Player(GameManager gm, GameObject cam)
    {
        var p = Fighter("Player", 0);
        p.gameObject.AddComponent<SwipeInput>();
        // The leg particle point sits 1 ahead with no hit box.
        gm.particlePosForLeg = Part(p.gameObject, "LegParticlePos", 1);
        gm._legLeftParticle = Effect("LegLeftParticle");
        gm._legRightParticle = Effect("LegRightParticle");
        // The camera follows the player from 6 back and 2 up, looking 1 above it.
        var ce = cam.AddComponent<CameraEffect>();
        ce.target = p.transform;
        ce.yOffset = 2;
        ce.distance = 6;
        ce.lookOffset = 1;
        return p;
    }

    /// <summary>
    /// Makes a child 0.5 up and z ahead of the fighter; with hitBox it also gets a 0.8-cube trigger
    /// and a HandCollider.
    /// </summary>
    static GameObject Part(GameObject pg, string name, float z, bool hitBox = false)
    {
        var g = Obj(name, pg);
        g.transform.localPosition = new Vector3(0, 0.5f, z);
        if (hitBox)
        {
            var b = g.AddComponent<BoxCollider>();
            b.isTrigger = true;
            b.size = Vector3.one * 0.8f;
            g.AddComponent<HandCollider>();
        }
        return g;
    }
}
