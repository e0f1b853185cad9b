/*
 * Builds the GamePlay scene entirely in code and wires its objects together. Make creates the
 * camera, the runner taken from TutorialScene, and the platform, enemy, food and pickup prefabs
 * that SkyLineManager and ObstaclesManager place, plus a shared effect pool. It then builds the
 * canvas, storing each UI element in a GameManager, TrophiesManager, map, quest, achievement or
 * daily-bonus field. The helpers at the end each return a prefab or UI piece ready for those
 * fields. One ShopAssetManager from Assets.Shop goes to every component that reads prices or
 * characters.
 */
using com.ralsabex.achievement;
using com.ralsabex.bonus;
using com.ralsabex.common;
using com.ralsabex.map;
using com.ralsabex.quest;
using com.ralsabex.reward;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Scene 2: the run and the menus around it. The world: the runner at x 0 on the bottom level, the
/// camera with its avoided-trigger at the left edge of the view, the platforms SkyLineManager lays from
/// x -8 (bottom y -3.75 on layer 8, mid -0.5 on 9, top 2 on 10; each collider lies just below the
/// standing heights, so the runner's rays find the level below and the one above), the obstacles,
/// food, items and effects. The canvas: menu, map, HUD, pause, game over, trophies, quests,
/// achievements and daily bonus panels.
/// </summary>
public static class GamePlayScene
{
    /// <summary>
    /// Fruit names serve twice: as food prefabs tagged as coins and as particle prefabs in the
    /// effect pool.
    /// </summary>
    static readonly string[] Fruits = { "Apple", "Orange", "Banana", "Grape" };
    /// <summary>
    /// Each meat prefab is named and tagged by its own constant.
    /// </summary>
    static readonly string[] Meats = { Constants.TAG_MEAT, Constants.TAG_MEAT1, Constants.TAG_MEAT2, Constants.TAG_MEAT3 };
    /// <summary>
    /// Order sets the power-up slot: entry i lands in spwanPowerUps[i + 1], after the FireStick at
    /// 0.
    /// </summary>
    static readonly string[] Items = { Constants.TAG_BOTTLE, Constants.TAG_MEDICINE, Constants.TAG_MAGNET, Constants.TAG_BURGER, Constants.TAG_FOODCANE, Constants.TAG_SHOTCOUNT, Constants.TAG_QUIVERCOUNT };
    /// <summary>
    /// Each tag also ends the resource path that one special collectable is registered under.
    /// </summary>
    static readonly string[] Specials = { Constants.TAG_SPECIAL, Constants.TAG_SPECIAL1, Constants.TAG_SPECIAL2, Constants.TAG_SPECIAL3 };

