// The scenes that the engine would load, built from the game's classes with their fields set as the scene
// files would set them. Art and sound are blank placeholders.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and wires their fields. Start must run first, because the
/// builders read gameData and are handed to Host only as delegates.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Loaded once in Start and shared by reference with LevelSelect, LevelObjective, each Gun and
    /// GameStateManager, so every scene sees the same object and its player prefab.
    /// </summary>
    static GameData gameData;

    /// <summary>Loads the game data asset, registers the scenes by build index and opens Splash.</summary>
    public static void Start()
    {
        Host.Reset();
        // The file is read from the program's base directory. File.ReadAllText throws if the file
        // is absent, which stops Start before any scene is registered.
        string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameData.json"));
        // System.Text.Json skips fields unless IncludeFields is set; without it, GameData's public
        // fields would keep their defaults.
        gameData = JsonSerializer.Deserialize<GameData>(json, new JsonSerializerOptions { IncludeFields = true });
        // Whatever the JSON holds for player is replaced by a Player object built here, passed
        // through Host.Prefab and given a SniperController.
        gameData.player = Host.Prefab(new GameObject("Player"));
        gameData.player.AddComponent<SniperController>();
        // Names map to builder methods. The two level scenes share Level and differ only in the
        // captured map number.
        Host.RegisterScene("Splash", Splash);
        Host.RegisterScene("Menus", Menus);
        Host.RegisterScene("StoryOne_Levels", () => Level(1));
        Host.RegisterScene("StoryTwo_Levels", () => Level(2));
        // Splash is opened only after all four builders are registered.
        Host.Start("Splash");
    }

    /// <summary>
    /// A null parent leaves the object at the scene root. An inactive object hides all its children
    /// as well, since Program.Screen checks activeInHierarchy: InfoText and OK under an inactive
    /// InfoDialog stay off the listing even though their own flags are true.
    /// </summary>
    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The component goes onto a new object that is already parented and already has its active
    /// state set.
    /// </summary>
    static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// The text defaults to empty, and Program.Screen skips empty text, so a label stays off the
    /// listing until something fills it.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "", bool active = true)
    {
        Text label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Returns the object, not the Button; callers that need the Button itself call GetComponent.
    /// </summary>
    static GameObject Btn(string name, Transform parent, bool active = true)
    {
        return Add<Button>(name, parent, active).gameObject;
    }

    /// <summary>
    /// The InfoDialoge component sits on an active object, while its visible panel starts inactive
    /// with InfoText and OK inside it.
    /// </summary>
    static InfoDialoge InfoDialog(Transform parent)
    {
        InfoDialoge info = Add<InfoDialoge>("InfoDialoge", parent);
        info.infoDialogeMenu = Obj("InfoDialog", info.transform, false);
        info.infoText = Label("InfoText", info.infoDialogeMenu.transform);
        Btn("OK", info.infoDialogeMenu.transform);
        return info;
    }

    /// <summary>
    /// Built the same way as InfoDialog: the PurchasingPanel object stays active, but StoreDialog
    /// starts hidden, and InitProduct fills the title and message before showing it. The info
    /// dialog passed in is the one used by the last branch of Failed.
    /// </summary>
    static PurchasingPanel Store(Transform parent, InfoDialoge info)
    {
        PurchasingPanel store = Add<PurchasingPanel>("PurchasingPanel", parent);
        store.dialog = Obj("StoreDialog", store.transform, false);
        store.titleText = Label("StoreTitle", store.dialog.transform);
        store.messageText = Label("StoreMessage", store.dialog.transform);
        Btn("Buy", store.dialog.transform);
        Btn("CloseStore", store.dialog.transform);
        store.infoDialoge = info;
        return store;
    }

    /// <summary>
    /// The out parameters let the caller store the radial image and the text straight into its own
    /// fields, as LevelSelect and GameStateManager both do.
    /// </summary>
    static GameObject Loading(Transform parent, out Image radial, out Text text)
    {
        GameObject loading = Obj("Loading", parent, false);
        radial = Add<Image>("LoadingRadial", loading.transform);
        text = Label("LoadingText", loading.transform);
        return loading;
    }

    /// <summary>
    /// Builds the splash scene: the managers sit at the root, then comes one agreement panel with a
    /// text and an OK button.
    /// </summary>
    static void Splash()
    {
        Add<AdsManager>("AdsManager", null);
        Add<UnityAnalyticsScript>("UnityAnalytics", null);
        Add<Splash>("Splash", null);
        Transform canvas = Obj("Canvas", null).transform;
        GameObject agreement = Obj("AgreementDialog", canvas);
        PrivacyPolicy policy = agreement.AddComponent<PrivacyPolicy>();
        policy.m_Text_privacyPolicy = Label("Agreement", agreement.transform);
        policy.AgrementText = "This game shows ads and collects anonymous play statistics. Tap OK to agree.";
        Btn("OK", agreement.transform);
        // This InfoDialoge has no panel of its own. It points at the agreement panel and its
        // Agreement label, so the policy text and any information share one text box.
        InfoDialoge info = Add<InfoDialoge>("InfoDialoge", canvas);
        info.infoDialogeMenu = agreement;
        info.infoText = policy.m_Text_privacyPolicy;
    }

    static void Menus()
    {
        Transform canvas = Obj("Canvas", null).transform;
        // A single button sound, shared by LevelSelect and every Gun.
        AudioSource buttonSound = Add<AudioSource>("ButtonSound", canvas);
        // The store wakes first, so the HaveIAP flag is set before the screens show their store buttons.
        InfoDialoge info = InfoDialog(null);
        // The store's screen fields are filled in below (topBar, levelSelect, gearSelection). Its
        // gameStateManager stays null in this scene, so Purchased and Failed take their menu
        // branches.
        PurchasingPanel store = Store(canvas, info);
        // Both small dialogs start hidden with their text already set. cashDia is shared by the
        // main menu, level selection and gear screens, and needCash by all three guns.
        GameObject cashDia = Obj("CashDialog", canvas, false);
        Label("CashOffer", cashDia.transform, "Watch a video for 50 free cash?");
        Btn("WatchVideo", cashDia.transform);
        GameObject needCash = Obj("NeedCash", canvas, false);
        Label("NeedCashText", needCash.transform, "You need more cash.");
        Btn("NeedCashOK", needCash.transform);

        TopBarScript topBar = Add<TopBarScript>("TopBar", canvas);
        topBar.nameText = Label("PlayerName", topBar.transform);
        topBar.cashText = Label("Cash", topBar.transform);
        topBar.noAdButton = Btn("NoAds", topBar.transform);
        topBar.energyBar = Btn("EnergyBar", topBar.transform);
        // The energy bar is itself a button carrying the EnergyBar component, which needs topBar
        // to redraw after a refill. Its fill image is a child.
        topBar.energyBar.AddComponent<EnergyBar>().topBar = topBar;
        topBar.energyBarImg = Add<Image>("EnergyFill", topBar.energyBar.transform);
        topBar.infoDia = info;
        topBar.purchaingDia = store;
        // Lets PurchasingPanel redraw the top bar after a no-ads or energy purchase.
        store.topBar = topBar;

        MainMenu mainMenu = Add<MainMenu>("MainMenu", canvas);
        Transform menu = mainMenu.transform;
        // Tutorial sits beside MainMenu under the canvas rather than inside it, while the buttons
        // it drives are children of the menu.
        Tutorial tutorial = Add<Tutorial>("Tutorial", canvas);
        tutorial.characterButton = Btn("Character", menu).GetComponent<Button>();
        tutorial.weaponButton = Btn("Weapon", menu).GetComponent<Button>();
        // There are five buttons. Character and Weapon are the same objects as the fields above,
        // and the other three are created inside the array, so the menu's children come in the
        // order Character, Weapon, PlayGame, FreeCoins, StoreButton.
        tutorial.allButtons = new[] { Btn("PlayGame", menu), tutorial.characterButton.gameObject, tutorial.weaponButton.gameObject,
            Btn("FreeCoins", menu), Btn("StoreButton", menu) }.Select(b => b.GetComponent<Button>()).ToArray();
        tutorial.characterButtonExtra = Obj("CharacterIcon", tutorial.characterButton.transform);
        tutorial.weaponButtonExtra = Obj("WeaponIcon", tutorial.weaponButton.transform);
        tutorial.extrasToHide = new[] { tutorial.characterButtonExtra, tutorial.weaponButtonExtra, Obj("Logo", menu) };
        tutorial.characterNotify = Label("CharacterNotify", menu, "Choose your character here", false).gameObject;
        tutorial.weaponNotify = Label("WeaponNotify", menu, "Choose your weapon here", false).gameObject;
        mainMenu.cashDia = cashDia;
        mainMenu.topBar = topBar;
        mainMenu.infoDialoge = info;
        mainMenu.tutorial = tutorial;

        // Starts hidden. ForTurorial hides the object in mainMenu and shows this one.
        CharacterSelection characters = Add<CharacterSelection>("CharacterSelection", canvas, false);
        characters.mainMenu = mainMenu.gameObject;
        tutorial.charSel = characters;
        Label("CharacterTitle", characters.transform, "Characters");
        Btn("CharacterBack", characters.transform);

        // Starts hidden, and MainMenu.Start shows it in place of the menu when Next is 3.
        // LevelReseter is given this same LevelSelect.
        LevelSelect levels = Add<LevelSelect>("LevelSelection", canvas, false);
        mainMenu.levelSelection = levels.gameObject;
        levels.gameObject.AddComponent<LevelReseter>().levelSel = levels;
        GearSelection gear = Add<GearSelection>("GearSelection", canvas, false);
        tutorial.gearSel = gear;
        levels.gameData = gameData;
        levels.gearSelection = gear;
        levels.cashDia = cashDia;
        levels.topBar = topBar;
        levels.buttonAudioSource = buttonSound;
        levels.infoDialoge = info;
        levels.purchaingDia = store;
        levels.tutorial = tutorial.gameObject;
        levels.noAdsPanel = Obj("NoAdsPanel", canvas, false);
        levels.unockAllPanel = Obj("UnlockAllPanel", canvas, false);
        levels.Loading = Loading(canvas, out levels.loadingRadial, out levels.loadingText);
        Transform levelList = levels.transform;
        Btn("Map1", levelList);
        Btn("Map2", levelList);
        // Range(1, 14) yields 1 to 14, so fourteen buttons. For i = 3 it makes S1Level3 with the
        // children S1Level3Number (empty) and S1Level3Lock (active).
        levels.levelsOfStoryOne = Enumerable.Range(1, 14).Select(i =>
        {
            GameObject button = Btn("S1Level" + i, levelList);
            Label("S1Level" + i + "Number", button.transform);
            Obj("S1Level" + i + "Lock", button.transform);
            return button;
        }).ToArray();
        // Story two's fourteen buttons carry an Image on the button itself instead of a number
        // label.
        levels.levelsOfStoryTwo = Enumerable.Range(1, 14).Select(i =>
        {
            GameObject button = Btn("S2Level" + i, levelList);
            button.AddComponent<Image>();
            Obj("S2Level" + i + "Lock", button.transform);
            return button;
        }).ToArray();
        // These are one-element arrays; the level scene's matching field holds three buttons.
        levels.noAdButton = new[] { Btn("LevelsNoAds", levelList) };
        levels.unlockAllButton = new[] { Btn("UnlockAllLevels", levelList) };
        Btn("LevelsFreeCoins", levelList);
        Btn("Gear", levelList);
        Btn("LevelsBack", levelList);
        store.levelSelect = levels;

        // A child of the level list, so it shows only while LevelSelection is active. Its
        // objectiveText field holds the TextTyper added to the label's object, not the Text.
        LevelObjective objective = Add<LevelObjective>("LevelObjective", levelList);
        objective.gameData = gameData;
        objective.missionCounterText = Label("MissionNo", objective.transform);
        objective.objectiveText = Label("MissionObjective", objective.transform).gameObject.AddComponent<TextTyper>();
        objective.expText = Label("Experience", objective.transform);
        objective.levelCashText = Label("LevelCash", objective.transform);
        objective.energyCost = Label("EnergyCost", objective.transform);

        Transform gearList = gear.transform;
        gear.levelSelection = levels.gameObject;
        gear.mainMenu = mainMenu.gameObject;
        gear.cashDia = cashDia;
        gear.topBar = topBar;
        gear.infoDialoge = info;
        gear.purchaingDia = store;
        gear.noAdButton = new[] { Btn("GearNoAds", gearList) };
        gear.unlockAllButton = new[] { Btn("UnlockAllGuns", gearList) };
        // Range(0, 3) gives indices 0, 1 and 2. gunIndex is the number PlayerPrefsManager appends
        // to its UnlockGun key, where only 0 is owned by default.
        gear.guns = Enumerable.Range(0, 3).Select(i =>
        {
            Gun gun = Add<Gun>("Gun" + i, gearList);
            gun.gunIndex = i;
            gun.gearSelection = gear;
            gun.gameData = gameData;
            gun.topBar = topBar;
            gun.priceText = Label("Gun" + i + "Price", gun.transform);
            gun.buyButton = Btn("Gun" + i + "Buy", gun.transform);
            gun.selectButton = Btn("Gun" + i + "Select", gun.transform);
            gun.arrow = Label("Gun" + i + "Arrow", gun.transform, "Select this gun for the level", false).gameObject;
            gun.needCashDialoge = needCash;
            gun.buttonAudioSource = buttonSound;
            return gun;
        }).ToArray();
        ApplyGunTexture gunModel = Add<ApplyGunTexture>("GunModel", gearList);
        gunModel.gameObject.AddComponent<MeshRenderer>();
        // Three materials, Skin0 to Skin2, the same count as the guns.
        gunModel.mats = Enumerable.Range(0, 3).Select(i => new Material { name = "Skin" + i }).ToArray();
        Btn("GearFreeCoins", gearList);
        Btn("GearBack", gearList);
        // With this line the store holds all three menu screens.
        store.gearSelection = gear;
        // The info dialog was built at the root so the store could be given it first. It joins the
        // canvas only after every other panel has been built.
        info.transform.SetParent(canvas);
    }

    /// <summary>
    /// Builds a level scene for map 1 or 2. The loader receives all fourteen level setups either
    /// way; only the environment list depends on the map.
    /// </summary>
    static void Level(int map)
    {
        Add<Camera>("Main Camera", null);
        Transform canvas = Obj("Canvas", null).transform;
        // GameStateManager sits at the root with its own AudioSource, apart from the separate
        // ButtonSound and Music sources under the canvas.
        GameStateManager state = Add<GameStateManager>("GameStateManager", null);
        state.gameObject.AddComponent<AudioSource>();
        state.gameData = gameData;
        state.buttonAudioSource = Add<AudioSource>("ButtonSound", canvas);
        state.bgMusicAudioSource = Add<AudioSource>("Music", canvas);
        state.selectedGun = Add<SelectedGun>("SelectedGun", null);
        // These clips are blank, with names only.
        state.winEffect = new AudioClip { name = "win" };
        state.loseEffect = new AudioClip { name = "lose" };
        state.alarm = new AudioClip { name = "alarm" };

        // The briefing starts hidden, and its Play and Skip buttons are hidden inside it as well.
        state.gameObjectiveScreen = Obj("ObjectiveScreen", canvas, false);
        Transform briefing = state.gameObjectiveScreen.transform;
        state.objectiveTextTyperwithOutCutScene = Label("Objective", briefing).gameObject.AddComponent<TextTyper>();
        state.hintText = Label("Hint", briefing);
        state.playButton = Btn("Play", briefing, false);
        state.skipButton = Btn("Skip", briefing, false);

        state.pauseButton = Btn("Pause", canvas);
        state.timeBar = Obj("TimeBar", canvas);
        state.timeText = Label("Time", state.timeBar.transform);
        state.gameplayScreen = Obj("Gameplay", canvas);
        Transform play = state.gameplayScreen.transform;
        state.infoGameText = Label("InfoGame", Obj("InfoBar", play).transform);
        state.levelInfoText = Label("LevelInfo", play).gameObject;
        // These two labels start hidden and empty.
        state.infoText = Label("Info", play, "", false);
        state.killingInfoText = Label("Killing", play, "", false);
        state.sniperScope = Obj("Scope", play);

        state.gamePauseScreen = Obj("PauseScreen", canvas, false);
        Transform pause = state.gamePauseScreen.transform;
        state.sensitivity = Add<SenstivitySettings>("Sensitivity", pause);
        state.sensitivity.slider = Add<Slider>("SensitivitySlider", state.sensitivity.transform);
        state.ambientSound = Add<Toggle>("SoundToggle", pause);
        // Both sound labels and both music labels are created active.
        state.soundOn = Label("SoundOn", state.ambientSound.transform, "Sound on").gameObject;
        state.soundOff = Label("SoundOff", state.ambientSound.transform, "Sound off").gameObject;
        state.ambientMusic = Add<Toggle>("MusicToggle", pause);
        state.musicOn = Label("MusicOn", state.ambientMusic.transform, "Music on").gameObject;
        state.musicOff = Label("MusicOff", state.ambientMusic.transform, "Music off").gameObject;
        Btn("Resume", pause);
        Btn("PauseRetry", pause);
        Btn("PauseMainMenu", pause);

        state.levelCompletedScreen = Obj("LevelCompleted", canvas, false);
        Transform won = state.levelCompletedScreen.transform;
        state.currentEarnedCash = Label("CashEarned", won);
        state.nextButton = Btn("Next", won);
        state.doubleRewardBtn = Btn("DoubleReward", won);
        Btn("CompletedRetry", won);
        Btn("CompletedLevels", won);
        Btn("CompletedMainMenu", won);
        state.gameRateScreen = Obj("RateScreen", canvas, false);
        Label("RateText", state.gameRateScreen.transform, "Enjoying the game? Rate us!");
        state.doubleReward = Obj("DoubleRewardPanel", canvas, false);

        state.levelFailScreen = Obj("LevelFailed", canvas, false);
        Transform failed = state.levelFailScreen.transform;
        state.timesUpText = Label("TimesUp", failed);
        state.levelFailWait = Obj("FailWait", failed);
        // Inside the fail screen, FailWait is visible with its ring and skip button, while
        // FailFinal, with retry, levels and main menu, starts hidden.
        state.levelFailWait.AddComponent<LeveFailWaitRadial>().radial = Add<Image>("WaitRing", state.levelFailWait.transform);
        state.skipLevel = Btn("SkipLevel", state.levelFailWait.transform);
        state.levelFailFinal = Obj("FailFinal", failed, false);
        Btn("FailRetry", state.levelFailFinal.transform);
        Btn("FailLevels", state.levelFailFinal.transform);
        Btn("FailMainMenu", state.levelFailFinal.transform);

        // Three no-ads buttons, one each on the briefing, pause and fail screens.
        state.noAdButton = new[] { Btn("ObjectiveNoAds", briefing), Btn("PauseNoAds", pause), Btn("FailNoAds", failed) };
        state.noAdsPanel = Obj("NoAdsPanel", canvas, false);
        // This scene gets its own info dialog under the canvas and its own store. Setting
        // gameStateManager sends the store's no-ads result and every failure to GameStateManager.
        state.infoDialoge = InfoDialog(canvas);
        state.purchaingDia = Store(canvas, state.infoDialoge);
        state.purchaingDia.gameStateManager = state;
        state.loading = Loading(canvas, out state.loadingRadial, out state.loadingText);

        LevelLoader loader = Add<LevelLoader>("LevelLoader", null);
        loader.mapNumber = map;
        // Map 1 gets fourteen environment prefabs, Environment1 to Environment14; map 2 gets a
        // single prefab named just Environment.
        loader.environment = Enumerable.Range(1, map == 1 ? 14 : 1)
            .Select(i => Host.Prefab(new GameObject("Environment" + (map == 1 ? i.ToString() : "")))).ToArray();
        loader.levels = Enumerable.Range(1, 14).Select(i => LevelSetup(i, loader.transform)).ToArray();
    }

    /// <summary>
    /// Every fifth level from the fourth has a cut scene (the ninth must be watched); every third level
    /// from the second has wind, and every third from the third a distance.
    /// </summary>
    static GameObject LevelSetup(int i, Transform parent)
    {
        // Each level gets one enemies object, hidden until LevelProgress.StartLevel activates it.
        LevelManager level = Add<LevelManager>("Level" + i, parent);
        level.levelManager = level.gameObject.AddComponent<LevelProgress>();
        level.levelManager.levelObjects = new[] { Obj("Enemies" + i, level.transform, false) };
        level.storyPath = Obj("StoryPath", level.transform);
        level.storyCamera = Obj("StoryCamera", level.transform);
        level.playerInsPos = Obj("PlayerPosition", level.transform);
        // Start points step back 20 units per level, so level 14 is at z = -280.
        level.playerInsPos.transform.position = new Vector3(0, 10, -20 * i);
        // Cut scenes fall on levels 4, 9 and 14.
        level.haveCutScene = i % 5 == 4;
        level.mustWatch = i == 9;
        // Integer division gives levels 1 to 4 a time of 0:30, levels 5 to 9 a time of 1:30, and
        // levels 10 to 14 a time of 2:30.
        level.minutes = i / 5;
        level.seconds = 30;
        // Levels 2, 5, 8, 11 and 14 get a wind of 5 plus the level number, so level 5 has 10; all
        // other levels get 0.
        level.windSpeed = i % 3 == 2 ? 5 + i : 0;
        // Levels 3, 6, 9 and 12 get a distance of 100 per level number, so level 12 has 1200.
        level.distance = i % 3 == 0 ? 100 * i : 0;
        // Every level gets the same aiming limits.
        level.horizontalLimmit = new Vector2(-40, 40);
        level.verticalLimmit = new Vector2(-10, 15);
        return level.gameObject;
    }
}
