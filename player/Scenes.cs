// Does Unity's part for the game: builds scene 0 (logo), 1 (menu), 2 to 61 (levels 1 to 60, one
// layout; level 19 holds its wormhole entrance) and the prefabs in code, with just the objects,
// names, tags and inspector fields the scripts look up. A stand-in for the Unity editor's scenes;
// art is blank placeholder sprites.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers with Host one builder per build index: the logo at 0, the menu at 1 and one shared
/// level builder for 2 to LevelCount + 1, then prefab factories keyed by resource path. Builders
/// make every object in code through small helpers: Node creates and parents, Ui puts a
/// RectTransform first, Sprite adds a SpriteRenderer whose sprite takes the object's name, Box adds
/// a box collider and At sets the world position. Menu and level scenes both start from Common,
/// then add their own managers to the GameObject it returns. BuildLevel reads Host.activeScene, so
/// its result depends on the index Host has set when calling it.
/// </summary>
static class Scenes
{
    public const int LevelCount = 60;

    public static void Register()
    {
        Host.RegisterScene(0, BuildLogo);
        Host.RegisterScene(1, BuildMenu);
        // With LevelCount at 60 this registers indices 2 to 61, so level n is build index n + 1.
        for (int i = 2; i < LevelCount + 2; i++)
        {
            Host.RegisterScene(i, BuildLevel);
        }
        RegisterPrefabs();
    }