    public static void Make()
    {
        // One shop asset is shared by the unlock system, the map areas, quests, achievements and
        // daily bonus, so they all read the same items.
        ShopAssetManager shop = Assets.Shop();
        Camera cam = Cam();
        Add<CameraFollow>(cam.gameObject);
        // At sets the world position, so the 1 by 12 trigger sits at x -8.5 and then travels with
        // its camera parent.
        Box(At(Obj("AvoidTrigger", cam.gameObject, Constants.TAG_CAMERA), -8.5f, 0), 1, 12, true);
        // The tutorial's copy dies with the tutorial camera once it has scrolled; while one
        // survives, this copy destroys itself in Awake.
        TutorialScene.BGLayers();

        GameObject player = TutorialScene.Player();
        PlayerController pc = player.GetComponent<PlayerController>();
        // The true flag reaches inactive bullets too, so bullets that start hidden also get speed
        // 15.
        foreach (Bullet b in pc.bulletParent.gameObject.GetComponentsInChildren<Bullet>(true))
            b.bulletSpeed = 15;
        // A 3 by 2 trigger around the runner, tagged for the magnet.
        Box(Obj("Magnet", player, Constants.TAG_MagnetCollider), 3, 2, true);
        Invinvible inv = Add<Invinvible>(player);
        // Both effect objects start inactive under the runner; only the Baloo one carries a
        // component.
        inv.BalooInvincibleEffect = Add<BalooInvincible>(Obj("BalooInvincibleEffect", player, "Untagged", 0, false)).gameObject;
        inv.BhagheeraInvisibleEffect = Obj("BhageeraInvisibleEffect", player, "Untagged", 0, false);
        // A second tall trigger, fixed in the world at x 12, on the far side from the avoid
        // trigger.
        Box(At(Obj("Trigger"), 12, 0), 1, 12, true);
        for (int i = 0; i < 2; i++)
            Add<MenuPlatfromEffect>(Sprite("MenuPlatform" + (i + 1), null, 8 * i, -4.2f).gameObject);
        Add<MilestoneMove>(At(Ui("Milestone"), -4, -2.5f));

        SkyLineManager sky = New<SkyLineManager>("SkyLineManager");
        // Colliders lie 0.5 below a bottom piece and 0.7 below a mid or top one: a bottom piece at
        // the start y -3.75 has its collider centred at -4.25, top edge -4.0.
        sky.bottomPlatform = Platform("BottomPlatform", 8, -0.5f);
        sky.midPlatform = Platform("MidPlatform", 9, -0.7f);
        sky.topPlatform = Platform("TopPlatform", 10, -0.7f);
        sky.numberOfObjects = 8;
        sky.recycleOffset = 12;
        sky.startPosBottom = new Vector3(-8, -3.75f, 0.5f);

        PoolManager pool = New<PoolManager>("PoolManager");
        pool.commonPoolSize = 2;
        // Seven particle prefabs, each inactive, become the pool's templates; the four fruit names
        // reappear here as effect names, apart from the food prefabs of the same names.
        foreach (string fx in new[] { "Apple", "Orange", "Banana", "Grape", "PoofFX", "SmallPoofFX", "magic_ring_03" })
        {
            GameObject p = Prefab(fx);
            Add<ParticleSystem>(p);
            p.SetActive(false);
            pool.AllPoolObjects.Add(p);
        }
        // ParticleManager gets the pool's transform rather than the component.
        New<ParticleManager>("ParticleManager").Pooler = pool.transform;

        GameObject canvas = Canvas();
        // A canvas image tagged Collecter, the same tag Extras gives its own collecter.
        Img("Collecter", canvas).tag = "Collecter";
        GameManager gm = New<GameManager>("GameManager");
        gm.player = pc;
        // One character asset per name, so gm.characters[i] and shop item i describe the same
        // character.
        gm.characters = new PlayerCharacterAssetManager[Assets.Names.Length];
        for (int i = 0; i < Assets.Names.Length; i++)
            gm.characters[i] = Assets.Character(i);

        // The assignment stores the new manager in GameManager and keeps it in om for the links
        // below.
        ObstaclesManager om = gm.obstaclesManager = New<ObstaclesManager>("ObstaclesManager");
        om.skylineMan = sky;
        // SkyLineManager and ObstaclesManager each hold the other.
        sky.obstCreater = om;
        om.attackAnim = player.GetComponent<Animator>();
        // Every fourth enemy is a rock; the others walk slow, fast or, the big ones that take four
        // hits, steady. A run starts with types 0..3 and adds the rest with distance.
        for (int i = 0; i < 13; i++)
        {
            bool rock = i % 4 == 0;
            // Trace: i 0, 4, 8 and 12 are static rocks with speed 0; i 1 is SlowMoving at 2.5, i 2
            // FastMoving at 3.5, and i 3 BigAnimal at 4.5 with health 4 and the name big1, while i
            // 7 and 11 are BigAnimals named enemy7 and enemy11.
            om.enemyList.Add(Enemy(i, rock ? Constants.TAG_ROCK : Constants.TAG_MOVING, rock ? EnemyType.Static : i % 4 == 1 ? EnemyType.SlowMoving : i % 4 == 2 ? EnemyType.FastMoving : EnemyType.BigAnimal,
                rock ? 0 : 1.5f + i % 4, i % 4 == 3 ? 4 : 1, i == 3 ? "big1" : "enemy" + i));
        }
        // Fruits carry the coin tag and meats their own tags, and both go in the same list.
        foreach (string f in Fruits)
            om.fruitsList.Add(Food(f, Constants.TAG_COIN));
        foreach (string m in Meats)
            om.fruitsList.Add(Food(m, m));
        GameObject feared = Prefab("FearedEnemy");
        // The feared runner is a child sprite at speed 20 inside its prefab root.
        Add<EnemyFearedRun>(Sprite("Runner", feared, 0, 0).gameObject).speed = 20;
        om.fearedRunEnemies = new[] { feared };
        // These two pickups are prefabs named and tagged by one constant each, and get a renderer
        // from Pickup.
        om.BhageeraInvisible = Pickup(Prefab(Constants.TAG_BHAGHEERAINVISIBLE, Constants.TAG_BHAGHEERAINVISIBLE));
        om.BhalooInvincible = Pickup(Prefab(Constants.TAG_BALOOINVINCIBLE, Constants.TAG_BALOOINVINCIBLE));
        GameObject powerUps = Obj("PowerUps");
        GameObject stick = Sprite("FireStick", powerUps, 0, 0, Constants.FIREBALL).gameObject;
        Box(stick, 0.6f, 0.8f, true);
        Add<FireStick>(stick);
        // Eight slots: the FireStick at 0, then the seven Items in their order.
        om.spwanPowerUps = new GameObject[Items.Length + 1];
        om.spwanPowerUps[0] = stick;
        for (int i = 0; i < Items.Length; i++)
            om.spwanPowerUps[i + 1] = Pickup(Sprite(Items[i], powerUps, 0, 0, Items[i]).gameObject);
        // All eight start inactive, the stick included.
        foreach (GameObject g in om.spwanPowerUps)
            g.SetActive(false);

        FreeCharacterUnlockSystem free = New<FreeCharacterUnlockSystem>("FreeCharacterUnlockSystem");
        om.freeCharacterSystem = free;
        free.shopAssetManager = shop;
        foreach (string s in Specials)
        {
            // Resource names each prefab after the last path segment, which is the tag, and
            // registers it for Resources.Load; the collectable itself is an Item child tagged the
            // same.
            GameObject item = Sprite("Item", Resource("Prefab/FreeCharacterCollectables 2/Char_1/" + s), 0, 0, s).gameObject;
            Box(item, 0.8f, 0.8f, true);
            Add<SpecialCoinForUnlock>(item);
        }
        // Holder of the unlock message, hidden, with a TextMeshPro child.
        free.CharUnlockedText = Ui("CharUnlockedText", canvas, false);
        free.CharUnlockedTextfrag = Tmp("Text", free.CharUnlockedText);

        // Menu.
        GameObject menu = gm.menuPnl = Ui("MenuPanel", canvas);
        // Caption reads the Text child Btn adds; Click's default text of "" rather than null makes
        // sure one exists.
        gm.playText = Caption(Click("PlayBtn", menu, gm.PlayBtn));
        gm.shopText = Caption(Click("ShopBtn", menu, gm.ShopBtn));
        Click("SoundBtn", menu, gm.SoundBtn, "Sound");
        Click("NotifBtn", menu, gm.NotificationBtn, "Notifications");
        gm.HelpPanel = Ui("HelpPanel", canvas, false);
        Label("Text", gm.HelpPanel, "Choose a character on the map");

        // HUD, with the level's tasks and the counters ObstaclesManager shows for some levels.
        TrophiesManager tm = New<TrophiesManager>("TrophiesManager");
        tm.trophiesXml = Resources.Load<TextAsset>("Trophies");
        // Ten icons are loaded, TaskIcon0 through TaskIcon9.
        tm.taskIcons = new Sprite[10];
        for (int i = 0; i < 10; i++)
            tm.taskIcons[i] = Resources.Load<Sprite>("TaskIcon" + i);
        tm.transperentImage = Resources.Load<Sprite>("Transparent");
        // The HUD starts hidden, as do the pause, game-over, trophies, map, quests and
        // achievements panels; the menu and the daily bonus popup start active.
        GameObject hud = gm.hudPnl = Ui("HudPanel", canvas, false);
        gm.scoreText = Label("Score", hud);
        gm.foodText = Label("Food", hud);
        Click("PauseBtn", hud, gm.PauseBtn, "Pause");
        // Fire calls the runner's FireBullet directly, not through GameManager.
        Click("FireBtn", hud, pc.FireBullet, "Fire");
        tm.lvlNo = Tmp("LevelNo", hud);
        // Three task texts, Task1 to Task3, with three icons below; the HUD, pause and trophies
        // panels each get their own set under the same names.
        tm.taskList = Tmps("Task", hud, false);
        tm.canvasTaskIcons = Imgs("TaskIcon", hud, false);
        // The counters are bare UI objects handed to ObstaclesManager.
        om.foodCaneCount = Ui("FoodCaneCount", hud);
        om.enemyCount = Ui("EnemyCount", hud);
        om.enemyAvoidCount = Ui("EnemyAvoidCount", hud);
        // Four hidden special slots on the HUD, one for each special collectable tag.
        free.Special = Img("Special", hud, false).gameObject;
        free.Special1 = Img("Special1", hud, false).gameObject;
        free.Special2 = Img("Special2", hud, false).gameObject;
        free.Special3 = Img("Special3", hud, false).gameObject;

        GameObject pause = gm.pausePnl = Ui("PausePanel", canvas, false);
        tm.pauseLeveno = Tmp("LevelNo", pause);
        tm.pauseTasks = Tmps("Task", pause, false);
        tm.pauseIcons = Imgs("TaskIcon", pause, false);
        Click("ResumeBtn", pause, gm.ResumeBtn, "Resume");

        GameObject over = gm.gameOverPnl = Ui("GameOverPanel", canvas, false);
        gm.distanceText = Label("Distance", over);
        gm.foodCollectedText = Label("FoodCollected", over);
        gm.avoidedText = Label("Avoided", over);
        gm.totalScoreText = Label("TotalScore", over);
        // Each of these buttons keeps its caption in a GameManager field.
        gm.retryText = Caption(Click("RetryBtn", over, gm.RetryBtn));
        gm.homeText = Caption(Click("HomeBtn", over, gm.HomeBtn));
        gm.shopBtnText = Caption(Click("ShopBtn", over, gm.ShopBtn));
        gm.revivePromptText = Caption(Click("ReviveBtn", over, gm.ReviveBtn));
        Click("ShareBtn", over, gm.ShareBtn, "Share");
        Click("TrophiesBtn", over, gm.TrophiesBtn, "Trophies");

        GameObject trophies = gm.trophiesPnl = Ui("TrophiesPanel", canvas, false);
        tm.levelNo = Tmp("LevelNo", trophies);
        // Only the trophies panel animates its task texts and stars; its icons and the HUD and
        // pause sets get no Animator.
        tm.trophiesTaskList = Tmps("Task", trophies, true);
        tm.taskIconList = Imgs("TaskIcon", trophies, false);
        tm.stars = Imgs("Star", trophies, true);
        tm.backBtn = Click("BackBtn", trophies, gm.TrophiesBackBtn, "Back").gameObject;

        // Quests and achievements get their opener buttons from the menu, made here with no
        // action; Panel adds the listener that shows each panel.
        Map(canvas, gm, shop);
        Quests(canvas, Click("QuestsBtn", menu, null, "Quests"), shop);
        Achievements(canvas, Click("AchievementsBtn", menu, null, "Achievements"), shop);
        DailyBonus(canvas, shop);
    }

