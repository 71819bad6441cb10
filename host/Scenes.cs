// The game's two scenes, built in code from the real components of src/ (no Unity scene files).
// Objects with no art are blank placeholders; names, tags and wiring are what the scripts read.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;
using UnityStandardAssets.ImageEffects;
using DarkTonic.MasterAudio;

/// <summary>
/// Register must run before any LoadScene, because it maps scene names to the builders below. Each
/// builder creates fresh objects every time its scene loads, with parents made before children so
/// that local positions apply.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The lane x shared by the car, the tutorial triggers, the ramp and the roadblock. The spawn
    /// points below use the lane positions ±1.39 and ±4.66.
    /// </summary>
    public const float LaneX = -1.39f;
    /// <summary>
    /// Root name for the inactive templates. Find tests paths against it so that a bare name
    /// prefers scene objects.
    /// </summary>
    public const string PrefabsRoot = "Prefabs";

    public static void Register()
    {
        // The names registered here are what load accepts. Program loads "Splash" first.
        Engine.RegisterScene("Splash", BuildSplash);
        Engine.RegisterScene("GamePlay", BuildGamePlay);

        // The mixer, as the game's Master Audio set-up has it: the game's music and effects each play
        // through the bus that SoundController and the settings sliders turn. The menu's own groups,
        // MainMenuBGM and Button, are on no bus: MainMenuBGMController sets their volumes.
        MasterAudio.GroupBuses["GamePlayBGM"] = "GamePlayBGM";
        // Each listed effect group is mapped to the GamePlaySFX bus, so turning that bus changes
        // all of them together.
        foreach (string sfx in new[] { "CoinSFX", "ArmorBreak", "Hit", "HitNonObstacle", "Jump", "Land", "GemPickUp",
            "MagnetPickUp", "SpeedUpPickUp", "SackPickUp", "NaisOne" })
            MasterAudio.GroupBuses[sfx] = "GamePlaySFX";
        // Twerk goes to its own bus, named "sarsa" as it stands, apart from the game's music and
        // effects buses.
        MasterAudio.GroupBuses["Twerk"] = "sarsa";
    }

    // ---- helpers ----

    static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the position, so x, y and z are local to the parent. For a root
        // object they are world coordinates.
        if (parent != null)
            go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Tag(GameObject go, string tag)
    {
        // Returns the same object so that tagging can wrap a creation inline.
        go.tag = tag;
        return go;
    }

    static GameObject Off(GameObject go)
    {
        // Returns the same object so it can be switched off inline. Components added after Off sit
        // on an inactive object until something activates it.
        go.SetActive(false);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f) where T : Component
    {
        // Creates the object, places it, and returns the new component rather than the object.
        return Obj(name, parent, x, y, z).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    static Image[] Images(string prefix, GameObject parent, int count)
    {
        Image[] images = new Image[count];
        // Names are numbered from 1. For example, Images("UsedBar", used, 6) makes UsedBar1 to
        // UsedBar6.
        for (int i = 0; i < count; i++)
            images[i] = Add<Image>(prefix + (i + 1), parent);
        return images;
    }

    static Text[] Labels(string prefix, GameObject parent, int count)
    {
        Text[] texts = new Text[count];
        for (int i = 0; i < count; i++)
            texts[i] = Label(prefix + (i + 1), parent);
        return texts;
    }

    /// <summary>A UI button (Button + ButtonClickedTween) whose click calls the handler, as wired in the inspector.</summary>
    static GameObject UIButton(string name, GameObject parent, UnityAction onClick, float x = 0f, float y = 0f)
    {
        // The object stays active with an Image, a Button whose single listener is the handler,
        // and the click tween.
        GameObject go = Obj(name, parent, x, y);
        go.AddComponent<Image>();
        go.AddComponent<Button>().onClick.AddListener(onClick);
        go.AddComponent<ButtonClickedTween>();
        return go;
    }

    /// <summary>A pop-up: the controller's object with an inactive holder and an inactive backdrop.</summary>
    static GameObject PopUp(string name, GameObject parent, out GameObject holder, out GameObject backdrop)
    {
        // The pop-up root stays active, so controllers added to it wake at load. Only its
        // children, named name+"BG" and name+"Holder", start switched off.
        GameObject popUp = Obj(name, parent);
        backdrop = Off(Add<Image>(name + "BG", popUp).gameObject);
        holder = Off(Obj(name + "Holder", popUp));
        return popUp;
    }

    static Material Mat(string name)
    {
        // Each material gets the curved-world unlit shader by name. The name set here is what show
        // prints for it.
        Material m = new Material(Shader.Find("VacuumShaders/Curved World/Unlit/Texture"));
        m.name = name;
        return m;
    }

    /// <summary>A box collider and a kinematic rigidbody, as the pooled obstacles have.</summary>
    static void Body(GameObject go, bool trigger = false)
    {
        // Kinematic rigidbodies let these objects report contacts without physics pushing them
        // around.
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        go.AddComponent<Rigidbody>().isKinematic = true;
    }

    static GameObject Trigger(string name, GameObject parent, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = Obj(name, parent, x, y, z);
        // Only a trigger collider is added, with no rigidbody. This fits fixed zones, coins and
        // pick-ups.
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    // ---- Splash ----

    static void BuildSplash()
    {
        // The splash camera stands 10 units back on z, tagged so that lookups for the main camera
        // find it.
        Tag(Obj("MainCamera", null, 0f, 0f, -10f), "MainCamera").AddComponent<Camera>();

        SplashScreenManager splash = Add<SplashScreenManager>("SplashScreenManager");
        GameObject canvas = Obj("Canvas");
        splash.txtLoading = Label("Loading", canvas, "LOADING");
        // The loading text starts hidden, while the manager holds a reference to it.
        Off(splash.txtLoading.gameObject);
        splash.TRex = Obj("TRex", null, -3f, -1f);
        splash.TRex.AddComponent<SpriteRenderer>();
        splash.TRex.AddComponent<Animation>();
        splash.TRex.AddComponent<MoveTRex>();
        splash.TV5 = Obj("TV5", null, 10.9f, -2f);
        splash.White = Obj("White", null, 10.9f, -2f, 1f);
        // Both sprites start fully transparent at the same x. White sits 1 unit further from the
        // camera than TV5.
        splash.TV5.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        splash.White.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
    }

    // ---- GamePlay ----

    static void BuildGamePlay()
    {
        // Singletons that survive reloads (their duplicates remove themselves).
        Obj("GameCore").AddComponent<GameCore>();
        Obj("DataHolder").AddComponent<DataHolder>();
        Obj("SoundController").AddComponent<SoundController>();
        Obj("AdManager").AddComponent<AdManager>();

        // The camera starts 6 up and 14 behind the origin, near where the car starts.
        GameObject cam = Tag(Obj("MainCamera", null, 0f, 6f, -14f), "MainCamera");
        cam.AddComponent<Camera>();
        CameraMover cameraMover = cam.AddComponent<CameraMover>();
        // Motion blur is present but switched off at load.
        cam.AddComponent<MotionBlur>().enabled = false;

        GameObject curved = Obj("CurvedWorld_GlobalController");
        curved.AddComponent<CurvedWorld_GlobalController>();
        CurvedWorldChanger changer = curved.AddComponent<CurvedWorldChanger>();
        // The curve changer runs with duration 5 and speed 0.5.
        changer.CurveDuration = 5f;
        changer.CurveSpeed = 0.5f;

        GameObject prefabs = Off(Obj(PrefabsRoot));   // templates for Instantiate; never in play
        GameObject canvas = Obj("Canvas");

        // The car is built first because the characters, menu HUD and tutorial all wire into its
        // PlayerMover. The menu comes before the HUD because the continue bar needs the
        // leaderboard holder it returns.
        PlayerMover mover = BuildCar(cameraMover);
        BuildCharacters(mover);
        GameObject leaderboardHolder = BuildMenu(canvas);
        BuildHud(canvas, mover, leaderboardHolder);
        BuildTutorial(mover);
        BuildWorld(prefabs);

        // The spawner stands at x 4.66, 6 units behind the start line.
        PlayerSpawner spawner = Add<PlayerSpawner>("PlayerSpawner", null, 4.66f, 0f, -6f);
        // Each racer is an inactive template under Prefabs with just an Animation.
        spawner.Binay = Racer("BinayRacer", prefabs);
        spawner.Roxas = Racer("RoxasRacer", prefabs);
        spawner.Poe = Racer("PoeRacer", prefabs);
        spawner.Miriam = Racer("MiriamRacer", prefabs);
        spawner.Bayaw = Racer("BayawRacer", prefabs);

        // These three scripts each sit alone on a root object of the same name.
        Obj("txtfilesample").AddComponent<txtfilesample>();
        Obj("MasterAudioSample").AddComponent<MasterAudioSample>();
        Obj("ResultsPanelSarsa").AddComponent<ResultsPanelSarsa>();
    }

    static GameObject Racer(string name, GameObject prefabs)
    {
        GameObject racer = Obj(name, prefabs);
        racer.AddComponent<Animation>();
        return racer;
    }

    static PlayerMover BuildCar(CameraMover cameraMover)
    {
        // The car starts on LaneX at the origin, tagged Player.
        GameObject car = Tag(Obj("Car", null, LaneX), "Player");
        // A non-kinematic rigidbody with a capsule and a box collider. A trigger or collide
        // command aimed at the car hands over one of these two.
        car.AddComponent<Rigidbody>();
        car.AddComponent<CapsuleCollider>();
        car.AddComponent<BoxCollider>();
        PlayerMover mover = car.AddComponent<PlayerMover>();
        // The car starts grounded, on the road.
        mover.grounded = true;
        mover.cameraMover = cameraMover;
        mover.CoinEffect = Add<ParticleSystem>("CoinEffect", car, 0f, 1f);
        mover.SmokePuff = Add<ParticleSystem>("SmokePuff", car, 0f, 1f);
        // The spark order is left then right, at x −1 and +1 from the car.
        mover.Spark = new[] { Add<ParticleSystem>("SparkLeft", car, -1f), Add<ParticleSystem>("SparkRight", car, 1f) };
        SwipeDetector swipe = car.AddComponent<SwipeDetector>();
        swipe.minSwipeDistX = 50f;
        // The swipe thresholds are set to 50 on both axes.
        swipe.minSwipeDistY = 50f;

        Obj("Armor", car);
        // The magnet zone is a tagged trigger on the car that starts switched off.
        Off(Tag(Trigger("CoinMagnet", car), "CoinMagnet"));

        PlayerSideCollider side = Trigger("PlayerSideCollider", car).AddComponent<PlayerSideCollider>();
        side.SmokeBlack = Add<ParticleSystem>("SmokeBlack", side.gameObject, 0f, 1f);
        // The orange smoke is a child of the black smoke, which is itself on the side collider.
        side.SmokeOrange = Add<ParticleSystem>("SmokeOrange", side.SmokeBlack.gameObject);
        Trigger("PlayerMidCollider", car).AddComponent<PlayerMidCollider>();

        // The wheels turn at speed 30.
        Add<WheelRotator>("WheelRotator", car).WheelSpeed = 30f;
        GameObject body = Obj("RendererBlinker", car);
        // The body renderer gets the CarBody material for RendererBlinker to work on.
        body.AddComponent<MeshRenderer>().material = Mat("CarBody");
        body.AddComponent<RendererBlinker>();
        CarVibrate vibrate = Add<CarVibrate>("CarVibrate", car);
        vibrate.particle = Add<ParticleSystem>("Exhaust", car, 0f, 0.5f, -2f);
        // The field name shakeStregth is used as it stands: shake 0.05 with a maximum delay of 3.
        vibrate.shakeStregth = 0.05f;
        vibrate.maxDelay = 3f;
        return mover;
    }

    static void BuildCharacters(PlayerMover mover)
    {
        // The chosen character waits beside the road, then jumps into the holder on the car.
        PlayerStartGameController start = Add<PlayerStartGameController>("PlayerStartGameController", null, -7f);
        // The order of these names fixes each character's index in start.characters, from 0 to 5.
        string[] names = { "Binay", "Roxas", "Poe", "Miriam", "Bayaw", "Duterte" };
        start.characters = new Transform[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Every character starts as an inactive child of the start controller, 7 units to the
            // left of the origin.
            GameObject character = Off(Obj(names[i], start.gameObject));
            character.AddComponent<Animation>();
            character.AddComponent<PlayerAnimator>();
            start.characters[i] = character.transform;
        }
        // The holder is a child of the car, 1 unit up, so whatever is placed in it rides with the
        // car.
        GameObject holder = Obj("PlayerHolder", mover.gameObject, 0f, 1f);
        start.PlayerHolder = holder.transform;
        // JumpPoint1 sits at (−3, 2) from the holder and JumpPoint2 at the holder itself.
        // jumpPoints keeps this order.
        start.jp1 = Obj("JumpPoint1", holder, -3f, 2f);
        start.jp2 = Obj("JumpPoint2", holder);
        start.jumpPoint1 = start.jp1.transform;
        start.jumpPoint2 = start.jp2.transform;
        start.jumpPoints = new[] { start.jumpPoint1, start.jumpPoint2 };
        // Both jump particles start off. One is on the start controller and the other on the
        // holder, so it moves with the car.
        start.jumpParticle = Off(Add<ParticleSystem>("JumpParticle", start.gameObject).gameObject);
        start.jumpParticle2 = Off(Add<ParticleSystem>("JumpParticle2", holder).gameObject);
    }

    /// <summary>The main menu and its pop-ups; returns the leaderboard's holder.</summary>
    static GameObject BuildMenu(GameObject canvas)
    {
        // popUp, holder and backdrop are reused for each pop-up in turn. The upgrade and
        // leaderboard holders get their own variables because later wiring needs them.
        GameObject popUp, holder, backdrop, upgradeHolder, leaderboardHolder;

        // Settings: SettingsButton sits on the pop-up so its Awake sets the first-run volumes at load.
        popUp = PopUp("Settings", canvas, out holder, out backdrop);
        SettingsTweenController settingsTween = popUp.AddComponent<SettingsTweenController>();
        settingsTween.holder = holder;
        settingsTween.blackBG = backdrop;
        SettingsButton settings = popUp.AddComponent<SettingsButton>();
        settings.MusicVolumeSlider = Add<Slider>("MusicSlider", holder);
        settings.SFXVolumeSlider = Add<Slider>("SFXSlider", holder);
        // These are the settings' own handlers. The main menu adds its music handlers to the same
        // sliders later, so one change calls both.
        settings.MusicVolumeSlider.onValueChanged.AddListener(settings.MusicVolumeChange);
        settings.SFXVolumeSlider.onValueChanged.AddListener(settings.SFXVolumeChange);
        GameObject toggle = Obj("TutorialToggle", holder);
        toggle.AddComponent<Image>();
        TutorialOption option = toggle.AddComponent<TutorialOption>();
        // The toggle's two sprites are made by name here.
        option.On = new Sprite("TutorialOn");
        option.Off = new Sprite("TutorialOff");
        // The toggle uses a bare Button with no click tween, and the Image is added just above.
        toggle.AddComponent<Button>().onClick.AddListener(option.TutorialOnOff);
        // Back calls the settings' own back handler first, then hides the pop-up.
        UIButton("SettingsBack", holder, () => { settings.BackButton(); settingsTween.Hide(); });

        // Character choice: CharacterButtons sits on the holder, beside the buttons that call it.
        popUp = PopUp("Character", canvas, out holder, out backdrop);
        CharacterPopUpTweenController characterTween = popUp.AddComponent<CharacterPopUpTweenController>();
        characterTween.holder = holder;
        characterTween.blackBG = backdrop;
        CharacterButtons characters = holder.AddComponent<CharacterButtons>();
        // Each of the six buttons calls its matching CharacterButtons method.
        UIButton("BinayButton", holder, characters.btnBinay);
        UIButton("RoxasButton", holder, characters.btnRoxas);
        UIButton("PoeButton", holder, characters.btnPoe);
        UIButton("MiriamButton", holder, characters.btnMiriam);
        UIButton("BayawButton", holder, characters.btnBayaw);
        UIButton("DuterteButton", holder, characters.btnDuterte);
        UIButton("CharacterBack", holder, characterTween.Hide);

        // Credits: the controller sits on the pop-up, so it is awake before the first roll.
        popUp = PopUp("Credits", canvas, out holder, out backdrop);
        CreditsTweenController creditsTween = popUp.AddComponent<CreditsTweenController>();
        creditsTween.holder = holder;
        creditsTween.blackBG = backdrop;
        // The credits controller shares the pop-up object with its tween, and the tween holds a
        // reference to it.
        creditsTween.creditsController = popUp.AddComponent<CreditsController>();
        // The scroller starts 1000 below the holder's origin.
        creditsTween.creditsController.scroller = Obj("CreditsScroller", holder, 0f, -1000f).transform;
        UIButton("CreditsBack", holder, creditsTween.Hide);

        // Upgrades: the shop on the holder reloads the saved data each time it is shown.
        popUp = PopUp("Upgrades", canvas, out upgradeHolder, out backdrop);
        UpgradeTweenController upgradeTween = popUp.AddComponent<UpgradeTweenController>();
        upgradeTween.holder = upgradeHolder;
        upgradeTween.blackBG = backdrop;
        UpgradeButtons shop = BuildShop(upgradeHolder);
        // As with settings, Back runs the shop's handler before hiding.
        UIButton("UpgradeBack", upgradeHolder, () => { shop.BackButton(); upgradeTween.Hide(); });

        // Leaderboard: six rows of texts, bars and pictures, the Loading spinner and the online toggle.
        popUp = PopUp("Leaderboard", canvas, out leaderboardHolder, out backdrop);
        LeaderboardTweenController boardTween = popUp.AddComponent<LeaderboardTweenController>();
        boardTween.holder = leaderboardHolder;
        boardTween.blackBG = backdrop;
        LeaderBoards board = BuildBoard(leaderboardHolder);
        // Back runs the board's own handler before hiding.
        UIButton("LeaderboardBack", leaderboardHolder, () => { board.btnBack(); boardTween.Hide(); });

        // Main menu.
        GameObject main = Obj("MainMenu", canvas);
        MainMenuTweenController tween = main.AddComponent<MainMenuTweenController>();
        MainMenuButton menu = main.AddComponent<MainMenuButton>();
        // The inspector wires the Settings sliders to the menu music's handlers as well.
        MainMenuBGMController bgm = main.AddComponent<MainMenuBGMController>();
        // The Settings sliders also call the menu music's handlers, after the settings' own
        // listeners added earlier.
        settings.MusicVolumeSlider.onValueChanged.AddListener(bgm.MusicVolumeChange);
        settings.SFXVolumeSlider.onValueChanged.AddListener(bgm.SoundFXVolumeChange);
        tween.title = Add<Image>("Title", main, 0f, 300f).transform;
        tween.playButton = UIButton("PlayButton", main, menu.PlayButton, 0f, 0f).transform;
        // Each of these three buttons first calls the menu's handler and then shows its pop-up.
        tween.upgradeButton = UIButton("UpgradeButton", main, () => { menu.UpsButton(); upgradeTween.Show(); }, -200f, -300f).transform;
        tween.settingsButton = UIButton("SettingsButton", main, () => { menu.SettingsButton(); settingsTween.Show(); }, 0f, -300f).transform;
        tween.leaderboardButton = UIButton("LeaderboardButton", main, () => { menu.LeaderboardsButton(); boardTween.Show(); }, 200f, -300f).transform;
        // Link buttons form a left column at x −400, from y 200 down to −100. The bottom row at y
        // −300 runs from x −200 to 400.
        tween.tv5Button = UIButton("TV5Button", main, menu.TV5Button, -400f, 200f).transform;
        tween.FBButton = UIButton("FBButton", main, menu.FBButton, -400f, 100f).transform;
        tween.TwitterButton = UIButton("TwitterButton", main, menu.TwitterButton, -400f, 0f).transform;
        UIButton("News5Button", main, menu.News5Button, -400f, -100f);
        UIButton("CreditsButton", main, creditsTween.Show, 400f, -300f);
        // The menu receives each pop-up's holder, which is the inactive part of each pop-up.
        menu.UpgradeButtons = upgradeHolder;
        menu.SettingsButtons = settingsTween.holder;
        menu.CharacterButtons = characterTween.holder;
        menu.LeaderBoards = leaderboardHolder;
        menu.PlayGameButton = tween.playButton.gameObject;
        // The character select button sits at (400, 0) and opens the character pop-up.
        menu.CharacterSelectButton = UIButton("CharacterSelectButton", main, characterTween.Show, 400f, 0f);
        menu.TV5GameButton = tween.tv5Button.gameObject;
        menu.FBGameButton = tween.FBButton.gameObject;
        menu.TwitterGameButton = tween.TwitterButton.gameObject;
        // The shop, settings, character and board scripts each get the MainMenu object as their
        // way back.
        shop.MainMenuButtons = main;
        settings.MainMenuButtons = main;
        characters.MainMenuButton = main;
        board.MainMenu = main;
        return leaderboardHolder;
    }

    static UpgradeButtons BuildShop(GameObject holder)
    {
        UpgradeButtons shop = holder.AddComponent<UpgradeButtons>();
        shop.txtCoin = Label("ShopCoins", holder);
        shop.txtGem = Label("ShopGems", holder);
        shop.txtNotEnoughCoins = Label("NotEnoughCoins", holder, "Not enough coins");
        Off(shop.txtNotEnoughCoins.gameObject);
        // One row per upgrade: level bar, price, coin icon and buy button.
        string[] kinds = { "Magnet", "Sack", "Gem", "SpeedUp", "Decal", "Band", "Nitro" };
        // The buy handlers must stay in the same order as kinds, because index i wires row i to
        // its buy button.
        UnityAction[] buys = { shop.MagnetUpgrade, shop.SackUpgrade, shop.GemUpgrade, shop.SpeedBoostUpgrade, shop.UpgradeDecal, shop.UpgradeBand, shop.UpgradeNitro };
        Image[] bars = new Image[kinds.Length];
        Text[] costs = new Text[kinds.Length];
        GameObject[] coins = new GameObject[kinds.Length], buttons = new GameObject[kinds.Length];
        for (int i = 0; i < kinds.Length; i++)
        {
            // Rows are spaced 60 apart from y 200 down: Magnet at 200, Sack at 140, and so on to
            // Nitro at −160.
            GameObject row = Obj(kinds[i] + "Upgrade", holder, 0f, 200f - 60f * i);
            bars[i] = Add<Image>(kinds[i] + "Lvl", row);
            costs[i] = Label(kinds[i] + "Cost", row);
            coins[i] = Add<Image>(kinds[i] + "Coin", row).gameObject;
            buttons[i] = UIButton(kinds[i] + "Buy", row, buys[i]);
        }
        // Each row's bar, price, coin icon and button go to the shop fields of that upgrade. Index
        // 3 is SpeedUp, which the shop also calls SpeedBoost.
        shop.MagnetLVL = bars[0]; shop.txtMagnetCost = costs[0]; shop.MagnetCoin = coins[0]; shop.MagnetButton = buttons[0];
        shop.SackLVL = bars[1]; shop.txtSackCost = costs[1]; shop.SackCoin = coins[1]; shop.SackButton = buttons[1];
        shop.GemLVL = bars[2]; shop.txtGemCost = costs[2]; shop.GemCoin = coins[2]; shop.GemButton = buttons[2];
        shop.SpeedBoostLVL = bars[3]; shop.txtSpeedUpCost = costs[3]; shop.SpeedUpCoin = coins[3]; shop.SpeedUpButton = buttons[3];
        shop.DecalLVL = bars[4]; shop.txtDecalCost = costs[4]; shop.DecalCoin = coins[4]; shop.DecalButton = buttons[4];
        shop.BandLVL = bars[5]; shop.txtBandCost = costs[5]; shop.BandCoin = coins[5]; shop.BandButton = buttons[5];
        shop.NitroLVL = bars[6]; shop.txtNitroCost = costs[6]; shop.NitroCoin = coins[6]; shop.NitroButton = buttons[6];
        // The six gem bundles.
        UIButton("PileOfGems", holder, shop.PileOfGems);
        // Each gem bundle button calls the shop method of the same name.
        UIButton("ClumpOfGems", holder, shop.ClumpOfGems);
        UIButton("BagOfGems", holder, shop.BagOfGems);
        UIButton("PotOfGems", holder, shop.PotOfGems);
        UIButton("SackOfGems", holder, shop.SackOfGems);
        UIButton("BalikBayanOfGems", holder, shop.BalikBayanOfGems);
        return shop;
    }

    static LeaderBoards BuildBoard(GameObject holder)
    {
        LeaderBoards board = holder.AddComponent<LeaderBoards>();
        board.Roxas = new Sprite("Roxas");
        board.Poe = new Sprite("Poe");
        board.Binay = new Sprite("Binay");
        board.Miriam = new Sprite("Miriam");
        board.Bayaw = new Sprite("Bayaw");
        board.Duterte = new Sprite("Duterte");
        // Two columns, "most used" at x −250 and "most traveled" at x 250, each with six rows.
        GameObject used = Obj("MostUsed", holder, -250f);
        GameObject far = Obj("MostTraveled", holder, 250f);
        // All eight arrays have 6 entries, so row i of the names, counts, bars and pictures lines
        // up.
        board.txtCandidateMostUsed = Labels("UsedName", used, 6);
        board.txtMostUsed = Labels("UsedCount", used, 6);
        board.MostUsedBar = Images("UsedBar", used, 6);
        board.MostUsedPic = Images("UsedPic", used, 6);
        board.txtCandidateTraveledDistance = Labels("TraveledName", far, 6);
        board.txtTraveledDistance = Labels("TraveledCount", far, 6);
        board.TraveledDistanceBar = Images("TraveledBar", far, 6);
        board.TraveledDistancePic = Images("TraveledPic", far, 6);
        // The board starts with an empty highscores list.
        board.highscoresList = new Highscore[0];
        // The spinner starts off, with its rotator already attached.
        board.Loading = Off(Obj("Loading", holder));
        board.Loading.AddComponent<LoadingRotator>();
        GameObject online = Obj("OnlineToggle", holder, 0f, -350f);
        online.AddComponent<Image>();
        OfflineOnlineButtonChanger changer = online.AddComponent<OfflineOnlineButtonChanger>();
        changer.Online = new Sprite("Online");
        changer.Offline = new Sprite("Offline");
        // The online toggle is a bare Button that calls btnLine, next to the sprite changer on the
        // same object.
        online.AddComponent<Button>().onClick.AddListener(board.btnLine);
        UIButton("LeaderboardTV5", holder, board.TV5ButtonOnClicked);
        UIButton("LeaderboardNews5", holder, board.News5ButtonOnClicked);
        return board;
    }

    static void BuildHud(GameObject canvas, PlayerMover mover, GameObject leaderboardHolder)
    {
        // Coin count and distance are HUD texts at the top left and top right.
        Add<Text>("CoinNumber", canvas, -300f, 500f).gameObject.AddComponent<CoinNumber>();
        Add<Text>("Distance", canvas, 300f, 500f).gameObject.AddComponent<Distance>();

        GameObject missions = Obj("MissionPanel", canvas, 0f, 300f);
        missions.AddComponent<Image>();
        MissionManager manager = missions.AddComponent<MissionManager>();
        // The manager shows a current mission and three mission texts, all children of the panel.
        manager.txtcurrentMission = Label("CurrentMission", missions);
        manager.txtMission1 = Label("Mission1", missions);
        manager.txtMission2 = Label("Mission2", missions);
        manager.txtMission3 = Label("Mission3", missions);
        Obj("Sender", canvas).AddComponent<Sender>();

        PowerUpDurationController durations = Add<PowerUpDurationController>("PowerUpDurationController", canvas);
        MagnetDurationUI magnet = Off(Add<Image>("MagnetDuration", durations.gameObject).gameObject).AddComponent<MagnetDurationUI>();
        // Magnet time grows by 1 per level, from 5 at level 0 to 10 at level 5.
        magnet.lvl0Duration = 5; magnet.lvl1Duration = 6; magnet.lvl2Duration = 7;
        magnet.lvl3Duration = 8; magnet.lvl4Duration = 9; magnet.lvl5Duration = 10;
        SpeedBoostDuration boost = Off(Add<Image>("SpeedBoostDuration", durations.gameObject).gameObject).AddComponent<SpeedBoostDuration>();
        // Speed boost runs from 3 at level 0 to 8 at level 5. Both duration images start switched
        // off.
        boost.lvl0Duration = 3; boost.lvl1Duration = 4; boost.lvl2Duration = 5;
        boost.lvl3Duration = 6; boost.lvl4Duration = 7; boost.lvl5Duration = 8;
        durations.SpeedBoostDuration = boost.gameObject;

        // Results (inactive until the continue bar runs out).
        ResultsPanel results = Off(Obj("ResultsPanel", canvas)).AddComponent<ResultsPanel>();
        // Result texts and the two buttons are children of the inactive panel.
        results.txtDistanceTraveled = Label("DistanceTraveled", results.gameObject);
        results.txtLongestDistanceTraveled = Label("LongestDistance", results.gameObject);
        results.CoinsCollected = Label("CoinsCollected", results.gameObject);
        UIButton("RestartButton", results.gameObject, results.RestartButton);
        UIButton("ResultsMainMenu", results.gameObject, results.MainMenuButton);

        // Continue panel: the button (ContinuePanel) and the bar (ContinueDuration) are children, so
        // each can hide the whole panel through its parent.
        GameObject panel = Off(Obj("ContinuePanel", canvas));
        // The mover holds the whole continue panel, which starts switched off.
        mover.CPanel = panel;
        ContinuePanel cont = null;
        // cont is declared first so the lambda can capture it. The lambda reads cont at click
        // time, after the assignment on this line has finished.
        cont = UIButton("Continue", panel, () => cont.ContinueButton()).AddComponent<ContinuePanel>();
        cont.txtGemToContinue = Label("GemToContinue", panel);
        cont.txtCurrentGem = Label("CurrentGem", panel);
        // Watching an ad calls ContinueGame with true.
        UIButton("WatchAd", panel, () => cont.ContinueGame(true));
        ContinueDuration bar = Add<Image>("ContinueBar", panel).gameObject.AddComponent<ContinueDuration>();
        // The bar runs 5 s and holds both the results panel and the leaderboard holder.
        bar.Duration = 5f;
        bar.ResultsPanel = results.gameObject;
        bar.LeaderBoard = leaderboardHolder;
    }

    static void BuildTutorial(PlayerMover mover)
    {
        GameObject tutorial = Obj("Tutorial");
        tutorial.AddComponent<TutorialChecker>();
        // The mover holds the tutorial root together with its hand and three arrows, all of which
        // start off.
        mover.TutorialPrefab = tutorial;
        mover.Hand = Off(Obj("Hand", tutorial));
        mover.Hand.AddComponent<Image>();
        mover.Hand.AddComponent<TutorialSwipeMover>();
        mover.LeftArrow = Off(Add<Image>("LeftArrow", tutorial).gameObject);
        mover.RightArrow = Off(Add<Image>("RightArrow", tutorial).gameObject);
        mover.UpArrow = Off(Add<Image>("UpArrow", tutorial).gameObject);
        // The tutorial triggers sit on LaneX at z 60, 120 and 180, for left, right and up in that
        // order. Each gets the hand and its own arrow.
        MoveToLeftTrigger left = Trigger("MoveToLeftTrigger", tutorial, LaneX, 0f, 60f).AddComponent<MoveToLeftTrigger>();
        left.Hand = mover.Hand;
        left.Arrow = mover.LeftArrow;
        MoveToRightTrigger right = Trigger("MoveToRightTrigger", tutorial, LaneX, 0f, 120f).AddComponent<MoveToRightTrigger>();
        right.Hand = mover.Hand;
        right.Arrow = mover.RightArrow;
        MoveToUpTrigger up = Trigger("MoveToUpTrigger", tutorial, LaneX, 0f, 180f).AddComponent<MoveToUpTrigger>();
        up.Hand = mover.Hand;
        up.Arrow = mover.UpArrow;
    }

    static void BuildWorld(GameObject prefabs)
    {
        // The ground is a tagged box collider half a unit below the origin.
        Tag(Obj("Road", null, 0f, -0.5f), "Road").AddComponent<BoxCollider>();
        // The ramp sits on LaneX at z 250, with a collider and the accelerator.
        GameObject ramp = Tag(Obj("Ramp", null, LaneX, 0f, 250f), "Ramp");
        ramp.AddComponent<BoxCollider>();
        ramp.AddComponent<RampAccelerator>();

        // The pool's templates: vehicles, coin rows, pick-ups, obstacles and a prop.
        ObjectsPool pool = Add<ObjectsPool>("ObjectsPool");
        // The list is created here, and each PoolEntry call appends one template with its copy
        // count.
        pool.myObjects = new System.Collections.Generic.List<Objects>();
        // Vehicles differ only in speed, from 7 to 10. Jeepneys get 2 copies each, coin rows 3,
        // and everything else 1.
        PoolEntry(pool, Vehicle("Bus", prefabs, 10f), 1);
        PoolEntry(pool, Vehicle("Bus2", prefabs, 8f), 1);
        PoolEntry(pool, Vehicle("Jeepney", prefabs, 9f), 2);
        PoolEntry(pool, Vehicle("Jeepney2", prefabs, 7f), 2);
        PoolEntry(pool, CoinRow("Coin", prefabs), 3);
        PoolEntry(pool, PickUp<MagnetPowerUp>("MagnetPwr", prefabs), 1);
        PoolEntry(pool, PickUp<SpeedBoostPowerUp>("SpeedPwr", prefabs), 1);
        PoolEntry(pool, PickUp<GemPickUpScript>("GemPwr", prefabs), 1);
        // SackScript puts itself back at its local start on each enable, so it sits in a holder
        // that is placed and, like a coin row, brings it back when reused.
        GameObject sack = Obj("SackPwr", prefabs);
        // CoinParent on the holder keeps PoolEntry from adding ObjectDeactivator to it.
        sack.AddComponent<CoinParent>();
        PickUp<SackScript>("Sack", sack);
        PoolEntry(pool, sack, 1);
        GameObject truck = Obstacle("Truck", prefabs);
        truck.AddComponent<MeshRenderer>();
        // The truck gets a renderer and three materials for MaterialRandomizer to pick from.
        truck.AddComponent<MaterialRandomizer>().Materials = new[] { Mat("TruckRed"), Mat("TruckBlue"), Mat("TruckGreen") };
        PoolEntry(pool, truck, 1);
        GameObject concrete = Tag(Obj("Concrete", prefabs), "Obstacle");
        // Concrete is a trigger body, tagged Obstacle but built without Obstacle(), so it has no
        // ObjectLimiter.
        Body(concrete, true);
        concrete.AddComponent<ConcreteChanger>();
        concrete.AddComponent<Ylimiter>();
        PoolEntry(pool, concrete, 1);
        GameObject cone = Tag(Obj("TrafficCone", prefabs), "NonObstacle");
        // The cone is a solid kinematic body tagged NonObstacle.
        Body(cone);
        cone.AddComponent<Ylimiter>();
        PoolEntry(pool, cone, 1);
        foreach (string name in new[] { "RoadConstruction", "Vendor", "VendorWithCustomer", "Tricycle" })
            PoolEntry(pool, Obstacle(name, prefabs), 1);

        // Road pieces, three laid from z = 0 and one spare.
        RoadPooling roads = Add<RoadPooling>("RoadPooling");
        // Pieces are 40 long and laid at z 0, 40, 80 and 120.
        roads.PieceLength = 40f;
        for (int i = 0; i < 4; i++)
        {
            GameObject piece = Tag(Obj("RoadPiece" + (i + 1), roads.gameObject, 0f, 0f, 40f * i), "Road");
            piece.AddComponent<BoxCollider>();
            piece.AddComponent<RoadOnExit>();
            // The first three pieces start active, and the fourth is the spare.
            piece.SetActive(i < 3);
        }

        // Obstacle groups of three kinds in turn, two laid ahead and two spare.
        ObstaclePooling obstacles = Add<ObstaclePooling>("ObstaclePooling");
        // Groups are 60 long.
        obstacles.PieceLength = 60f;
        // Groups are placed at z 60, 120, 180 and 240. The first two are active, and their kinds
        // cycle 0, 1, 2, 0.
        for (int i = 0; i < 4; i++)
            ObstacleGroup("ObstacleGroup" + (i + 1), obstacles.gameObject, 60f * (i + 1), i < 2, i % 3);

        // Areas, two laid from z = 0 and one spare; each switches off once its end is passed, so
        // it goes back to the pool.
        AreaPooling areas = Add<AreaPooling>("AreaPooling");
        // Areas are 400 long and laid at z 0, 400 and 800. The first two are active.
        areas.PieceLength = 400f;
        for (int i = 0; i < 3; i++)
        {
            GameObject area = Add<NextAreaTrigger>("Area" + (i + 1), areas.gameObject, 0f, 0f, 400f * i).gameObject;
            // AreaEnd sits 400 ahead in the area's local space, which is its far end.
            Obj("AreaEnd", area, 0f, 0f, 400f).AddComponent<DisableParentOnPass>();
            area.SetActive(i < 2);
        }

        // A coin row already on the road, far enough ahead to meet the car some 10 s after Play,
        // and a roadblock that stays on the road (not pooled) to crash into.
        CoinRow("CoinRow", null, 300f);
        // The roadblock is built by Obstacle() on LaneX at z 600, as a root object outside the
        // pool.
        Obstacle("Roadblock", null, LaneX, 600f);
    }

    /// <summary>An obstacle that stays kinematic until hit, and then in the lanes.</summary>
    static GameObject Obstacle(string name, GameObject parent, float x = 0f, float z = 0f)
    {
        // Tagged Obstacle with a kinematic body and the two limiters. The kinematic setting is
        // what they change after a hit.
        GameObject obstacle = Tag(Obj(name, parent, x, 0f, z), "Obstacle");
        Body(obstacle);
        obstacle.AddComponent<ObjectLimiter>();
        obstacle.AddComponent<Ylimiter>();
        return obstacle;
    }

    /// <summary>A pool entry; each copy is also switched off once it falls behind the player.</summary>
    static void PoolEntry(ObjectsPool pool, GameObject prefab, int size)
    {
        // Coin rows and the sack holder, the templates with CoinParent, are left out. Every other
        // template gets ObjectDeactivator.
        if (prefab.GetComponent<CoinParent>() == null)
            prefab.AddComponent<ObjectDeactivator>();
        Objects entry = new Objects();
        // The entry's name is the template's object name.
        entry.NameOfObject = prefab.name;
        entry.ObjectPrefab = prefab;
        entry.size = size;
        pool.myObjects.Add(entry);
    }

    static GameObject Vehicle(string name, GameObject parent, float speed)
    {
        GameObject vehicle = Tag(Obj(name, parent), "Obstacle");
        Body(vehicle);
        // The speed is stored on the mover, as given by the pool entries.
        vehicle.AddComponent<VehicleMover>().movementSpeed = speed;
        return vehicle;
    }

    static GameObject CoinRow(string name, GameObject parent, float z = 0f)
    {
        GameObject row = Obj(name, parent, 0f, 0f, z);
        row.AddComponent<CoinParent>();
        for (int i = 0; i < 3; i++)
        {
            // Three coins at y 1 and local z 0, 4 and 8. The row at z 300 therefore has coins at
            // 300, 304 and 308.
            GameObject coin = Trigger("Coin" + (i + 1), row, 0f, 1f, 4f * i);
            coin.AddComponent<CoinScript>();
            coin.AddComponent<CoinRotator>();
        }
        return row;
    }

    static GameObject PickUp<T>(string name, GameObject parent) where T : Component
    {
        // Pick-ups are trigger zones 1 unit up, with the given script added.
        GameObject pickUp = Trigger(name, parent, 0f, 1f);
        pickUp.AddComponent<T>();
        return pickUp;
    }

    /// <summary>
    /// An obstacle group, of one of three kinds: vehicles, fixed obstacles, or the rallyists,
    /// road works, vendors and tricycle that the missions count. Each has a coin row, spawn points,
    /// jump-over triggers and props that switch off once passed; the first two pick-ups too (the
    /// first also a random PowerUp). SpawnTrigger on the group itself asks for the next group and
    /// hands this one back when the player is 100 past it.
    /// </summary>
    static void ObstacleGroup(string name, GameObject parent, float z, bool active, int kind)
    {
        GameObject group = Obj(name, parent, 0f, 0f, z);
        group.AddComponent<SpawnTrigger>();
        // Every kind of group gets a coin spawn at x −1.39, 10 units in.
        Grabber("CoinSpawn", group, ItemGrabber.ITEMS.Coin, -1.39f, 10f);
        if (kind == 0)
        {
            // The bus spawn uses Backward, while the jeepney and truck use the default Forward.
            Grabber("BusSpawn", group, ItemGrabber.ITEMS.Bus, 4.66f, 40f, ItemGrabber.DIRECTION.Backward);
            Grabber("JeepneySpawn", group, ItemGrabber.ITEMS.Jeepney, -4.66f, 25f);
            Grabber("TruckSpawn", group, ItemGrabber.ITEMS.Truck, 1.39f, 30f);
            Grabber("PowerUp", group, ItemGrabber.ITEMS.PowerUp, 1.39f, 10f);
            Grabber("MagnetSpawn", group, ItemGrabber.ITEMS.MagnetPwr, -1.39f, 45f);
            Grabber("GemSpawn", group, ItemGrabber.ITEMS.GemPwr, 4.66f, 15f);
            // The jump-over trigger sits at the truck's spawn point, raised 2 units.
            JumpOver("JumpOver", group, JumpOverTrigger.Obstacle.Truck, 1.39f, 30f);
        }
        else if (kind == 1)
        {
            Grabber("ConcreteSpawn", group, ItemGrabber.ITEMS.Concrete, 1.39f, 30f);
            Grabber("ConeSpawn", group, ItemGrabber.ITEMS.TrafficCone, -4.66f, 20f);
            Grabber("SpeedSpawn", group, ItemGrabber.ITEMS.SpeedPwr, -1.39f, 45f);
            Grabber("SackSpawn", group, ItemGrabber.ITEMS.SackPwr, 4.66f, 15f);
            JumpOver("JumpOver", group, JumpOverTrigger.Obstacle.NormalObstacle, 1.39f, 30f);
        }
        else
        {
            // The rallyist is a fixed obstacle built straight into the group, not taken from the
            // pool. Its jump-over has the same x and z.
            Obstacle("Rallyist", group, -1.39f, 20f);
            JumpOver("RallyistJumpOver", group, JumpOverTrigger.Obstacle.Rallyist, -1.39f, 20f);
            Grabber("RoadConsSpawn", group, ItemGrabber.ITEMS.RoadCons, 1.39f, 30f);
            JumpOver("JumpOver", group, JumpOverTrigger.Obstacle.RoadConstruction, 1.39f, 30f);
            Grabber("VendorSpawn", group, ItemGrabber.ITEMS.Vendor, 4.66f, 10f);
            JumpOver("VendorJumpOver", group, JumpOverTrigger.Obstacle.Vendor, 4.66f, 10f);
            Grabber("VendorWithCustomerSpawn", group, ItemGrabber.ITEMS.VendorWithCustomer, -4.66f, 40f);
            // The vendor-with-customer jump-over uses the Vendor kind.
            JumpOver("VendorWithCustomerJumpOver", group, JumpOverTrigger.Obstacle.Vendor, -4.66f, 40f);
            Grabber("TricycleSpawn", group, ItemGrabber.ITEMS.Tricycle, -1.39f, 50f);
            JumpOver("TricycleJumpOver", group, JumpOverTrigger.Obstacle.Tricycle, -1.39f, 50f);
            // The parked jeepney uses StayPut, unlike the moving ones.
            Grabber("ParkedJeepneySpawn", group, ItemGrabber.ITEMS.Jeepney, 4.66f, 45f, ItemGrabber.DIRECTION.StayPut);
        }
        GameObject props = Obj("Props", group);
        // The props sit at x ±7, off the lanes. PropsEnd, 55 units in, carries
        // DisableParentOnPass.
        Obj("Signboard", props, 7f, 0f, 5f).AddComponent<DisableOnPass>();
        Obj("Lamppost", props, -7f, 0f, 25f).AddComponent<ObjectDeactivator>();
        Obj("PropsEnd", props, 7f, 0f, 55f).AddComponent<DisableParentOnPass>();
        // Activity is set only after every child exists.
        group.SetActive(active);
    }

    static void JumpOver(string name, GameObject group, JumpOverTrigger.Obstacle kind, float x, float z)
    {
        // Jump-over triggers are 2 up, above the obstacles, which stand at y 0.
        Trigger(name, group, x, 2f, z).AddComponent<JumpOverTrigger>().obstacle = kind;
    }

    static void Grabber(string name, GameObject group, ItemGrabber.ITEMS item, float x, float z, ItemGrabber.DIRECTION direction = ItemGrabber.DIRECTION.Forward)
    {
        // The spawn point stands on the ground at the given x and z, holding the item kind and
        // direction.
        ItemGrabber grabber = Add<ItemGrabber>(name, group, x, 0f, z);
        grabber.item = item;
        grabber.direction = direction;
    }
}
