// The build's 20 scenes and the prefabs they use, as the editor would hold them: each scene holds
// the game's components wired the way the code looks them up. Art and sound are named placeholders.
// 0 start-up, 1 transition, 2 main menu, 3 level menu, 4 tutorial, 5 end menu, 6 and 7 empty,
// 8-17 sectors 01-10, 18-19 bonus sectors.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    static GameObject loaderPrefab, musicPrefab, adsPrefab, starParticlePrefab, recordPrefab, sparkPrefab;
    // The death effects by death number, 1 to 18: the blood effect serves for each.
    static readonly GameObject[] deathPrefabs = new GameObject[18];
    /// <summary>
    /// Assets are keyed by name alone across every type. One name must serve one type, since asking
    /// for a second type under a taken name fails the cast in Asset.
    /// </summary>
    static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

    public static void Register()
    {
        MakePrefabs();
        EngineHost.RegisterScene(0, StartUp);
        EngineHost.RegisterScene(1, Transition);
        EngineHost.RegisterScene(2, MainMenu);
        EngineHost.RegisterScene(3, LevelMenu);
        EngineHost.RegisterScene(4, Tutorial);
        EngineHost.RegisterScene(5, EndMenu);
        // Build indices 6 and 7 load as empty scenes.
        EngineHost.RegisterScene(6, () => { });
        EngineHost.RegisterScene(7, () => { });
        // Build indices from PlayerInfo.firstLevelBuildIndex through 19 are levels. The loop
        // variable is copied into index so each scene's lambda keeps its own build index rather
        // than the loop's final value.
        for (int i = PlayerInfo.firstLevelBuildIndex; i < 20; i++)
        {
            int index = i;
            EngineHost.RegisterScene(index, () => Level(index));
        }
    }

    // ---- placeholders and shapes that repeat ----

    static T Asset<T>(string name, System.Func<T> make) where T : Object
    {
        // make runs only the first time a name is asked for. Later calls return that same object,
        // so all scenes share their art and sound.
        if (!assets.TryGetValue(name, out Object asset)) assets[name] = asset = make();
        return (T)asset;
    }

    static Sprite Sprite(string name) { return Asset(name, () => new Sprite(name)); }
    static Font Font(string name) { return Asset(name, () => new Font(name)); }
    static AudioClip Clip(string name, float length = 0.5f) { return Asset(name, () => new AudioClip(name, length)); }
    /// <summary>
    /// Names are the base plus a zero-based suffix: Clips("step", 2) gives step_0 and step_1, each
    /// of the default length 0.5.
    /// </summary>
    static AudioClip[] Clips(string name, int count) { return Enumerable.Range(0, count).Select(i => Clip(name + "_" + i)).ToArray(); }

    static GameObject Obj(string name, GameObject parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            // Zeroing after parenting puts the child at its parent's origin. Without a parent, the
            // object stays where it was made.
            go.transform.localPosition = Vector3.zero;
        }
        if (tag != null) go.tag = tag;
        return go;
    }

    static GameObject UI(string name, GameObject parent, float x = 0, float y = 0)
    {
        GameObject go = Obj(name, parent);
        // x and y become the local position, with z 0.
        go.AddComponent<RectTransform>().localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Image Image(string name, GameObject parent, string sprite = null, float x = 0, float y = 0)
    {
        var image = UI(name, parent, x, y).AddComponent<Image>();
        image.sprite = sprite != null ? Sprite(sprite) : null;
        return image;
    }

    static Text Text(string name, GameObject parent, string text = "")
    {
        var t = UI(name, parent).AddComponent<Text>();
        t.text = text;
        t.font = Font("regular");
        return t;
    }

    static Button Button(string name, GameObject parent, string sprite = "button")
    {
        Image image = Image(name, parent, sprite);
        return image.gameObject.AddComponent<Button>();
    }

    static AudioSource Audio(GameObject go, AudioClip clip = null, bool loop = false)
    {
        var source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.loop = loop;
        return source;
    }

    // A sound script with the player it plays through and that player's sources.
    static T Player<T, TPlayer>(string name, GameObject parent, int sources) where T : Component where TPlayer : Component
    {
        GameObject go = Obj(name, parent);
        for (int i = 0; i < sources; i++) Audio(go);
        go.AddComponent<TPlayer>();
        return go.AddComponent<T>();
    }

    static GameObject Screen(string name, GameObject parent, bool active = true)
    {
        GameObject screen = UI(name, parent);
        // An inactive screen hides its children too, and the program's lookup by name cannot reach
        // them until the screen is shown.
        screen.SetActive(active);
        return screen;
    }

    // ---- prefabs, kept outside the scenes ----

    static void MakePrefabs()
    {
        loaderPrefab = EngineHost.CreatePrefab("Loader");
        loaderPrefab.tag = "Loader";
        loaderPrefab.AddComponent<Loader>();
        loaderPrefab.AddComponent<GameServiceManager>();
        loaderPrefab.AddComponent<TargetFPS>().FPS = 60;
        // Three sources and six clips, menu_sound_0 to menu_sound_5.
        Player<PlayClickButtonSound, SoundPlayerMultiple>("MenuSounds", loaderPrefab, 3).allclips = Clips("menu_sound", 6);

        musicPrefab = EngineHost.CreatePrefab("Music");
        musicPrefab.tag = "Music";
        var music = musicPrefab.AddComponent<MusicManager>();
        // The music source loops.
        Audio(musicPrefab, null, true);
        music.music = Clip("level_music", 90f);

        adsPrefab = EngineHost.CreatePrefab("Ads");
        adsPrefab.tag = "AdMob";
        // The shop and its bought panel start hidden.
        GameObject shop = Screen("Shop", adsPrefab, false);
        Button disableAds = Button("DisableAdsButton", shop);
        Button unlockLevels = Button("UnlockLevelsButton", shop);
        Button unlockAll = Button("UnlockAllButton", shop);
        Button("CloseShopButton", shop);
        GameObject bought = Screen("BoughtPanel", shop, false);
        Text("BoughtText", bought, "Thank you for your purchase!");
        GameObject banner = Obj("Banner", adsPrefab);
        GameObject adCanvas = UI("AdCanvas", banner);
        GameObject advert = Screen("AdvertCanvas", adCanvas);
        Button("HideAdButton", advert, "close");
        GameObject tabletAdvert = Screen("TabletAdvertCanvas", adCanvas);
        Button("HideTabletAdButton", tabletAdvert, "close");
        var bannerGame = banner.AddComponent<AdMobBannerGame>();
        bannerGame.advertCanvas = advert;
        bannerGame.tabetAdvertCanvas = tabletAdvert;
        GameObject adColony = Obj("AdColony", adsPrefab);
        adColony.AddComponent<AdColonyManager>().blackImage = Image("BlackImage", adColony, "black").gameObject;
        Obj("AdColonyTimer", adColony).AddComponent<AdColonyTimer>();
        adsPrefab.AddComponent<CheckInternetConnection>();
        var inApp = adsPrefab.AddComponent<InAppManager>();
        inApp.disableAds_button = disableAds;
        inApp.unlockLevles_button = unlockLevels;
        inApp.unlockLevlesDisableAds_button = unlockAll;
        // CheckInApPurchase gets the same three buttons as InAppManager.
        var check = adsPrefab.AddComponent<CheckInApPurchase>();
        check.disableAds_button = disableAds;
        check.unlockLevles_button = unlockLevels;
        check.unlockLevlesDisableAds_button = unlockAll;
        var inAppScreen = adsPrefab.AddComponent<ShowInAppScreen>();
        inAppScreen.inAppScreen = shop;
        inAppScreen.itemBoughtPanel = bought;
        var product = adsPrefab.AddComponent<SetProduct>();
        product.adCollony = adColony;
        product.adMob = banner;
        product.adCanvas = adCanvas;

        // One prefab per death number, each with a blood object holding three particle drops.
        for (int number = 1; number <= deathPrefabs.Length; number++)
        {
            GameObject death = deathPrefabs[number - 1] = EngineHost.CreatePrefab("BloodDeath" + number);
            death.AddComponent<DeathNumber>().deathNumber = number;
            GameObject blood = Obj("BloodParticles", death);
            blood.AddComponent<PlayBloodObjectsParticles>();
            for (int i = 1; i <= 3; i++)
            {
                GameObject drop = Obj("Blood" + i, blood);
                drop.AddComponent<ParticleSystem>();
                drop.AddComponent<AnimationObjectsScript>();
            }
        }

        starParticlePrefab = EngineHost.CreatePrefab("StarParticles");
        starParticlePrefab.AddComponent<ParticleSystem>();
        recordPrefab = EngineHost.CreatePrefab("RecordMarker");
        recordPrefab.AddComponent<MeshRenderer>();
        sparkPrefab = EngineHost.CreatePrefab("Spark");
        sparkPrefab.AddComponent<Light>();
        sparkPrefab.AddComponent<lightScriptLong>();
    }

    // The managers every scene makes once for the whole game.
    static void Managers(bool music)
    {
        var managers = Obj("Managers").AddComponent<OptimizeManager>();
        managers.prefabObjcet = loaderPrefab.transform;
        // tagName matches the tag given to the prefab in MakePrefabs, and the two must stay equal.
        // The same holds for "Music" below.
        managers.tagName = "Loader";
        // Only scenes that pass true get a music manager. The start-up, tutorial and end menu
        // scenes do without.
        if (music)
        {
            var musicManager = Obj("MusicManager").AddComponent<OptimizeManagerMusic>();
            musicManager.prefabObjcet = musicPrefab.transform;
            musicManager.tagName = "Music";
        }
        Obj("GameManager").AddComponent<GameManager>().adMobBanner = adsPrefab;
    }

    // A screen's animation helpers sit beside the animated parts, where they look them up. The
    // screen stretches over the whole of its parent.
    static GameObject AnimatedCanvas(string name, GameObject parent)
    {
        GameObject canvas = UI(name, parent);
        // The cast holds because UI always adds a RectTransform. Anchors from (0, 0) to (1, 1)
        // stretch the screen over its parent.
        var rect = (RectTransform)canvas.transform;
        rect.anchorMin = new Vector2(0, 0);
        rect.anchorMax = new Vector2(1, 1);
        // UITransform and UIColor are children of the canvas; the end menu's colourizer looks
        // UIColor up among them.
        UI("UITransform", canvas).AddComponent<UITransform>();
        UI("UIColor", canvas).AddComponent<UIColor>();
        return canvas;
    }

    static void Animations(GameObject canvas, string prefix)
    {
        // The logo sits at (0, 200) with scale 0.2, and the title at (0, 500) with a 0.3 delay.
        // The glow fades in after 0.5 over 1, the medal at (300, 0) turns 180 after 0.2, and the
        // badge shows after 1.
        Image logo = Image(prefix + "Logo", canvas, "logo", 0, 200);
        var scale = logo.gameObject.AddComponent<UIScale>();
        scale.scale = 0.2f;
        Image title = Image(prefix + "Title", canvas, "title", 0, 500);
        title.gameObject.AddComponent<UIMoveFromSide>().delay = 0.3f;
        Image glow = Image(prefix + "Glow", canvas, "glow");
        var fade = glow.gameObject.AddComponent<UIFadeImageAlpha>();
        fade.fadeIn = true;
        fade.delay = 0.5f;
        fade.animationTime = 1f;
        var spin = Image(prefix + "Medal", canvas, "medal", 300, 0).gameObject.AddComponent<UIRotate>();
        spin.angels = 180;
        spin.delay = 0.2f;
        Image(prefix + "Badge", canvas, "badge").gameObject.AddComponent<UISetActiveImage>().delay = 1f;
    }

    // ---- scenes ----

    static void StartUp()
    {
        Managers(false);
        Obj("InitScene").AddComponent<InitSceneManager>();
        // A null parent makes the canvas a root object.
        GameObject canvas = AnimatedCanvas("StartCanvas", null);
        canvas.AddComponent<PlayInitSceneAnimation>();
        Animations(canvas, "Start");
    }

    static void Transition()
    {
        Obj("LoaderCube").AddComponent<LoaderRotateCube>();
        Image("LoadingImage", null, "loading").gameObject.AddComponent<LoadingImageRotate>();
        GameObject top = Obj("TopText");
        var onTop = top.AddComponent<ShowTextOnTopRandom>();
        onTop.tomOnTop = Image("TomOnTop", top, "tom_on_top").gameObject;
        onTop.norlenorOnTop = Image("NorlenorOnTop", top, "norlenor_on_top").gameObject;
    }

    static void MainMenu()
    {
        Managers(true);
        GameObject achievements = Obj("Achievements");
        achievements.AddComponent<AchievementsManager>();
        achievements.AddComponent<CheckAboutScreenAchievement>();

        GameObject menu = UI("Menu", null);
        var background = Image("Background", menu, "menu_background");
        var flicker = background.gameObject.AddComponent<FlickeringBackgroundUi>();
        flicker.flickeringImange = background;
        // time spans 0.5 to 1.5, and the values run between 0.2 and 0.6.
        flicker.time = new Vector2(0.5f, 1.5f);
        flicker.fromValue = 0.2f;
        flicker.toValue = 0.6f;

        GameObject main = Screen("MainScreen", menu);
        Button("PlayButton", main).gameObject.AddComponent<PulseButton>();
        Button("SettingsButton", main);
        Button("ShopButton", main);
        Button toggle = Button("PlayServicesToggle", main, "play_services");
        GameObject services = UI("PlayServices", main);
        Button("AchievementsButton", services, "achievements");
        Button("LeaderboardsButton", services, "leaderboards");

        GameObject settings = Screen("SettingsScreen", menu);
        Button("StatsButton", settings);
        Button("AboutButton", settings);
        Button("ResetScreenButton", settings);
        Button("HelpButton", settings);

        GameObject statsScreen = Screen("StatisticsScreen", menu);
        var stats = statsScreen.AddComponent<GameStatistics>();
        stats._jumps = Text("Jumps", statsScreen);
        stats._deaths = Text("Deaths", statsScreen);
        stats._time = Text("Time", statsScreen);
        stats._distance = Text("Distance", statsScreen);
        stats.fontBold = Font("bold");
        stats.compareString = "-";
        stats.levels = UI("LevelList", statsScreen);
        // Twelve lines, Sector01 to Sector12: one for each of the ten sectors and the two bonus
        // sectors.
        for (int i = 1; i <= 12; i++) Text("Sector" + i.ToString("00"), stats.levels, "-");

        // Only the about screen starts hidden; the other menu screens start active.
        GameObject about = Screen("AboutScreen", menu, false);
        Button("UrlButton", about, "url").gameObject.AddComponent<FireOnAboutScreenEvent>();
        Button("CreditsButton", about);

        GameObject reset = Screen("ResetScreen", menu);
        var resetButton = Button("ResetButton", reset).gameObject.AddComponent<StopResetingGame>();
        resetButton.restTextObject = Text("ResetText", reset, "Hold to reset all progress").gameObject;
        resetButton.restTextObject2 = Text("ResetDoneText", reset, "Progress reset").gameObject;

        GameObject credits = Screen("CreditsScreen", menu);
        Text("CreditsText", credits, "Credits");
        GameObject help = Screen("HelpScreen", menu);
        Text("HelpText", help, "Tap to jump");

        GameObject exit = Screen("ExitScreen", menu);
        Button("QuitButton", exit).gameObject.AddComponent<QuitApplication>();
        Button("StayButton", exit);

        var panels = menu.AddComponent<ShowPanelsUI>();
        // ShowPanelsUI gets all eight screens, in this order.
        panels.allMenus = new[] { main, settings, statsScreen, about, reset, credits, help, exit };
        menu.AddComponent<UIPlayButtonSound>();
        var serviceButtons = menu.AddComponent<GameServicesBUttons>();
        serviceButtons.playServices = services;
        serviceButtons.playServiceButtonImage = toggle.GetComponent<Image>();
    }

    static void LevelMenu()
    {
        Managers(true);
        GameObject menu = UI("LevelMenu", null);
        GameObject levels = Screen("LevelsScreen", menu);
        var background = levels.AddComponent<ChangeBGColor>();
        levels.AddComponent<UIPlayButtonSound>();
        background.backgroundImage = Image("Background", levels, "level_background");
        GameObject scroll = UI("ScrollView", levels);
        GameObject content = UI("Content", scroll);
        // One tile per level build index, from PlayerInfo.firstLevelBuildIndex to 19.
        for (int index = PlayerInfo.firstLevelBuildIndex; index < 20; index++) Tile(content, index);
        background.contentLevels = content;
        scroll.AddComponent<ScrollSnapRect>().content = content.transform;
        levels.AddComponent<SaveScrollPosition>().scrollObject = content;
        GameObject difficulty = DifficultyPanel(menu);
        // The second menu is the difficulty screen only because DifficultyPanel creates it as the
        // control's first child. Changing that order changes which object this picks.
        menu.AddComponent<ShowPanelsUI>().allMenus = new[] { levels, difficulty.transform.GetChild(0).gameObject };
    }

    static void Tile(GameObject content, int index)
    {
        // Two digits, so build index 8 gives Tile08 and Level08.
        string number = index.ToString("00");
        // Tiles stand 1080 apart along x, starting at 0 for the first level, so the third level's
        // tile sits at 2160.
        GameObject tile = UI("Tile" + number, content, (index - PlayerInfo.firstLevelBuildIndex) * 1080, 0);
        var choose = tile.AddComponent<ChooseLevel>();
        choose.levelBuildIndex = index;
        choose.levelIcon = Button("Level" + number, tile, "level_icon").gameObject;
        choose.star1 = Image("Star1_" + number, tile, "star_off").gameObject;
        choose.star2 = Image("Star2_" + number, tile, "star_off").gameObject;
        choose.star3 = Image("Star3_" + number, tile, "star_off").gameObject;
        choose.starsBG = Image("StarsBG_" + number, tile, "stars_bg").gameObject;
        choose.difficulty = Image("Difficulty_" + number, tile).gameObject;
        choose.lockedIcon = Image("Lock_" + number, tile, "lock").gameObject;
        choose.starOn = Sprite("star_on");
        choose.defaultImage = Sprite("difficulty_none");
        choose.normal = Sprite("difficulty_normal");
        choose.hard = Sprite("difficulty_hard");
        choose.insane = Sprite("difficulty_insane");
    }

    // The difficulty choice of the level menu and of a level's next-level button.
    static GameObject DifficultyPanel(GameObject parent)
    {
        GameObject control = UI("DifficultyControl", parent);
        GameObject screen = Screen("DifficultyScreen", control);
        GameObject locked = Screen("LockedLevelPanel", control);
        Button("BuyAllButton", locked);
        Button("CloseLockedButton", locked);

        var title = control.AddComponent<LevelTitle>();
        title.title = Text("LevelTitle", screen);
        var buttons = control.AddComponent<DifficultButtons>();
        buttons.normalButton = Button("NormalButton", screen).GetComponent<Image>();
        buttons.hardButton = Button("HardButton", screen).GetComponent<Image>();
        buttons.insaneButton = Button("InsaneButton", screen).GetComponent<Image>();
        buttons.normalText = Text("NormalText", buttons.normalButton.gameObject, "Normal");
        buttons.hardText = Text("HardText", buttons.hardButton.gameObject, "Hard");
        buttons.insaneText = Text("InsaneText", buttons.insaneButton.gameObject, "Insane");
        buttons.fontNormal = Font("regular");
        buttons.fontBold = Font("bold");
        // Grey at full alpha marks an unselected difficulty, white the selected one.
        buttons.notSelectedColor = new Color(0.5f, 0.5f, 0.5f, 1);
        buttons.selectedColor = Color.white;
        Button("PlayLevelButton", screen);
        Button("CloseDifficultyButton", screen);

        var info = control.AddComponent<StartLevelUI>();
        info.starOn = Sprite("star_on");
        info.starOff = Sprite("star_off");
        info.normalDifSprite = Sprite("difficulty_normal");
        info.hardDifSprite = Sprite("difficulty_hard");
        info.insaneDifSprite = Sprite("difficulty_insane");
        info.noneDifSprite = Sprite("difficulty_none");
        // DifficultyInfo returns stars 1 to 3, the star background and the difficulty icon at
        // indices 0 to 4. For hard and insane it adds a lock at index 5; normal has no index 5.
        Image[] normal = DifficultyInfo(screen, "Normal");
        info.normalStar1 = normal[0];
        info.normalStar2 = normal[1];
        info.normalStar3 = normal[2];
        info.normalStarBG = normal[3];
        info.normalDifficult = normal[4];
        Image[] hard = DifficultyInfo(screen, "Hard");
        info.hardStar1 = hard[0];
        info.hardStar2 = hard[1];
        info.hardStar3 = hard[2];
        info.hardStarBG = hard[3];
        info.hardDifficult = hard[4];
        info.hardlocked = hard[5];
        Image[] insane = DifficultyInfo(screen, "Insane");
        info.insaneStar1 = insane[0];
        info.insaneStar2 = insane[1];
        info.insaneStar3 = insane[2];
        info.insaneStarBG = insane[3];
        info.insaneDifficult = insane[4];
        info.insanelocked = insane[5];

        var showHide = control.AddComponent<ShowHideDifficultyMenu>();
        showHide._difficultyMenu = screen;
        showHide._lockedLevelsMenu = locked;
        control.AddComponent<UIPlayButtonSound>();
        return control;
    }

    // One difficulty's stars, star background, difficulty icon and (but for normal) lock in the
    // chosen level's panel.
    static Image[] DifficultyInfo(GameObject screen, string difficulty)
    {
        GameObject panel = UI(difficulty + "Info", screen);
        var images = new List<Image>
        {
            Image(difficulty + "Star1", panel, "star_off"), Image(difficulty + "Star2", panel, "star_off"),
            Image(difficulty + "Star3", panel, "star_off"), Image(difficulty + "StarBG", panel, "stars_bg"),
            Image(difficulty + "Difficulty", panel),
        };
        // Only hard and insane get a lock, so normal's array is one shorter.
        if (difficulty != "Normal") images.Add(Image(difficulty + "Lock", panel, "lock"));
        return images.ToArray();
    }

    static void Tutorial()
    {
        Managers(false);
        Obj("Tutorial").AddComponent<InitAnimation>().wayPoints = new Transform[0];
    }

    static void EndMenu()
    {
        Managers(false);
        Obj("EndMenuEvents").AddComponent<FireOnEndMenu>();
        GameObject menu = UI("EndMenu", null);

        GameObject results = AnimatedCanvas("ResultsScreen", menu);
        results.AddComponent<PlayEndMenuAnimationUI>();
        var background = Image("Background", results, "end_background");
        var colorize = background.gameObject.AddComponent<UIColorizeBackground>();
        colorize.image = background;
        // This must come after AnimatedCanvas, which made the UIColor child found here.
        colorize.uIColor = results.GetComponentInChildren<UIColor>();
        Animations(results, "End");
        var difficulty = Image("DifficultyImage", results, "difficulty_normal").gameObject.AddComponent<UIChangeImage>();
        difficulty._normal = Sprite("difficulty_normal");
        difficulty._hard = Sprite("difficulty_hard");
        difficulty._insane = Sprite("difficulty_insane");
        for (int i = 1; i <= 3; i++)
        {
            // The stars sit at x -200, 0 and 200 and y 300, with delays 0.2, 0.4 and 0.6.
            Image star = Image("Star" + i, results, "star_off", i * 200 - 400, 300);
            star.gameObject.AddComponent<UIMoveFromSide>().delay = 0.2f * i;
            var change = star.gameObject.AddComponent<UIChangeStarImage>();
            change.starNumber = i;
            change.starOn = Sprite("star_on");
            change.starNumaberON = 2;
        }
        var texts = Obj("Results", results).AddComponent<UIChangeText>();
        texts.sceneName = Text("SectorName", texts.gameObject);
        texts.attempts = Text("Attempts", texts.gameObject);
        texts.timeSpent = Text("TimeSpent", texts.gameObject);
        texts.unlockedSector = Text("UnlockedSector", UI("LevelUnlocked", results));
        // The parent is the LevelUnlocked object made in the same call, so the component goes on
        // that object, not on the text.
        texts.unlockedSector.transform.parent.gameObject.AddComponent<UIShowImageOnLockedLevel>();
        texts.difficultyModesUnlocked = Text("ModesUnlocked", UI("HardModeUnlocked", results));
        texts.difficultyModesUnlocked.transform.parent.gameObject.AddComponent<UIUnlockHardMode>();
        Text("BonusUnlocked", results, "Bonus sector unlocked!").gameObject.AddComponent<UIOnBonusLevelUnlocked>();
        GameObject buttons = UI("Buttons", results);
        buttons.AddComponent<LastLevelUIChange>().nextLevelButton = Button("NextLevelButton", buttons).gameObject;
        Button("ReplayButton", buttons);
        Button("LevelMenuButton", buttons);
        Button("MainMenuButton", buttons);
        Button("ServicesButton", buttons);
        Button("BuyButton", buttons);

        // The services screen starts hidden; the results and locked screens start active.
        GameObject services = Screen("ServicesScreen", menu, false);
        Button("ConnectButton", services);
        Button("DisconnectButton", services);
        Button("EndAchievementsButton", services, "achievements");
        Button("EndLeaderboardsButton", services, "leaderboards");
        Button("ServicesBackButton", services);
        GameObject locked = Screen("LockedLevelScreen", menu);
        Text("LockedText", locked, "This bonus sector is still locked");
        Button("LockedBackButton", locked);

        menu.AddComponent<EndMenuShowScreens>().allMenus = new[] { results, services, locked };
    }

    static void Level(int index)
    {
        Managers(true);
        // Move and the listing find the player by this tag.
        GameObject player = Obj("Player", null, "Player");
        player.AddComponent<PlayerInfo>();
        player.AddComponent<InputManager>();
        player.AddComponent<TravelAchievement>();
        GameObject end = Obj("LevelEnd", null, "LevelEndPoint");
        // The end point sits at x 200, beyond the rotator (25), waterfall (45), platform (70) and
        // gun (90). The move command takes an x along this line.
        end.transform.position = new Vector3(200, 0, 0);
        Audio(end, Clip("level_end_charge", 2f), true);
        end.AddComponent<SoundPlayerSimple>();
        var charger = end.AddComponent<PlayLevelEndCharger>();
        charger.chargerTime = 2f;
        charger.pitchMaxVaule = 2f;
        GameObject explosion = Obj("LevelEndExplosion", end);
        Audio(explosion, Clip("explosion", 1.5f));
        explosion.AddComponent<SoundPlayerSimple>();
        explosion.AddComponent<PlayLevelEndExplosion>();

        GameObject level = Obj("Level");
        level.AddComponent<ProgressManager>();
        level.AddComponent<WinManager>();
        level.AddComponent<LevelIsLoadedScript>();
        level.AddComponent<VisibleObjectsManager>();
        level.AddComponent<EndMenuUI>();
        level.AddComponent<ParticleManager>().starParticleObject = starParticlePrefab;
        // There is one PlayDeathAnimation per death prefab: eighteen on the level object, each
        // with a reload time of 1.5.
        foreach (GameObject deathPrefab in deathPrefabs)
        {
            var death = level.AddComponent<PlayDeathAnimation>();
            death.deathObject = deathPrefab;
            death.timeToRealod = 1.5f;
        }
        level.AddComponent<NewRecordDistance>().recordObject = recordPrefab.transform;
        Obj("AttemptCounter", null, "AttemptCounter").AddComponent<AttemptCounter>();
        GameObject cam = Obj("Camera");
        // The camera sits at y 2, 10 units in front of the z 0 plane where every placed level
        // object stands.
        cam.transform.position = new Vector3(0, 2, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<CamWinAnim>();
        Obj("Test", null, "Test").AddComponent<GetLoadingTIme>();

        Hud();
        LevelSounds();

        GameObject rotator = Obj("Rotator");
        rotator.transform.position = new Vector3(25, 2, 0);
        rotator.AddComponent<RotateObject>().axis = RotateObject.Axis.zAxis;
        GameObject waterfall = Obj("Waterfall");
        waterfall.transform.position = new Vector3(45, 0, 0);
        Audio(waterfall, Clip("waterfall", 3f));
        waterfall.AddComponent<PlayEnvironmentSound>();
        GameObject platform = Obj("Platform");
        platform.transform.position = new Vector3(70, 0, 0);
        platform.AddComponent<PlatformMove>();
        platform.AddComponent<MovingEnemy>();
        GameObject hum = Obj("PlatformSound", platform);
        Audio(hum, Clip("platform_hum", 2f));
        hum.AddComponent<SoundPlayerSimple>();
        hum.AddComponent<PlayPlatfromSound>();
        GameObject gun = Obj("Gun");
        gun.transform.position = new Vector3(90, 1, 0);
        gun.AddComponent<GunEnemy>();
        GameObject enemies = Obj("Enemies");
        var byDifficulty = enemies.AddComponent<LevelDifficultUI>();
        byDifficulty.enemyHard = Obj("HardEnemy", enemies);
        byDifficulty.enemyHard.AddComponent<MeshRenderer>();
        byDifficulty.enemyInsane = Obj("InsaneEnemy", enemies);
        byDifficulty.enemyInsane.AddComponent<MeshRenderer>();
        GameObject lamp = Obj("Lamp");
        lamp.AddComponent<Light>();
        lamp.AddComponent<lightScript>();
        Obj("Sparks").AddComponent<loopScript>().chosenEffect = sparkPrefab;
    }

    static void Hud()
    {
        GameObject hud = UI("HUD", null);
        Image fade = Image("Fade", hud, "full_screen");
        var fadeOut = fade.gameObject.AddComponent<FadeOutImage>();
        fadeOut.image = fade;
        fadeOut.time = 0.5f;
        var stars = UI("Stars", hud).AddComponent<ShowStars>();
        stars.star1 = Image("HudStar1", stars.gameObject, "star_on");
        stars.star2 = Image("HudStar2", stars.gameObject, "star_on");
        stars.star3 = Image("HudStar3", stars.gameObject, "star_on");
        Text("Attempt", hud).gameObject.AddComponent<ShowAttempt>();
        var sector = UI("SectorInfo", hud).AddComponent<ChangeSectorName>();
        sector.sceneName = Text("SectorName", sector.gameObject);
        sector.sceneMode = Text("SectorMode", sector.gameObject);
        var record = UI("Progress", hud).AddComponent<Record_UI>();
        record.progress = UI("RecordBar", record.gameObject).AddComponent<Scrollbar>();
        record.currentPos = UI("PositionBar", record.gameObject).AddComponent<Scrollbar>();
        GameObject newRecord = Obj("NewRecordText", hud);
        var recordText = newRecord.AddComponent<NewRecord_UI>();
        // The TextMesh draws through this MeshRenderer, so the listing shows both its text and
        // whether it is shown.
        recordText.textRenderer = newRecord.AddComponent<MeshRenderer>();
        recordText.meshText = newRecord.AddComponent<TextMesh>();
        recordText.meshText.text = "New record!";

        GameObject gameMenu = UI("GameMenu", hud);
        var menu = gameMenu.AddComponent<GameMenuUI>();
        menu._pauseMenu = Screen("PauseMenu", gameMenu);
        menu._nextLevelMenu = Screen("NextLevelMenu", gameMenu);
        var pauseIcon = menu._pauseMenu.AddComponent<ChangeDifficulPause>();
        pauseIcon.icons = Image("DifficultyIcon", menu._pauseMenu);
        pauseIcon.normal = Sprite("difficulty_normal");
        pauseIcon.hard = Sprite("difficulty_hard");
        pauseIcon.insane = Sprite("difficulty_insane");
        menu._pauseMenu.AddComponent<SoundsContainer>().textReloadTime = Text("ReloadTime", menu._pauseMenu);
        Button("RestartButton", menu._pauseMenu);
        Button("MainMenuButton", menu._pauseMenu);
        Button("LevelMenuButton", menu._pauseMenu);
        Button("ReloadTimingButton", menu._pauseMenu);
        Button("ShopButton", menu._pauseMenu);
        gameMenu.AddComponent<HideNextLevelButton>().nextLevelButton = Button("NextLevelButton", menu._pauseMenu).gameObject;
        // The difficulty panel built below has its own BuyAllButton. Both start active, and a
        // lookup by name finds this one first, as it comes earlier in the tree.
        Button("BuyAllButton", menu._nextLevelMenu);
        Button("CloseNextLevelButton", menu._nextLevelMenu);
        // A second difficulty panel, built the same way as the level menu's, sits under the game
        // menu.
        DifficultyPanel(gameMenu).AddComponent<CheckIfLockedLevelMenuOpen>();
    }

    static void LevelSounds()
    {
        GameObject sounds = Obj("Sounds");
        var manager = sounds.AddComponent<SoundsManager>();
        // Four sources for the manager's clips.
        manager.audioSource1 = Audio(sounds);
        manager.audioSource2 = Audio(sounds);
        manager.audioSource3 = Audio(sounds);
        manager.audioSource4 = Audio(sounds);
        manager.starSound = Clip("star");
        manager.deathSound1 = Clip("death_1");
        manager.deathSound2 = Clip("death_2");
        manager.winSound = Clip("win", 2f);
        manager.jumpSound = Clip("jump");
        manager.landingSound = Clip("landing");

        GameObject stepsObject = Obj("Steps", sounds);
        var steps = stepsObject.AddComponent<PlayerSoundsSteps>();
        steps.leftFoot = Audio(stepsObject);
        steps.rightFoot = Audio(stepsObject);
        steps.steps = Clips("step", 2);
        // jump_0 and jump_1 are clips apart from the single "jump" clip above, since their names
        // differ.
        Player<PlayJumpSounds, SoundPlayerMultiple>("JumpSounds", sounds, 2).jumps = Clips("jump", 2);
        Player<PlayLandingSounds, SoundPlayerMultiple>("LandingSounds", sounds, 2).landings = Clips("landing", 2);
        var deaths = Player<PlayerDeathSounds, SoundPlayerMultiple>("DeathSounds", sounds, 3);
        // Clip returns the cached object, so this is the same clip as the manager's deathSound1.
        deaths.deathSound = Clip("death_1");
        deaths.screamSound = Clip("scream", 1f);
        deaths.laserSound = Clip("laser");
        deaths.lavaSound = Clip("lava", 1f);
        deaths.sawSound = Clip("saw");
        deaths.acidSound = Clip("acid");
        deaths.flameDeathSound = Clip("flame");
        deaths.crusherDeath = Clip("crusher");
        // Simple players get a single source.
        Player<PlayStarSound, SoundPlayerSimple>("StarSound", sounds, 1).pickUpStar = Clip("star_pickup");
        Player<PlayGunSounds, SoundPlayerSimple>("GunSound", sounds, 1).audioClip01 = Clip("gun_shot");
    }
}