    /// <summary>The map: an area per character from the "Area" template, its popup, the story popup and the episode list.</summary>
    static void Map(GameObject canvas, GameManager gm, ShopAssetManager shop)
    {
        // MapService, PersistanceService, EpisodeService and MapController all sit on the hidden
        // map panel, and MapService gets the persistence service through its field.
        GameObject map = gm.mapPnl = Ui("MapPanel", canvas, false);
        MapService ms = Add<MapService>(map);
        ms.PersistanceService = Add<PersistanceService>(map);
        EpisodeService es = Add<EpisodeService>(map);
        MapController mc = Add<MapController>(map);
        mc.gameManager = gm;
        mc.ScrollRect = Add<ScrollRect>(map);
        mc.MapContent = Img("MapContent", map);
        mc.RectTransform = mc.MapContent.rectTransform;
        // The map content, an image, is 2000 by 1000 and holds the Area template.
        mc.RectTransform.sizeDelta = new Vector2(2000, 1000);
        Click("BackBtn", map, mc.OnBackClick, "Back");

        // The Area template is a child of the map content, and its Image rectTransform serves as
        // Position.
        Area area = Add<Area>(Img("Area", mc.MapContent.gameObject).gameObject);
        Label("Name", area.gameObject);
        area.LockImage = Img("Lock", area.gameObject).gameObject;
        area.AreaButton = Add<Button>(area.gameObject);
        area.CanvasGroup = Add<CanvasGroup>(area.gameObject);
        area.Position = area.GetComponent<Image>().rectTransform;
        area.MapService = ms;
        area.EpisodeService = es;
        area.gameManager = gm;
        area.shopAssetManager = shop;
        // One popup for every area; its buttons act through the template, as the clones share it.
        GameObject popup = area.PopupPanel = Ui("AreaPopup", map, false);
        area.PopupImage = Img("Image", popup);
        area.PlayerName = Label("PlayerName", popup);
        area.UnlockPrice = Label("UnlockPrice", popup);
        area.OKBtn = Click("OKBtn", popup, area.OnPopupButtonClick, "OK").gameObject;
        area.BuyBtn = Click("BuyBtn", popup, area.OnBuyClick, "Buy").gameObject;
        area.UnlockCharBtn = Click("UnlockCharBtn", popup, area.CharUnlock, "Unlock").gameObject;
        Click("CloseBtn", popup, area.OnClose, "Close");

        StoryPopup story = Add<StoryPopup>(Ui("StoryPopup", map));
        story.CharacterName = Label("CharacterName", story.gameObject);
        story.CharacterImage = Img("CharacterImage", story.gameObject);
        // Next and Skip get no listener here; the story popup only keeps them in its fields.
        story.NextButtonText = Caption(Click("NextBtn", story.gameObject, null, "Next"));
        story.SkipButton = Btn("SkipBtn", story.gameObject, "Skip");
        story.MapService = ms;

        // The template starts before AreaCollection, which copies its episodes.
        GameObject episodes = Ui("Episodes", map);
        EpisodeCollection ec = Add<EpisodeCollection>(Ui("EpisodeCollection", episodes));
        // The template's name label starts as the first character name.
        ec.Name = Label("Name", ec.gameObject, Assets.Names[0]);
        ec.MapService = ms;
        AreaCollection ac = New<AreaCollection>("AreaCollection", episodes);
        ac.MapService = ms;
        ac.EpisodeCollection = ec;
        // The cast holds because Ui makes a RectTransform.
        ac.ContainerRectTransform = (RectTransform)episodes.transform;
    }

