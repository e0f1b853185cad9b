/*
 * Builds the tutorial scene from two tables: a camera that follows, scrolling background layers, a
 * ground strip, four platforms and eight trigger boxes. It also makes four finger hint sprites,
 * four animated enemies and the runner, all wired into GameTutorial, plus its UI panel. Player and
 * BGLayers are public helpers called from Make.
 */
using UnityEngine;
using static Build;

/// <summary>
/// Scene 1: the tutorial track. The player runs right on the bottom level (ground on layer 8);
/// mid (9) and top (10) platforms stand where the hints ask for a swipe. Trigger1..5 cover the
/// level the player stops on, so the asked swipe leaves them; Trigger6..8 span every level.
/// </summary>
public static class TutorialScene
{
    // x from, x to, centre y of each trigger; Trigger6..8 are tall.
    static readonly float[,] Triggers = { { 18, 20, -3.7f }, { 42, 44, -0.6f }, { 49, 51, 1.9f }, { 62, 64, -3.7f }, { 70, 72, -0.6f }, { 84, 85, 0 }, { 88, 89, 0 }, { 95, 96, 0 } };
    // x from, x to, layer of each platform (mid below the top).
    static readonly float[,] Platforms = { { 14, 46, 9 }, { 38, 53, 10 }, { 58, 74, 9 }, { 66, 80, 10 } };

    public static void Make()
    {
        Camera cam = Cam();
        Add<CameraFollow>(cam.gameObject);
        BGLayers();

        GameObject track = Obj("Track");
        // The ground is centred at x 50 and is 200 wide, so it covers x -50 to 150, past the last
        // trigger at 96.
        Box(At(Obj("Ground", track, "Untagged", 8), 50, -5), 200, 1);
        for (int i = 0; i < Platforms.GetLength(0); i++)
        {
            float from = Platforms[i, 0], to = Platforms[i, 1];
            int layer = (int)Platforms[i, 2];
            // Each platform is centred between its ends and is as wide as they are apart.
            // Platform1, from 14 to 46, sits at x 30 and is 32 wide. Layer 9 goes at y -1.7 and
            // layer 10 at 0.9.
            Box(Sprite("Platform" + (i + 1), track, (from + to) / 2, layer == 9 ? -1.7f : 0.9f, "Untagged", layer).gameObject, to - from, 0.6f);
        }
        for (int i = 0; i < Triggers.GetLength(0); i++)
        {
            float from = Triggers[i, 0], to = Triggers[i, 1];
            GameObject t = At(Obj("Trigger" + (i + 1), track), (from + to) / 2, Triggers[i, 2]);
            // The box is sized from the table and passed true. Trigger2, from 42 to 44, is centred
            // at x 43, y -0.6, 2 wide and 1.2 tall. From index 5 on, the height is 10.
            Box(t, to - from, i < 5 ? 1.2f : 10f, true);
            Add<TutorialTrigger>(t);
        }
        // Each of the four hint resources under "Prefab/" gets a SpriteRenderer.
        foreach (string f in new[] { "releasefinger", "Pressedfingure", "releasefinger (down)", "Pressedfingure (down)" })
            Add<SpriteRenderer>(Resource("Prefab/" + f));

        GameTutorial tut = New<GameTutorial>("GameTutorial");
        Animator[] anims = new Animator[4];
        for (int i = 0; i < 4; i++)
            anims[i] = Add<Animator>(Sprite("Enemy" + (i + 1), track, 30 + 15 * i, i % 2 == 0 ? -3.5f : 2.2f).gameObject);
        tut.anim = anims[0];
        tut.anim1 = anims[1];
        tut.anim2 = anims[2];
        tut.anim3 = anims[3];
        // The third enemy's object is also kept as enemy, and the fourth's as EnemmyOff.
        tut.enemy = anims[2].gameObject;
        tut.EnemmyOff = anims[3].gameObject;
        // Index 0 is a plain object and index 1 the runner; PlayerAnim reads from index 1.
        tut.player = new[] { Obj("Player", null, "Untagged", 0, false), Player() };
        tut.PlayerAnim = tut.player[1].GetComponent<Animator>();

        GameObject canvas = Canvas();
        tut.tutorialPnl = Ui("TutorialPanel", canvas);
        tut.title = Img("Title", tut.tutorialPnl);
        tut.titles = new[] { Tmp("Title1", tut.tutorialPnl, "Tutorial"), Tmp("Title2", tut.tutorialPnl) };
        tut.msgPnl = Img("MsgPanel", tut.tutorialPnl, false).gameObject;
        tut.tutorialMsgText = Tmp("MsgText", tut.msgPnl);
        tut.TutArrowLeftCount = Label("ArrowLeftCount", tut.tutorialPnl);
        tut.startTutorialBtn = Btn("StartTutorialBtn", tut.tutorialPnl).gameObject;
        tut.startShootmodebtn = Btn("StartShootModeBtn", tut.tutorialPnl).gameObject;
        tut.transitionImage = Img("Transition", canvas);
        tut.transitionImage.color = Color.black;
    }

    /// <summary>The tutorial's runner with its arrows, on the bottom level.</summary>
    public static GameObject Player()
    {
        // The start height of -3.7 matches the centre of the bottom-level triggers.
        GameObject p = Sprite("PlayerWithGun", null, 0, -3.7f, Constants.TAG_PLAYER).gameObject;
        PlayerController pc = Add<PlayerController>(p);
        Add<Animator>(p);
        pc.box2d = Box(p, 1, 1.5f);
        pc.Player = Assets.Character(0);
        pc.initialSpeed = 5;
        // The masks work by layer bit: roof is 9 and 10, which is 512 + 1024 = 1536. Ground adds
        // layer 8, giving 1792, and mid is 512.
        pc.roofLayers = (1 << 9) | (1 << 10);
        pc.groundLayer = (1 << 8) | (1 << 9) | (1 << 10);
        pc.mid = 1 << 9;
        // Sherkhan starts 6 units left of the runner and has a child Attack animator.
        pc.sherKhan = Add<Animator>(Sprite("Sherkhan", null, -6, -3.5f).gameObject).gameObject;
        Add<Animator>(Obj("Attack", pc.sherKhan));
        pc.bulletParent = Obj("BulletParent").transform;
        // Three arrows, each with a Bullet and box, wait inactive under BulletParent.
        for (int i = 0; i < 3; i++)
        {
            GameObject a = Sprite("Arrow", pc.bulletParent.gameObject, 0, 0).gameObject;
            Box(a, 0.8f, 0.2f);
            Add<Bullet>(a);
            a.SetActive(false);
        }
        return p;
    }

    /// <summary>BGScrollManager with its three scrolling layers and four-colour palettes.</summary>
    public static void BGLayers()
    {
        BGScrollManager bg = New<BGScrollManager>("BGScrollManager");
        GameObject[] layers = new GameObject[3];
        string[] names = { "BackLayer", "FrontLayer", "GroundLayer" };
        for (int i = 0; i < 3; i++)
        {
            layers[i] = Obj(names[i], bg.gameObject);
            Add<MeshRenderer>(layers[i]);
        }
        bg.backLayer = layers[0];
        bg.frontLayer = layers[1];
        bg.groundLayer = layers[2];
        Color[] palette = { new Color(0.5f, 0.8f, 1f), new Color(1f, 0.7f, 0.4f), new Color(0.3f, 0.3f, 0.6f), new Color(0.6f, 0.9f, 0.6f) };
        // All four fields get the same array reference, so a change to one list shows in all of
        // them.
        bg.colorListBack = bg.colorListFront = bg.colorListGround = bg.colorListCam = palette;
    }
}