    /// <summary>
    /// SetParent keeps the world position, and a new object starts at the origin, so under a parent
    /// at (720, 200) it would get local (-720, -200); zeroing puts it on its parent until At moves
    /// it.
    /// </summary>
    static GameObject Node(GameObject parent, string name, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
            go.transform.localPosition = Vector3.zero;
        }
        return go;
    }

    static GameObject Ui(GameObject parent, string name, params Type[] components)
    {
        // The RectTransform goes first so the GameObject constructor makes it the transform
        // instead of a plain Transform.
        Type[] all = new Type[components.Length + 1];
        all[0] = typeof(RectTransform);
        components.CopyTo(all, 1);
        return Node(parent, name, all);
    }

    static GameObject Label(GameObject parent, string name, string text = "")
    {
        GameObject go = Ui(parent, name, typeof(Text));
        go.GetComponent<Text>().text = text;
        return go;
    }

    /// <summary>
    /// A button that runs GameButton's name dispatch.
    /// </summary>
    static GameObject Btn(GameObject parent, string name)
    {
        return Ui(parent, name, typeof(Image), typeof(Button), typeof(GameButton));
    }

    /// <summary>
    /// A button wired in the inspector to a public method.
    /// </summary>
    static GameObject Wired(GameObject parent, string name, UnityEngine.Events.UnityAction handler)
    {
        GameObject go = Ui(parent, name, typeof(Image), typeof(Button));
        go.GetComponent<Button>().onClick.AddListener(handler);
        return go;
    }

    static GameObject Sprite(GameObject parent, string name, params Type[] components)
    {
        Type[] all = new Type[components.Length + 1];
        all[0] = typeof(SpriteRenderer);
        components.CopyTo(all, 1);
        GameObject go = Node(parent, name, all);
        // Every sprite gets a new Sprite named after its object, so show prints the object's own
        // name as the sprite.
        go.GetComponent<SpriteRenderer>().sprite = new UnityEngine.Sprite(name);
        return go;
    }

    static BoxCollider2D Box(GameObject go, float w, float h, bool trigger)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return box;
    }

    static GameObject At(GameObject go, float x, float y)
    {
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static void BuildLogo()
    {
        Node(null, "Logo", typeof(LogoAnima), typeof(Youmeng));
    }

    /// <summary>
    /// Objects and counters both scenes hold: MyGameManager and UIManager look them up in either.
    /// </summary>
    static GameObject Common(out GameObject ui)
    {
        Node(null, "UIManager", typeof(UIManager));
        Sprite(null, "太空背景", typeof(AudioSource));
        ui = Ui(null, "UI");
        Ui(ui, "MenuUI");
        // MenuCount and GameCount each hold a SphereNum and a PowerNum, so a lookup has to name
        // the parent, as in MenuCount/PowerNum.
        GameObject menuCount = Ui(ui, "MenuCount");
        Label(menuCount, "SphereNum");
        Label(menuCount, "PowerNum");
        GameObject gameCount = Ui(ui, "GameCount");
        Label(gameCount, "SphereNum");
        Label(gameCount, "PowerNum");
        Ui(ui, "Warn", typeof(Text), typeof(Animator));
        Ui(ui, "ChangeScenePanel", typeof(Animator));
        Label(Ui(ui, "SphereChange", typeof(Animator)), "SphereChangeNum");
        Label(Ui(ui, "PowerChange", typeof(Animator)), "PowerChangeNum");
        Ui(ui, "GameUI");
        // After the UI, so that scripts under it (PlayText) start before MyGameManager hides them.
        return Node(null, "GameManager", typeof(Business), typeof(LevelTimeCount));
    }

    static void BuildMenu()
    {
        GameObject music = Node(null, "BackgroundMusic", typeof(AudioSource));
        music.GetComponent<AudioSource>().Play();
        // The GameMenuManager is kept so later lines can set its cube and wire its SetSilence and
        // UnLock51 methods to buttons.
        GameMenuManager menu = Node(null, "GameMenuManager", typeof(GameMenuManager)).GetComponent<GameMenuManager>();
        Node(null, "Main", typeof(Main));
        // The menu scene adds DailyBonusManager besides MyGameManager; the level scene adds only
        // MyGameManager.
        GameObject manager = Common(out GameObject ui);
        manager.AddComponent<MyGameManager>();
        manager.AddComponent<DailyBonusManager>();
        Node(null, "ADmanager", typeof(ADManager));
        Node(null, "HBCallObj", typeof(HbAdHelper), typeof(HbPayHelper));
        Node(null, "GameStatistics", typeof(GameStatistics));
        Sprite(null, "Sphere");
        menu.cube = Sprite(null, "Cube");

        GameObject reach = Ui(ui, "ReachDesUI", typeof(Animator));
        Ui(reach, "ReachDesTeachUI");
        Ui(reach, "ReachDesChestUI");
        Ui(reach, "ReachDesTimeUI");

        GameObject menuUI = ui.transform.Find("MenuUI").gameObject;
        Btn(menuUI, "StartGamBtn");
        Btn(menuUI, "SelectLevelButton");
        Btn(menuUI, "ExitButton");
        Btn(menuUI, "Button");
        Wired(menuUI, "Silence", menu.SetSilence);
        Wired(menuUI, "UnLock51", menu.UnLock51);

        GameObject login = Ui(menuUI, "LoginScene", typeof(Animator));
        GameObject days = Ui(login, "LoginRewardScene");
        // Day1 to Day7 each get an Image and an Effect child.
        for (int d = 1; d <= 7; d++)
        {
            Ui(Ui(days, "Day" + d, typeof(Image)), "Effect");
        }
        Btn(login, "LoginRewardBtn");
        Btn(login, "RewarDoubleBtn");

        GameObject levelUI = Ui(menuUI, "LevelUI", typeof(Animator));
        GameObject levels = Ui(Ui(levelUI, "SeleLevUI"), "Level");
        // All 60 buttons share the name LevelButton, each with Text and Image children; only their
        // order under Level tells them apart.
        for (int i = 1; i <= LevelCount; i++)
        {
            GameObject button = Btn(levels, "LevelButton");
            Label(button, "Text");
            Ui(button, "Image", typeof(Image));
        }
        GameObject chapters = Ui(levelUI, "LevelChapter");
        for (int c = 1; c <= 3; c++)
        {
            GameObject chapter = Btn(chapters, "LevelChapter" + c);
            Label(chapter, "Text", "" + c);
            // Each chapter button shows its number, 1 to 3, while its Lock and LockText exist but
            // start inactive.
            Ui(chapter, "Lock", typeof(Image)).SetActive(false);
            Label(chapter, "LockText").SetActive(false);
        }
        Btn(levelUI, "CloseLevUIButton");
    }

    static void BuildLevel()
    {
        GameObject manager = Common(out GameObject ui);
        manager.AddComponent<MyGameManager>();

        // The world: colliders are made oldest first, so a point test finds the newest on top.
        GameObject area = At(Node(null, "GameArea", typeof(GameArea)), 400, 300);
        // The trigger is 2000 units square around (400, 300), spanning -600 to 1400 on both axes
        // and enclosing every other object built here.
        Box(area, 2000, 2000, true);
        // The ball starts at (400, 520), above SpeedTrigger at 460 and Destination at 80, and this
        // builder gives it no collider.
        GameObject sphere = At(Sprite(null, "Sphere", typeof(Animator), typeof(Sphere)), 400, 520);
        Box(At(Node(null, "Destination"), 400, 80), 60, 60, true);
        GameObject stone = At(Sprite(null, "Stone"), 720, 200);
        stone.tag = "Stone";
        Box(stone, 60, 60, false);
        // As the Stone's child, RecordVelocity at world (720, 260) becomes local (0, 60) and
        // follows the Stone.
        GameObject record = At(Node(stone, "RecordVelocity"), 720, 260);
        record.tag = "RecordVelocity";
        Box(record, 60, 20, true);
        Box(At(Node(null, "RecordV"), 80, 200), 60, 20, true);
        Box(At(Node(null, "SpeedTrigger", typeof(SphereSpeed)), 400, 460), 60, 20, true);
        GameObject plate = At(Node(null, "RoadTrigger", typeof(MoveRoadTrigger)), 650, 420);
        Box(plate, 60, 20, true);
        // Under the plate, Trigger1 shows while Trigger2 starts inactive.
        Sprite(plate, "Trigger1");
        Sprite(plate, "Trigger2").SetActive(false);
        // The path is RoadMoves/RoadMove, holding a sprite also named RoadMove with a solid 80 by
        // 20 box at (60, 400), and EndPosition 2 units lower.
        GameObject road = At(Node(Node(null, "RoadMoves"), "RoadMove"), 60, 400);
        Box(At(Sprite(road, "RoadMove"), 60, 400), 80, 20, false);
        At(Node(road, "EndPosition"), 60, 398);
        // Level 19 (build index 20) offers only the exit: its scene holds the entrance, solid
        // until the exit is placed, as PlaceObject leaves a lone entrance.
        if (Host.activeScene == 20)
        {
            GameObject entrance = At(Wormhole(), 200, 350);
            entrance.name = "Wormhole(Clone)";
            // Unlike the Obj/Wormhole prefab, whose box is a trigger, this entrance is solid and
            // named Wormhole(Clone).
            entrance.GetComponent<BoxCollider2D>().isTrigger = false;
        }
        else
        {
            // Every other level gets an unrotated wormhole road at that spot; the road at (600,
            // 350), turned 90 degrees, is in every level.
            WormholeRoad(200, 350, 0);
        }
        WormholeRoad(600, 350, 90);

        // PlayObjArea is a 600 by 300 UI rectangle centred on (400, 300).
        GameObject playArea = At(Ui(ui, "PlayObjArea"), 400, 300);
        ((RectTransform)playArea.transform).sizeDelta = new Vector2(600, 300);
        // The toolbar's own PlaceObject is never greyed, so taps reach it while the ball moves.
        GameObject tools = Ui(ui, "PlaceObjectUI", typeof(PlaceObject));
        // Tools sit at x = 200 + 100 * i, so 200 to 600, at y = 60; each holds an icon named as in
        // this array, carrying its own PlaceObject, and a count label starting at x0.
        string[] names = { "OneBox", "TwoBox", "ThreeBox", "BlueWormhole", "YellowWormhole" };
        for (int i = 0; i < names.Length; i++)
        {
            GameObject tool = At(Ui(tools, names[i] + "Tool"), 200 + 100 * i, 60);
            GameObject icon = Ui(tool, names[i], typeof(Image), typeof(Animator), typeof(PlaceObject));
            ((RectTransform)icon.transform).sizeDelta = new Vector2(50, 50);
            Label(tool, names[i] + "Count", "x0");
        }

        GameObject gameUI = ui.transform.Find("GameUI").gameObject;
        GameObject scene = Ui(gameUI, "GameScene");
        Label(scene, "LevelName");
        Label(scene, "TimeCount");
        foreach (string b in new[] { "TipsButton", "BackButton", "ReturnMenuButton", "ReplayButton", "BeginButton", "SilenceButton", "ShopOpenButton" })
        {
            Btn(scene, b);
        }
        Ui(gameUI, "Teach", typeof(Animator), typeof(Image));
        Ui(gameUI, "TeachWorm", typeof(Animator), typeof(Image));
        Label(gameUI, "TeachText");

        // This ReachDesUI sits under GameUI, while the menu's is a direct child of UI, so its path
        // differs between the two scenes.
        GameObject reach = Ui(gameUI, "ReachDesUI", typeof(Animator));
        GameObject teachUI = Ui(reach, "ReachDesTeachUI");
        Label(teachUI, "EndText");
        Ui(teachUI, "EndImage", typeof(Image));
        Ui(teachUI, "WormholeTeach");
        Label(Ui(teachUI, "ReachDesChapterUI"), "ChapterText");
        // Btnone and BtnTwo appear under both ReachDesTeachUI and ReachDesTimeUI, each BtnTwo
        // holding a RepeatButton, so these names resolve uniquely only with their parent path.
        Btn(Ui(teachUI, "Btnone"), "ContinueButton");
        Btn(Ui(teachUI, "BtnTwo"), "RepeatButton");
        GameObject chestUI = Ui(reach, "ReachDesChestUI");
        Btn(chestUI, "CloseChest");
        Label(Ui(chestUI, "OpenChestImage"), "RewardNum");
        Btn(chestUI, "GetRewardBtn");
        Btn(chestUI, "GetFourfoldRewardBtn");
        Btn(chestUI, "GetFourfoldRewardADBtn");
        // ChestText starts with "Open the chest" and carries a PlayText script.
        Ui(chestUI, "ChestText", typeof(Text), typeof(PlayText)).GetComponent<Text>().text = "Open the chest";
        GameObject timeUI = Ui(reach, "ReachDesTimeUI");
        Label(Ui(timeUI, "ChallengeText"), "RewardTime");
        Btn(timeUI, "GetTimeReward");
        Ui(timeUI, "GetedCup");
        Btn(Ui(timeUI, "Btnone"), "ReachTeachBtn");
        Btn(Ui(timeUI, "BtnTwo"), "RepeatButton");
        Ui(timeUI, "ChallengeFail");
        Ui(timeUI, "ChallengeFinish");

        // Tip sits beside GameUI: the hint hides everything in GameUI but CloseTip and TipName.
        Ui(Ui(ui, "Tip"), "TipContent").SetActive(false);
        // CloseTip and TipName start inactive inside GameUI, as does TipContent under Tip.
        Btn(gameUI, "CloseTip").SetActive(false);
        Label(gameUI, "TipName").SetActive(false);

        GameObject shop = Ui(gameUI, "ShopUI", typeof(Animator));
        foreach (string b in new[] { "Tools", "SphereSkin", "BackgroundSkin", "ShopCloseButton" })
        {
            Btn(shop, b);
        }
        // Tool1 to Tool4 are tagged Goods and the PriceIcon below is tagged SphereSkin, so tag
        // searches find them.
        for (int i = 1; i <= 4; i++)
        {
            Btn(shop, "Tool" + i).tag = "Goods";
        }
        GameObject goods = Ui(shop, "Goods");
        Ui(goods, "GoodsShow", typeof(Image));
        Label(goods, "GoodsIntroduce");
        Label(goods, "JumpLevelText");
        Ui(goods, "LockImage", typeof(Image));
        Label(goods, "LockText");
        GameObject buy = Btn(goods, "BuyGoodsButton");
        Label(buy, "GoodsPrice");
        Ui(buy, "PriceIcon", typeof(Image)).tag = "SphereSkin";
        // A second LockImage sits inside the buy button besides the one directly under Goods.
        Ui(buy, "LockImage", typeof(Image));
        Btn(goods, "CloseGoodsButton");
        Ui(shop, "SphereN", typeof(Animator));
    }

    static void WormholeRoad(float x, float y, float angle)
    {
        GameObject road = At(Sprite(null, "RoadWormhole"), x, y);
        road.tag = "WormholeRoad";
        // Only the z angle is set; the box stays a solid 50 by 50.
        road.transform.eulerAngles = new Vector3(0, 0, angle);
        Box(road, 50, 50, false);
    }

    static GameObject Wormhole()
    {
        // Level 19's entrance and the Obj/Wormhole prefab both come from this builder: a trigger
        // box and a WormholeEntrance script.
        GameObject go = Sprite(null, "Wormhole", typeof(Animator), typeof(WormholeEntrance));
        Box(go, 50, 50, true);
        return go;
    }

    static void RegisterPrefabs()
    {
        foreach (string box in new[] { "BoxOne", "BoxTwo", "BoxThree" })
        {
            // Each lambda captures its own loop variable, so BoxOne, BoxTwo and BoxThree each
            // build an object of their own name with a solid 50 by 50 box.
            Host.RegisterPrefab("Obj/" + box, () =>
            {
                GameObject go = Sprite(null, box, typeof(Animator));
                Box(go, 50, 50, false);
                return go;
            });
        }
        Host.RegisterPrefab("Obj/Wormhole", Wormhole);
        Host.RegisterPrefab("Obj/Wormhole2", () =>
        {
            GameObject go = Sprite(null, "Wormhole2", typeof(Animator));
            go.tag = "Wormhole2";
            Box(go, 50, 50, true);
            // The factory builds Wormhole2 at the world origin, so OutPosition's local offset is
            // (0, -40), 40 units below the wormhole wherever it stands.
            At(Node(go, "OutPosition"), 0, -40);
            return go;
        });
        Host.RegisterPrefab("Obj/RoadTrigger", () =>
        {
            // This prefab has only a sprite and Trigger1, without the collider and MoveRoadTrigger
            // of the scene's plate.
            GameObject go = Sprite(null, "RoadTrigger");
            Sprite(go, "Trigger1");
            return go;
        });
        Host.RegisterPrefab("RoadWormhole", () =>
        {
            GameObject go = Sprite(null, "RoadWormhole");
            go.tag = "WormholeRoad";
            Box(go, 50, 50, false);
            return go;
        });
        // The effect carries a ParticleSystem and a ParticleMove script and no sprite.
        Host.RegisterPrefab("Effect/ThreeBoxDestory", () => Node(null, "ThreeBoxDestory", typeof(ParticleSystem), typeof(ParticleMove)));
        foreach (string name in new[] { "Ray", "Locked", "Nolocked", "Silence", "NoSilence" })
        {
            // Each name builds a bare sprite object of that name.
            Host.RegisterPrefab(name, () => Sprite(null, name));
        }
    }
}