    static void Quests(GameObject canvas, Button opener, ShopAssetManager shop)
    {
        // The hidden panel that the menu's Quests button opens.
        GameObject panel = Panel("QuestsPanel", canvas, opener);
        QuestCollection qc = Add<QuestCollection>(panel);
        qc.QuestObject = panel;
        qc.shopAssetManager = shop;
        qc.QuestData = New<QuestData>("QuestData", panel);
        // Persistence and reward services go on the QuestData child, not on the panel.
        Services(qc.QuestData.gameObject);
        qc.ContainerTransform = (RectTransform)Ui("Content", panel).transform;
        // Btn with no text gives this button no Text child.
        qc.FillQuestsButton = Btn("FillQuestsBtn", panel);
        Click("BackBtn", panel, qc.OnBackClick, "Back");
        QuestItemView view = qc.QuestItemView = Add<QuestItemView>(Ui("QuestItemView", panel));
        view.QuestCollection = qc;
        view.Name = Label("Name", view.gameObject);
        view.Description = Label("Description", view.gameObject);
        view.Reward = Label("Reward", view.gameObject);
        view.PlayerIconSprites = Img("Icon", view.gameObject);
        view.Claim = Btn("ClaimBtn", view.gameObject, "Claim");
        // The claim image is the Image Btn put on the claim button itself.
        view.ClaimImage = view.Claim.GetComponent<Image>();
    }

