/*
 * The game's scenes, built in code the way the scene files would build them, for the engine
 * stand-in: 0 Loading, 1 Splash, 2 MainMenu, 3 Game. Art is blank. Where a script's many public
 * fields only need an object to exist, Wire fills the unassigned ones the way a scene assigns them;
 * the hierarchies the scripts walk (GetChild chains, parents with Animators) are built here as the
 * scripts expect them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EZCameraShake;
using NiobiumStudios;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and keeps the Game scene's prefabs in static fields, so they
/// outlive a scene load.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Levels sizes the lock buttons, level buttons, level prefabs, start points and target times.
    /// Bikes sizes the garage models, their detail objects and the bike prefabs.
    /// </summary>
    public const int Levels = 30, Bikes = 4;
    /// <summary>Where the level's checkpoints and finish lie along x, from its start point.</summary>
    public static readonly float[] CheckpointX = { 100, 200, 300, 400, 500 };
    /// <summary>
    /// The finish lies 150 past the last checkpoint at 500. Program triggers it once the bike has
    /// travelled this far from its start.
    /// </summary>
    public const float FinishX = 650;
    /// <summary>How far GameManager lifts level n above its insertion point (levels 9, 10 and 25).</summary>
    public static Vector3 Lift(int level) => new Vector3(0, level == 9 ? 1 : level == 10 ? 5 : level == 25 ? 80 : 0, 0);

    /// <summary>
    /// Indices and names must match the ones loaded by index or compared by name elsewhere: Program
    /// loads 0 and waits for "MainMenu" and "Game".
    /// </summary>
    public static void Register()
    {
        // The Loading scene is a single object carrying loadScene.
        EngineHost.AddScene(0, "Loading", () => new GameObject("Loading").AddComponent<loadScene>());
        EngineHost.AddScene(1, "Splash", BuildSplash);
        EngineHost.AddScene(2, "MainMenu", BuildMenu);
        EngineHost.AddScene(3, "Game", BuildGame);
    }

    // ---- helpers ----
    public static GameObject Child(GameObject parent, string name, bool active = true)
    {
        // The object is parented with worldPositionStays false, so its local position, rotation
        // and scale stay at their defaults under the parent. A null parent leaves it at the root.
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        // Activation is set after parenting. Callers pass false for panels that must start hidden.
        g.SetActive(active);
        return g;
    }
    static GameObject Children(GameObject parent, int count, string name)
    {
        // Children are named name0 to name(count-1), e.g. Platform0 and Platform1 for a count of
        // 2. The parent is returned, not the children.
        for (int i = 0; i < count; i++) Child(parent, name + i);
        return parent;
    }
    /// <summary>
    /// Returns the object's existing T if it has one, else adds a new one, so calling it twice on
    /// one object leaves a single component.
    /// </summary>
    public static T With<T>(GameObject g) where T : Component => g.GetComponent<T>() ?? g.AddComponent<T>();
    static Button UiButton(GameObject parent, string name)
    {
        var g = Child(parent, name);
        // The Image is added before the Button, giving the button a graphic.
        With<Image>(g);
        return With<Button>(g);
    }
    /// <summary>A scene's music: a looping source under <paramref name="parent"/>, playing from the load.</summary>
    static AudioSource Music(GameObject parent)
    {
        var music = With<AudioSource>(Child(parent, "music"));
        // Looping is set before Play, so the music repeats from its first play.
        music.loop = true;
        music.Play();
        return music;
    }
    static void Inactive(params GameObject[] objects)
    {
        // Used after Wire, whose created objects start active.
        foreach (var g in objects) g.SetActive(false);
    }

    /// <summary>
    /// Fills each public object field of <paramref name="c"/> still unassigned with a new object
    /// under <paramref name="parent"/>, named after the field; arrays get the sizes given.
    /// </summary>
    public static void Wire(Component c, GameObject parent, IDictionary<string, int> sizes = null)
    {
        // Only public instance fields are visited. Properties, static fields and private fields
        // are left alone.
        foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var value = f.GetValue(c);
            if (f.FieldType.IsArray)
            {
                // An array already holding elements is kept. A null or empty one is replaced.
                if (value is Array a && a.Length > 0) continue;
                // The size comes from sizes by field name, else 0, so an unlisted array field
                // becomes an empty array, never null. For example, patchIcons with size 3 gets
                // objects patchIcons0 to patchIcons2.
                int n = sizes != null && sizes.TryGetValue(f.Name, out var s) ? s : 0;
                var et = f.FieldType.GetElementType();
                var arr = Array.CreateInstance(et, n);
                // Element types that Make cannot build leave null elements.
                for (int i = 0; i < n; i++) arr.SetValue(Make(et, parent, f.Name + i), i);
                f.SetValue(c, arr);
            }
            else if (value is null || value is UnityEngine.Object o && !o)
            {
                // A field counts as unassigned when it is null or holds a destroyed engine object.
                // If Make returns null, the field is left as it was.
                var made = Make(f.FieldType, parent, f.Name);
                if (made != null) f.SetValue(c, made);
            }
        }
    }
    /// <summary>
    /// Builds one value for type t. GameObjects and Transforms become new children of parent,
    /// materials and sprites new instances, value types their default, strings empty, and engine
    /// components sit on their own new child.
    /// </summary>
    static object Make(Type t, GameObject parent, string name)
    {
        if (t == typeof(GameObject)) return Child(parent, name);
        if (t == typeof(Transform)) return Child(parent, name).transform;
        if (t == typeof(Material)) return new Material();
        if (t == typeof(Sprite)) return new Sprite();
        if (t.IsValueType || t == typeof(string)) return t.IsValueType ? Activator.CreateInstance(t) : "";
        // Only concrete components from namespaces beginning with UnityEngine are made, such as
        // Text, Slider or AudioSource. The game's own scripts and types in the global namespace
        // get null and stay unassigned.
        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && (t.Namespace?.StartsWith("UnityEngine") ?? false))
        {
            var g = Child(parent, name);
            // Selectables such as Slider or Button get an Image first, as UiButton does.
            if (typeof(Selectable).IsAssignableFrom(t)) With<Image>(g);
            return g.AddComponent(t);
        }
        return null;
    }

    // ---- 1 Splash ----
    static void BuildSplash()
    {
        var canvas = new GameObject("Canvas");
        // SplashScript sits on a child of Canvas, with its permission panel as a hidden sibling.
        var splash = Child(canvas, "Splash").AddComponent<SplashScript>();
        splash.AskPermissionPanel = Child(canvas, "AskPermissionPanel", false);
    }

    // ---- 2 MainMenu ----
    static void BuildMenu()
    {
        // The menu camera is tagged MainCamera so tag lookups find it in this scene.
        var menuCam = new GameObject("Menu Camera") { tag = "MainCamera" };
        menuCam.AddComponent<Camera>();
        var canvas = new GameObject("Canvas");
        With<Animator>(canvas);
        var menuObject = new GameObject("MainMenu");
        // MainMenu sits on its own root object. Its fields are assigned one by one below, and Wire
        // then fills whatever is left.
        var m = menuObject.AddComponent<MainMenu>();

        m.mainmenuPanel = Child(canvas, "mainmenuPanel", false);
        With<Animator>(m.mainmenuPanel);
        m.garragePanel = Child(canvas, "garragePanel", false);
        // The garage panel holds the objects its buttons and price text are found under. Buybtn
        // starts hidden and Ridebtn shown.
        Child(m.garragePanel, "Buttons");
        UiButton(m.garragePanel, "Next");
        UiButton(m.garragePanel, "Prev");
        m.taptoPlay = UiButton(m.garragePanel, "taptoPlay");
        m.Ridebtn = Child(m.garragePanel, "Ridebtn");
        m.Buybtn = Child(m.garragePanel, "Buybtn", false);
        m.Pricecoinstxt = With<Text>(Child(m.garragePanel, "Price"));
        m.topbar = Child(canvas, "topbar");
        With<Animator>(m.topbar);

        // Each name must be a public MainMenu field of type GameObject. A misspelt name makes
        // GetField return null and SetValue throw. Each field gets an inactive child of the
        // canvas.
        foreach (var name in new[] { "modeSelection", "shopInAppPanel", "DealPanel", "LevelSelectionPanel", "levelSelectionjunglePanal",
            "LoadingPanel", "SettingPanel", "freePanel", "PremiumPanel", "QuitPanel", "unlockAllLevelsPanal", "weeklyRewardPanel",
            "forceFullMenu", "ClaimTwitterReward", "noadtext", "NoadText", "watchadCoins2" })
            typeof(MainMenu).GetField(name).SetValue(m, Child(canvas, name, false));
        m.noTwitterReward = Child(canvas, "noTwitterReward", false);
        // noTwitterReward holds Platforms, which holds Platform0 and Platform1.
        Children(Child(m.noTwitterReward, "Platforms"), 2, "Platform");
        m.crossPlateFormAds = Child(canvas, "crossPlateFormAds", false);
        Children(Child(m.crossPlateFormAds, "Ads"), 3, "Ad");
        // GetChild(0) is Ads, the only child of crossPlateFormAds. Its three ads start hidden.
        foreach (Transform ad in m.crossPlateFormAds.transform.GetChild(0)) ad.gameObject.SetActive(false);

        var environment = new GameObject("Environment");
        m.mainmenuEnviornment = Child(environment, "mainmenuEnviornment");
        m.shopenviornment = Child(environment, "shopenviornment", false);
        // mainCamera is the garage's camera, hidden at first. mainmenucam2nd is a separate
        // animated object.
        m.mainCamera = Child(environment, "GarageCamera", false);
        With<Camera>(m.mainCamera);
        m.mainmenucam2nd = Child(environment, "mainmenucam2nd");
        With<Animator>(m.mainmenucam2nd);
        m.anim = With<Animator>(Child(environment, "menuAnimation"));
        m.blackAnim = With<Animator>(Child(canvas, "black"));

        var garage = Child(m.shopenviornment, "Bikes");
        m.bikemodels = new GameObject[Bikes];
        // Each bike model sits in its own stand, both hidden: bikemodels[i] is Bike i, and its
        // parent is Stand i.
        for (int i = 0; i < Bikes; i++) m.bikemodels[i] = Child(Child(garage, "Stand" + i, false), "Bike" + i, false);
        m.imgdetail = Child(m.garragePanel, "imgdetail");
        // One detail object per bike, detail0 to detail3, matching bikemodels by index.
        for (int i = 0; i < Bikes; i++) Child(m.imgdetail, "detail" + i, false);

        var levelPanel = m.LevelSelectionPanel;
        // lockButtons[i] is the lock of level i + 1, lock1 to lock30, all shown at first. Program
        // counts the hidden ones after the level.
        m.lockButtons = Enumerable.Range(1, Levels).Select(i => Child(levelPanel, "lock" + i)).ToArray();
        m.levelObjects = Enumerable.Range(0, 4).Select(i => Child(environment, "levelObjects" + i, false)).ToArray();
        // Coins[i] is (i + 1) times 2400: 2400 for the first entry, 72000 for the thirtieth.
        m.Coins = Enumerable.Range(1, Levels).Select(i => i * 2400).ToArray();
        m.soundVolumeSlider = With<Slider>(Child(m.SettingPanel, "soundVolume"));
        m.musicVolumeSlider = With<Slider>(Child(m.SettingPanel, "musicVolume"));
        // Both sliders start at full volume.
        m.soundVolumeSlider.value = m.musicVolumeSlider.value = 1f;
        m.mainmenumusic = Music(menuObject);
        // Wire runs after the explicit assignments, so it only fills fields still empty. The
        // listed arrays get those sizes, e.g. three objects for claimedTxt; other arrays get none.
        Wire(m, canvas, new Dictionary<string, int>
        {
            ["enableSelectedController"] = 2, ["Mainmenu_obj"] = 2, ["button_tilt"] = 2, ["youtubeButton"] = 2, ["twitterButton"] = 2,
            ["FacebookButton"] = 2, ["claimedTxt"] = 3, ["notAvailableRew"] = 3, ["qualityObjects"] = 3
        });

        // PlayScript, ModeSelection and LevelSelection each sit on their own root object. Only
        // ModeSelection is wired, with its own object as parent.
        var play = new GameObject("PlayScript").AddComponent<PlayScript>();
        var modes = new GameObject("ModeSelection").AddComponent<ModeSelection>();
        Wire(modes, modes.gameObject);
        new GameObject("LevelSelection").AddComponent<LevelSelection>();

        var rewards = m.weeklyRewardPanel.AddComponent<DailyRewards>();
        // Seven coin rewards, day d giving d times 500: 500 on day 1, 3500 on day 7.
        for (int day = 1; day <= 7; day++) rewards.rewards.Add(new Reward { unit = "coins", reward = day * 500 });
        // IntegrationDailyRewards shares the weekly reward panel with the DailyRewards added just
        // before it.
        m.weeklyRewardPanel.AddComponent<IntegrationDailyRewards>();

        var coins = Child(canvas, "CoinsAnima");
        // CoinsAnima.LaunchCoinAnimation reads the Animator from its own object, so both sit on
        // one object. It also activates coin, which starts hidden.
        With<Animator>(coins);
        coins.AddComponent<CoinsAnima>().coin = Child(coins, "coin", false);

        for (int i = 1; i <= Levels; i++)
        {
            // Level buttons are named by number alone, 1 to 30, tagged Level1 and given a
            // BoxCollider. Level 3 stands at (6, 0, 10).
            var level = Child(environment, i.ToString());
            level.tag = "Level1";
            level.transform.position = LevelButtonPosition(i);
            With<BoxCollider>(level);
        }
    }

    /// <summary>Where level n's 3D button stands, in front of the menu camera.</summary>
    public static Vector3 LevelButtonPosition(int level) => new Vector3(level * 2, 0, 10);

    // ---- 3 Game ----
    static GameObject[] levelPrefabs, bikePrefabs;
    /// <summary>
    /// The prefabs are static, so one set serves every load of the Game scene.
    /// </summary>
    static GameObject splashPrefab;

    static void MakePrefabs()
    {
        // Rebuilds only when nothing is built yet or a level prefab no longer exists. Bikes and
        // splash are checked only through the levels and are rebuilt with them.
        if (levelPrefabs != null && levelPrefabs.All(p => p)) return;
        // Level n's prefab is named "Level n" and built by the lambda below.
        levelPrefabs = Enumerable.Range(1, Levels).Select(n => EngineHost.Prefab("Level " + n, root =>
        {
            // The root is lifted by Lift(n), e.g. level 10 to y 5, matching the start point
            // BuildGame gives that level.
            root.transform.position = Lift(n);
            var group = Child(root, "Checkpoints");
            for (int i = 0; i < 5; i++)
            {
                var cp = Child(group, "Checkpoint" + (i + 1));
                // Checkpoints 1 to 5 sit in order at local x 100 to 500. Each is a trigger with a
                // sound and a Flag renderer, and cp holds its number, not its index.
                cp.transform.localPosition = new Vector3(CheckpointX[i], 0, 0);
                With<BoxCollider>(cp).isTrigger = true;
                With<AudioSource>(cp);
                var c = cp.AddComponent<Checkpoint>();
                c.cp = i + 1;
                c.objectToChangeColor = With<Renderer>(Child(cp, "Flag"));
            }
            var finish = Child(root, "Finish");
            // The finish must be tagged Complete, which BodyTrigger checks. It must also be a
            // direct child of the root, since Program takes its parent as the level.
            finish.tag = "Complete";
            finish.transform.localPosition = new Vector3(FinishX, 0, 0);
            With<BoxCollider>(finish).isTrigger = true;
            var ground = Child(root, "Ground");
            // The ground is centred at x 325, 0.5 below the root, and is 750 wide. It spans x -50
            // to 700, past the finish at 650, and its top lies at the root's height.
            ground.transform.localPosition = new Vector3(FinishX / 2, -0.5f, 0);
            With<BoxCollider>(ground).size = new Vector3(FinishX + 100, 1, 10);
        })).ToArray();
        // Bikes 0 to 3 are built alike by BuildBike.
        bikePrefabs = Enumerable.Range(0, Bikes).Select(i => EngineHost.Prefab("Bike " + i, BuildBike)).ToArray();
        splashPrefab = EngineHost.Prefab("WaterSplash", g => g.AddComponent<ParticleSystem>());
    }

    static void BuildBike(GameObject root)
    {
        // The root carries the tag BikeTag and the Motorcycle_Controller whose parts are set
        // below.
        root.tag = "BikeTag";
        var mc = root.AddComponent<Motorcycle_Controller>();
        // Part makes a child on the Motorcycle layer at height y, with a 0.6 by 0.6 by 0.3 box,
        // and returns its Rigidbody.
        Rigidbody Part(string name, float y)
        {
            var g = Child(root, name);
            g.layer = LayerMask.NameToLayer("Motorcycle");
            g.transform.localPosition = new Vector3(0, y, 0);
            With<BoxCollider>(g).size = new Vector3(0.6f, 0.6f, 0.3f);
            return With<Rigidbody>(g);
        }
        mc.body = Part("body", 0.8f);
        // The body is tagged Player and has its own AudioSource.
        mc.body.gameObject.tag = "Player";
        With<AudioSource>(mc.body.gameObject);
        mc.frontFork = Part("frontFork", 0.6f);
        mc.rearFork = Part("rearFork", 0.6f);
        mc.frontWheel = Part("front wheel", 0.3f);
        // The wheels are moved to x 0.7 and -0.7 after Part places them at x 0, giving a wheelbase
        // of 1.4.
        mc.frontWheel.transform.localPosition = new Vector3(0.7f, 0.3f, 0);
        mc.rearWheel = Part("rear wheel", 0.3f);
        mc.rearWheel.transform.localPosition = new Vector3(-0.7f, 0.3f, 0);
        mc.frontWheel.gameObject.AddComponent<collide>();
        mc.rearWheel.gameObject.AddComponent<collide>();
        // Both wheels carry collide and the tag tyre.
        mc.frontWheel.gameObject.tag = mc.rearWheel.gameObject.tag = "tyre";
        mc.dirt = With<ParticleSystem>(Child(root, "dirt"));
        mc.exhaust = With<ParticleSystem>(Child(root, "exhaust"));

        var rider = Child(root, "Rider");
        // The rider is a child of the bike root, tagged Player on the Ragdoll layer, 1.4 above the
        // root. Program finds its BodyTrigger with GetComponentInChildren and hands the rider's
        // object to the finish trigger.
        rider.tag = "Player";
        rider.layer = LayerMask.NameToLayer("Ragdoll");
        rider.transform.localPosition = new Vector3(0, 1.4f, 0);
        With<BoxCollider>(rider);
        With<Rigidbody>(rider);
        rider.AddComponent<player>();
        var trigger = rider.AddComponent<BodyTrigger>();
        // BodyTrigger's crash sounds are children of the rider.
        trigger.bonesCrackSC = With<AudioSource>(Child(rider, "bonesCrack"));
        trigger.hitSC = With<AudioSource>(Child(rider, "hit"));
        trigger.oohCrowdSC = With<AudioSource>(Child(rider, "oohCrowd"));
        // The joints sit under the rider but are held by the controller.
        mc.hips = With<ConfigurableJoint>(Child(rider, "hips"));
        mc.leftHand = With<HingeJoint>(Child(rider, "leftHand"));
        mc.rightHand = With<HingeJoint>(Child(rider, "rightHand"));
        mc.leftFoot = With<HingeJoint>(Child(rider, "leftFoot"));
        mc.rightFoot = With<HingeJoint>(Child(rider, "rightFoot"));
        // Leaning moves the target 0.2 forward or back along x.
        mc.leanForwardTargetPosition = new Vector3(0.2f, 0, 0);
        mc.leanBackwardTargetPosition = new Vector3(-0.2f, 0, 0);
    }

    /// <summary>
    /// A HUD marker: a Slider with Background, Fill and a white Icon under Handle.
    /// </summary>
    static GameObject Marker(GameObject parent, string name)
    {
        var g = Child(parent, name);
        With<Slider>(g);
        Child(g, "Background");
        Child(g, "Fill");
        With<Image>(Child(Child(g, "Handle"), "Icon")).color = Color.white;
        return g;
    }

    static void BuildGame()
    {
        // Prefabs are made first, since the fields below take them.
        MakePrefabs();
        var managerObject = new GameObject("GameManager");
        var gm = managerObject.AddComponent<GameManager>();
        var canvas = new GameObject("Canvas");

        gm.levels = levelPrefabs;
        gm.playerBikessssss = bikePrefabs;
        gm.splash = splashPrefab;
        gm.gamePlayeAudio = Music(managerObject);
        gm.lvInsPoint = new GameObject("lvInsPoint");
        gm.playerbikepos = new GameObject("playerbikepos");
        // Start1 to Start30 are placed in world space at Lift of their level, so each bike starts
        // at the height its level is lifted to, e.g. Start25 at y 80.
        for (int i = 0; i < Levels; i++) Child(gm.playerbikepos, "Start" + (i + 1)).transform.position = Lift(i + 1);
        // The three-star target time is 30 plus 5 seconds per level: 35 for level 1, 180 for level
        // 30.
        gm.target_time_for_3_stars = Enumerable.Range(1, Levels).Select(i => 30f + i * 5).ToArray();

        var cameraRig = new GameObject("Main Camera") { tag = "MainCamera" };
        cameraRig.AddComponent<Camera>();
        var follow = cameraRig.AddComponent<SmoothFollow>();
        With<Animator>(cameraRig);
        // Shakes move the inner Camera object, two levels below the rig, changing only its local
        // transform. gm.cam and SmoothFollow's childCamera are this same inner camera.
        var shakeHolder = Child(Child(cameraRig, "Shake"), "Camera");
        gm.cam = follow.childCamera = shakeHolder.AddComponent<Camera>();
        shakeHolder.AddComponent<CameraShaker>();
        gm.mainCamera = cameraRig;

        var flip = new GameObject("flip");
        With<Animator>(flip);
        // Both flip sounds start hidden under an animated flip object.
        gm.backFlip = With<AudioSource>(Child(flip, "backFlip", false)).gameObject;
        gm.frontFlip = With<AudioSource>(Child(flip, "frontFlip", false)).gameObject;

        gm.HUDPanel = Child(canvas, "HUDPanel");
        var checkpoints = new[] { "checkpoint1", "checkpoint2", "checkpoint3", "checkpoint4", "checkpoint5" }
            .Select(n => Marker(gm.HUDPanel, n).GetComponent<Slider>()).ToArray();
        (gm.checkpoint1, gm.checkpoint2, gm.checkpoint3, gm.checkpoint4, gm.checkpoint5) = (checkpoints[0], checkpoints[1], checkpoints[2], checkpoints[3], checkpoints[4]);
        gm.playerDirection = With<Slider>(Child(gm.HUDPanel, "playerDirection"));
        // Each name must be a public GameManager field of type GameObject. Each gets a button's
        // object under the HUD.
        foreach (var name in new[] { "throttleButton", "brakeButton", "pauseButton", "leftButton", "rightButton", "jumpButton" })
            typeof(GameManager).GetField(name).SetValue(gm, UiButton(gm.HUDPanel, name).gameObject);
        gm.leftRightButton = Child(gm.HUDPanel, "leftRightButton");
        UiButton(gm.leftRightButton, "left");
        UiButton(gm.leftRightButton, "right");
        gm.controlButton = UiButton(gm.HUDPanel, "controlButton");
        gm.button_tilt = new[] { new Sprite(), new Sprite() };

        gm.LevelFailedPanel = Child(canvas, "LevelFailedPanel", false);
        Children(gm.LevelFailedPanel, 6, "failed");
        gm.LevelCompletepanel = Child(canvas, "LevelCompletepanel", false);
        // The complete panel's Animator starts disabled.
        With<Animator>(gm.LevelCompletepanel).enabled = false;
        var totals = Child(gm.LevelCompletepanel, "Totals");
        Child(totals, "totalDone", false);
        gm.totalText = With<Text>(Child(totals, "totalText"));
        var stars = Child(gm.LevelCompletepanel, "Stars");
        var fx = stars.AddComponent<starFxController>();
        // starFxController's OnEnable reads stars, which is assigned on the next line while the
        // component stays disabled.
        fx.enabled = false;
        fx.stars = Enumerable.Range(1, 3).Select(i => Child(stars, "star" + i, false)).ToArray();
        gm.cashDoublerEnablerObjects = Enumerable.Range(0, 3).Select(i => Child(stars, "afterDouble" + i, false)).ToArray();
        // completeeeComp and LevelCompletepanel are the same object.
        gm.completeeeComp = gm.LevelCompletepanel;

        var snapFrame = Child(canvas, "SnapFrame", false);
        var border = Child(snapFrame, "Border");
        With<Animator>(border);
        // BorderImage and RAWimageBG sit under the animated Border of the hidden snap frame.
        gm.BorderImage = Child(border, "BorderImage");
        Child(border, "Photo");
        Child(border, "Buttons", false);
        gm.RAWimageBG = Child(border, "RAWimageBG");
        With<RawImage>(gm.RAWimageBG);

        var tutorial = Child(canvas, "tutorialScreen", false);
        With<Text>(Child(Child(tutorial, "Caption"), "Text"));
        With<Animator>(Child(tutorial, "Hand"));
        Child(tutorial, "Tilt", false);
        gm.tutorialScreen = tutorial;
        var tutorialObjects = Child(canvas, "TutorialObjects");
        With<Animator>(tutorialObjects);
        tutorialObjects.AddComponent<HideGameObjectAnimation>();
        gm.objects = Enumerable.Range(0, 2).Select(i => Child(tutorialObjects, "tutorial" + i)).ToArray();
        gm.blackImage = Child(canvas, "blackImage");
        With<Animator>(gm.blackImage);
        gm.loading2 = Child(canvas, "loading2", false);
        With<Image>(gm.loading2);
        var loader = gm.loading2.AddComponent<LoadSence>();
        // loading2 loads the scene named Game and shows its progress in the percent text.
        loader.loadName = "Game";
        loader.text = With<Text>(Child(gm.loading2, "percent"));

        // Wire fills GameManager's remaining public fields under the canvas. patchIcons,
        // patchicons1 and doubleCoinText get three entries each.
        Wire(gm, canvas, new Dictionary<string, int>
        {
            ["patchIcons"] = 3, ["patchicons1"] = 3, ["doubleCoinText"] = 3
        });
        // Objects Wire makes start active, so the patch icons are hidden after it runs.
        foreach (var icon in gm.patchIcons.Concat(gm.patchicons1)) icon.SetActive(false);
        // These are hidden after Wire for the same reason. gm.settings is then used as a parent
        // below.
        Inactive(gm.LevelPausePanel, gm.settings, gm.NotEnoughCoins, gm.FlashSnap, gm.SkipLevelButton, gm.SkipLevelRewardedButton,
            gm.AskPermissionPanel, gm.ForceFullyPurchase, gm.controlPanel, gm.credits, gm.revivePanal, gm.removeAdPanalAfterSucess);

        var settings = new GameObject("SettingManagment").AddComponent<SettingManagment>();
        // The reward panels and audio sliders live under gm.settings.
        settings.rewardPanals = new[] { Child(gm.settings, "rewardClaimed", false), Child(gm.settings, "rewardMissed", false) };
        Children(Child(settings.rewardPanals[1], "Platforms"), 2, "Platform");
        settings.audioSliders = new[] { With<Slider>(Child(gm.settings, "musicVolume")), With<Slider>(Child(gm.settings, "soundVolume")) };
        foreach (var s in settings.audioSliders) s.value = 1f;
        // Wire fills SettingManagment's remaining fields under gm.settings, with the listed array
        // sizes.
        Wire(settings, gm.settings, new Dictionary<string, int>
        {
            ["socialMediaIcons"] = 3, ["socialMediaButtons"] = 3, ["controler"] = 2, ["coinsIcons"] = 3,
            ["qualityObjects"] = 3, ["audioObjectsTickS"] = 2, ["socialMediaTexts"] = 3
        });
    }
}
