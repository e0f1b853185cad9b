using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.UI.Extensions.ColorPicker;
using TMPro.Examples;
using static Build;

/// <summary>
/// Scene "Extras" (opened with `load Extras`): the library pieces and small components no game
/// scene places, so each can be run. Movers (EnemyFearedRun under an object) carry a saw into the
/// camera's trigger and a BG piece into the BGSpawner.
/// </summary>
public static class ExtrasScene
{
    public static void Make()
    {
        Camera cam = Cam();
        Box(cam.gameObject, 1, 10, true);
        GameObject canvas = Canvas();

        // The cursor follows the mouse (x 0.01, y 0.01 - 1): `mouse 640 400 click` clicks the target,
        // whose button picks red for the ColorImage and says so.
        VRCursor cursor = Add<VRCursor>(Obj("VRCursor"));
        cursor.xSens = cursor.ySens = 0.01f;
        Add<BoxCollider>(cursor.gameObject).isTrigger = true;
        Button target = Btn("VRTarget", canvas, "Click me");
        Add<BoxCollider>(At(target.gameObject, 6.4f, 3f));
        ColorPickerControl picker = New<ColorPickerControl>("ColorPicker", canvas);
        Add<ColorImage>(Img("ColorImage", canvas).gameObject).picker = picker;
        target.onClick.AddListener(() => picker.onValueChanged.Invoke(new Color(1, 0, 0)));
        target.onClick.AddListener(() => target.GetComponentInChildren<Text>().text = "Red picked");

        New<Benchmark03>("Benchmark03").NumberOfNPC = 3;
        GameObject reporter = Obj("Reporter");
        Add<Reporter>(reporter);
        Add<ReporterGUI>(reporter);
        New<Accordion>("Accordion", canvas).transition = Accordion.Transition.Tween;
        NativePopups popups = New<NativePopups>("NativePopups");
        popups.title = "Rate the run";
        popups.message = "Enjoying the jungle?";
        popups.url = "https://example.com/runner";
        popups.appLink = "market://details?id=com.example.runner";

        // A queue pool (GamePlay's is a list pool): `press PoolManager GetObjectFrom` hands out its
        // two spheres in turn.
        PoolManager pool = New<PoolManager>("PoolManager");
        pool.PoolingType = PoolManager.PoolType.Queue;
        pool.commonPoolSize = 2;
        GameObject sphere = Prefab("Sphere");
        Add<SpriteRenderer>(sphere);
        sphere.SetActive(false);
        pool.AllPoolObjects.Add(sphere);

        Add<Rotate>(Sprite("Rotate", null, -4, 2).gameObject);
        RadialProgress radial = New<RadialProgress>("RadialProgress", canvas);
        radial.LoadingBar = Img("LoadingBar", radial.gameObject);
        radial.speed = 50;
        BombNotification bomb = Add<BombNotification>(Sprite("BombNotification", null, 12, 0).gameObject);
        bomb.onSprite = Resources.Load<Sprite>("bombOn");
        bomb.offSprite = Resources.Load<Sprite>("bombOff");
        Add<CollectedAnimDestroy>(Sprite("CollectedAnim", null, 2, -2).gameObject);

        Saw saw = Add<Saw>(Mover("Saw", 12, -3.5f));
        saw.rotateFrames = new[] { Resources.Load<Sprite>("saw1"), Resources.Load<Sprite>("saw2") };
        Box(saw.gameObject, 1, 1, true);
        Box(Mover("BGPiece", 8, 4, Constants.TAG_BG), 4, 1);
        GameObject spawner = At(Obj("BGSpawner"), -6, 4);
        Box(spawner, 1, 2, true);
        Add<BGSpawner>(spawner);

        // The coin flies to the screen point read from the collecter's position, which is where
        // the collecter stands (-8.1, -5.06), and stops there.
        GameObject collecter = At(Obj("Collecter", null, "Collecter"), -8.1f, -5.06f);
        Box(collecter, 1, 1, true);
        GameObject coin = Sprite("Coin", null, 4, -1, Constants.TAG_COIN).gameObject;
        Box(Obj("CoinCollect", coin), 0.5f, 0.5f);
        coin.transform.GetChild(0).gameObject.AddComponent<CoinCollectSystem>().move = true;
    }

    /// <summary>An object at (x, y) with a sprite, moved left by an EnemyFearedRun child.</summary>
    static GameObject Mover(string name, float x, float y, string tag = "Untagged")
    {
        GameObject go = Sprite(name, null, x, y, tag).gameObject;
        Add<EnemyFearedRun>(Obj("Run", go));
        return go;
    }
}