    static void Achievements(GameObject canvas, Button opener, ShopAssetManager shop)
    {
        GameObject panel = Panel("AchievementsPanel", canvas, opener);
        // Here the services go on the panel itself, beside AchievementCollection.
        Services(panel);
        AchievementCollection ac = Add<AchievementCollection>(panel);
        Add<AchievementsService>(panel);
        ac.AchievementObject = panel;
        ac.shopAssetManager = shop;
        ac.AchievementsCompleted = Label("Completed", panel);
        ac.ContainerTransform = (RectTransform)Ui("Content", panel).transform;
        Click("CloseBtn", panel, ac.OnCloseClick, "Close");
        AchievementsItem item = ac.AchievementsItemView = Add<AchievementsItem>(Ui("AchievementsItem", panel));
        item.AchievementCollection = ac;
        item.AchievementName = Label("Name", item.gameObject);
        item.AchievementDescription = Label("Description", item.gameObject);
        item.AchievementReward = Label("Reward", item.gameObject);
        item.AchievementClaimButton = Btn("ClaimBtn", item.gameObject, "Claim");
        item.ClaimBgImage = item.AchievementClaimButton.GetComponent<Image>();
    }

    /// <summary>The popup shows itself on start when a bonus is due, else hides.</summary>
    static void DailyBonus(GameObject canvas, ShopAssetManager shop)
    {
        // The popup is made active, and DailyBouns points back at its own object.
        DailyBonusPopup popup = Add<DailyBonusPopup>(Ui("DailyBonusPopup", canvas));
        GameObject g = popup.DailyBouns = popup.gameObject;
        popup.DailyBonusService = Add<DailyBonusService>(g);
        popup.PersistanceService = Add<PersistanceService>(g);
        popup.shopAssetManager = shop;
        // Seven days: each DayN gets a title, reward image, value and hidden Done mark, stored at
        // index N - 1.
        popup.RewardSprites = new Image[7];
        popup.RewardCompletedSprites = new GameObject[7];
        popup.RewardValues = new Text[7];
        for (int i = 0; i < 7; i++)
        {
            GameObject day = Ui("Day" + (i + 1), g);
            popup.Days.Add(Label("Title", day));
            popup.RewardSprites[i] = Img("Reward", day);
            popup.RewardValues[i] = Label("Value", day);
            popup.RewardCompletedSprites[i] = Img("Done", day, false).gameObject;
        }
        popup.DayCountText = Label("DayCount", g);
        popup.SignInCountText = Label("SignInCount", g);
        popup.BannerText = Label("Banner", g);
        popup.Description = Label("Description", g);
        popup.CollectButtonText = Caption(Click("CollectBtn", g, popup.OnOKClick));
        Click("CloseBtn", g, popup.OnCloseClick, "Close");
        // The reward popup is a hidden sibling of the bonus popup, with its own close button.
        popup.RewardPopUp = Ui("RewardPopup", canvas, false);
        popup.RewardText = Label("Text", popup.RewardPopUp);
        popup.RewardImage = Img("Image", popup.RewardPopUp);
        Click("CloseBtn", popup.RewardPopUp, popup.OnRewardPopClose, "Close");
    }

    /// <summary>A platform prefab: a collider on the level's layer, lying `top` below the piece, and its left, mid and right ends.</summary>
    static Transform Platform(string name, int layer, float top)
    {
        GameObject pf = Prefab(name, "Untagged", layer);
        // An 8 by 0.5 collider on the platform's layer, shifted vertically by top (negative, so
        // below); the three end sprites sit at x -2.7, 0 and 2.7.
        Box(pf, 8, 0.5f, false, 0, top);
        Platform p = Add<Platform>(pf);
        p.leftPlatform = Sprite("Left", pf, -2.7f, 0).gameObject;
        p.midPlatform = Sprite("Mid", pf, 0, 0).gameObject;
        p.rightPlatform = Sprite("Right", pf, 2.7f, 0).gameObject;
        // Pieces wait out of sight until GameStart lays them out.
        return At(pf, 0, -50).transform;
    }

    /// <summary>
    /// An enemy prefab: the pooled root (named by its index when placed) moved by the Obstacle child;
    /// walkers also get a "Kill" body that arrows hit and a detector ahead of them.
    /// </summary>
    static GameObject Enemy(int i, string tag, EnemyType type, float speed, int health, string name)
    {
        // The root is named Enemy plus the index; the sprite child carries the tag, stats and
        // movement.
        GameObject root = Prefab("Enemy" + i);
        GameObject o = Sprite("Obstacle", root, 0, 0, tag).gameObject;
        Box(o, 0.9f, 0.9f, true);
        EnemyStats s = Add<EnemyStats>(o);
        s.type = type;
        s.speed = speed;
        s.health = health;
        s.damageDealt = 1;
        s.obstacleName = name;
        Obstacle obstacle = Add<Obstacle>(o);
        obstacle.stats = s;
        // Only rocks, the Static type, stay still.
        obstacle.isMoving = type != EnemyType.Static;
        Animator anim = Add<Animator>(o);
        // Rocks are tagged TAG_ROCK, so only walkers get the tagged body and the detector.
        if (tag == Constants.TAG_MOVING)
        {
            Box(Obj("Body", o, Constants.TAG_ENEMY), 0.9f, 0.9f);
            // The 3 by 0.9 detector is a sibling of Obstacle under the root, placed at x -2, and
            // shares its Animator and stats.
            EnemyDetector d = Add<EnemyDetector>(At(Obj("Detector", root), -2, 0));
            Box(d.gameObject, 3, 0.9f, true);
            d.attackAnim = anim;
            d.stats = s;
        }
        return root;
    }

    /// <summary>A food prefab: a holder with the Coin child the runner touches.</summary>
    static GameObject Food(string name, string tag)
    {
        GameObject holder = Prefab(name);
        GameObject coin = Sprite("Coin", holder, 0, 0, tag).gameObject;
        Box(coin, 0.6f, 0.6f, true);
        Add<Coin>(coin);
        Add<AudioSource>(coin);
        // Only meats get CoinCollectSystem, since fruits carry the coin tag.
        if (tag != Constants.TAG_COIN)
            Add<CoinCollectSystem>(coin);
        return holder;
    }

    static GameObject Pickup(GameObject item)
    {
        // Sprites from Sprite already have a renderer; bare prefabs get one here.
        if (!item.GetComponent<SpriteRenderer>())
            Add<SpriteRenderer>(item);
        Box(item, 0.6f, 0.6f, true);
        Add<Collectibles>(item);
        return item;
    }

    /// <summary>A UI button whose On Click calls action.</summary>
    static Button Click(string name, GameObject parent, UnityAction action, string text = "")
    {
        Button b = Btn(name, parent, text);
        // A null action leaves the button with no listener, for callers that add their own.
        if (action != null)
            b.onClick.AddListener(action);
        return b;
    }

    static Text Caption(Button b)
    {
        // Child 0 must be the Text label Btn adds when text is not null.
        return b.transform.GetChild(0).GetComponent<Text>();
    }

    static GameObject Panel(string name, GameObject canvas, Button opener)
    {
        GameObject panel = Ui(name, canvas, false);
        // The listener only opens the panel; closing is left to the panel's own back or close
        // button.
        opener.onClick.AddListener(() => panel.SetActive(true));
        return panel;
    }

    /// <summary>What the quest and achievement services find beside them.</summary>
    static void Services(GameObject go)
    {
        Add<PersistanceService>(go);
        Add<RewardService>(go);
    }

    static TextMeshProUGUI[] Tmps(string name, GameObject parent, bool animated)
    {
        // Always three, named with suffixes 1 to 3; animated adds an Animator to each.
        TextMeshProUGUI[] t = new TextMeshProUGUI[3];
        for (int i = 0; i < 3; i++)
        {
            t[i] = Tmp(name + (i + 1), parent);
            if (animated)
                Add<Animator>(t[i].gameObject);
        }
        return t;
    }

    static Image[] Imgs(string name, GameObject parent, bool animated)
    {
        Image[] t = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            t[i] = Img(name + (i + 1), parent);
            if (animated)
                Add<Animator>(t[i].gameObject);
        }
        return t;
    }
}
