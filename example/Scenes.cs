/*
 * Builds each scene in code. Register lists the builders in build order, so Engine can load a
 * scene by index or by name. Each builder makes objects with the small helpers below, sets the
 * components' public fields, and gives each button a single onClick action. Engine calls the
 * builder while loading, then wakes the new scene's active objects in the order they were made, so
 * the order of the Make and Add calls here is the order of their Awake. Gameplay also reads its
 * level data from LevelData.json beside the program.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes in build order, each built in code as its scene file would be: the objects in
/// the order the scripts need them, the fields wired as the inspector wires them, and each button's
/// click list as its inspector entry.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The list index is the build index: Player.Start loads index 0, the splash. Scene names are
    /// matched without regard to case.
    /// </summary>
    public static void Register()
    {
        Engine.scenes.Add(("splash", Splash));
        Engine.scenes.Add(("startMenu", StartMenu));
        Engine.scenes.Add(("shop", Shop));
        Engine.scenes.Add(("levelSelection", LevelSelection));
        Engine.scenes.Add(("loading", Loading));
        Engine.scenes.Add(("gameplay", Gameplay));
    }

    /// <summary>
    /// A null parent makes a root object. With active false, the object and its children stay
    /// asleep until something activates them.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent ? parent.transform : null;
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// The action replaces onClick, so each button has exactly one action; Player's "press" invokes
    /// it.
    /// </summary>
    static GameObject Button(string name, GameObject parent, Action click, bool active = true)
    {
        var button = Add<Button>(name, parent, active);
        button.onClick = click;
        return button.gameObject;
    }

    static Text Text(string name, GameObject parent, string text = "", bool active = true)
    {
        var label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    /// <summary>
    /// The clip holds only a name. The source does not play until a caller calls Play.
    /// </summary>
    static AudioSource Sound(GameObject g, string clip)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }

    /// <summary>
    /// Names are numbered from 1, so Row("star", p, 3) makes star1, star2 and star3. They are
    /// inactive unless active is passed.
    /// </summary>
    static GameObject[] Row(string name, GameObject parent, int count, bool active = false)
    {
        return Enumerable.Range(1, count).Select(i => Make(name + i, parent, active)).ToArray();
    }

    static void Splash()
    {
        Add<SplashManager>("splash");
        // The ad component has its IDs set here, before the scene's objects wake.
        var ads = Add<Kaizen>("ads");
        ads.AppID = "admob-app-id";
        ads.BannerID = "admob-banner-id";
        ads.InterstialID = "admob-interstitial-id";
        ads.RewaredVideoID = "admob-rewarded-video-id";
        ads.UnityID = "unity-ads-game-id";
    }

    static void StartMenu()
    {
        var menu = Add<SocailManager>("startMenu");
        Button("play", menu.gameObject, () => menu.gotoLevel("shop"));
        Button("rate", menu.gameObject, () => menu.openThisLink("market://details?id=com.example.game"));
        Button("name", menu.gameObject, menu.getUserName);
        Button("quit", menu.gameObject, menu.quitGame);
        // The menu music starts as the scene is built.
        Sound(Add<MusicManager>("music").gameObject, "menuMusic").Play();
    }

    static void Shop()
    {
        var shop = Add<SelectionManager>("vehicleSelection");
        var locks = Add<vehicleLockManager>("truckShop");
        string[] names = { "City bus: free", "School bus: 5000", "Coach: 10000", "Double decker: 15000" };
        var trucks = Make("trucks");
        // Four trucks sit under one container, and only truck0 is active. The descriptions are
        // root objects, and likewise only description0 is shown.
        shop.vehicles = Enumerable.Range(0, 4).Select(i => Make("truck" + i, trucks, i == 0)).ToArray();
        shop.descriptions = Enumerable.Range(0, 4).Select(i => Text("description" + i, null, names[i], i == 0).gameObject).ToArray();
        shop.levelName = "levelSelection";
        // Truck 0 is free and has only a play button. Trucks 1 to 3 each get buy, play and price
        // objects wired into the lock manager's numbered fields.
        Button("play0", shop.vehicles[0], () => shop.vehiclesSelection(0));
        var v = shop.vehicles;
        locks.buyBTN1 = Button("buy1", v[1], locks.unlockVehicleONE);
        locks.playBTN1 = Button("play1", v[1], () => shop.vehiclesSelection(1));
        locks.priceBTN1 = Text("price1", v[1], "5000").gameObject;
        locks.buyBTN2 = Button("buy2", v[2], locks.unlockVehicleTWO);
        locks.playBTN2 = Button("play2", v[2], () => shop.vehiclesSelection(2));
        locks.priceBTN2 = Text("price2", v[2], "10000").gameObject;
        locks.buyBTN3 = Button("buy3", v[3], locks.unlockVehicleThird);
        locks.playBTN3 = Button("play3", v[3], () => shop.vehiclesSelection(3));
        locks.priceBTN3 = Text("price3", v[3], "15000").gameObject;
        // The fourth purchase sits directly under the trucks container, and none of the lock
        // manager's fields point at it.
        Button("buy4", trucks, locks.unlockVehicleForth);
        Text("price4", trucks, "25000");
        locks.truckHolder = trucks;
        locks.plyerCash = Text("cash", null);
        // The out-of-cash popup starts hidden and holds its message and a back button.
        locks.outOfCash = Make("outOfCash", null, false);
        Text("message", locks.outOfCash, "Not enough cash");
        Button("back", locks.outOfCash, locks.backToSelection);
        Button("left", null, shop.moveLeft);
        Button("right", null, shop.moveRight);
        Button("home", null, shop.backToMain);
        // The lambda reads Kaizen.Ads when the button is clicked, not while the shop is built.
        Button("freeCash", null, () => Kaizen.Ads.ShowRewardBasedVideo());
        var paint = Add<ColorPickerBySliders>("paint");
        paint.redSlider = Add<Slider>("red", paint.gameObject);
        paint.greenSlider = Add<Slider>("green", paint.gameObject);
        paint.blueSlider = Add<Slider>("blue", paint.gameObject);
    }

    static void LevelSelection()
    {
        var levels = Add<LevelLockManager>("levelSelection");
        var root = levels.gameObject;
        // Level 1 has its own container with a button and stars, but no label or lock.
        levels.firstLevel = Make("firstLevel", root);
        Button("level1", levels.firstLevel, () => levels.setLevel(0));
        // Stars are indexed by level minus one. Index 0 holds level 1's row and index 9 holds
        // level 10's row.
        var stars = new GameObject[10][];
        stars[0] = Row("star", Make("stars", levels.firstLevel), 3);
        levels.buttons = new GameObject[9];
        // This loop covers levels 2 to 10. The button for loop value i goes in buttons[i - 1], has
        // the label i + 1, and calls setLevel(i). For example, i = 1 gives the label "2" and
        // setLevel(1).
        for (int i = 1; i < 10; i++)
        {
            // The copy gives each lambda its own level. Capturing i directly would leave every
            // button with the loop's final value, 10.
            int level = i;
            var button = Button("level" + (i + 1), root, () => levels.setLevel(level));
            Text("label", button, (i + 1).ToString());
            Make("lock", button);
            // Each star row starts inactive, as Row's default.
            stars[i] = Row("star", Make("stars", button), 3);
            levels.buttons[i - 1] = button;
        }
        levels.OnStarsLevelOne = stars[0];
        levels.OnStarsLevelTwo = stars[1];
        levels.OnStarsLevelThree = stars[2];
        levels.OnStarsLevelFour = stars[3];
        levels.OnStarsLevelFive = stars[4];
        levels.OnStarsLevelSix = stars[5];
        levels.OnStarsLevelSeven = stars[6];
        levels.OnStarsLevelEight = stars[7];
        levels.OnStarsLevelNine = stars[8];
        levels.OnStarsLevelTen = stars[9];
        levels.leftButton = Button("left", root, levels.LeftButtonClicked);
        levels.rightButton = Button("right", root, levels.RightButtonClicked);
        // Both buttons call StartLevel: "timed" passes true and "free" passes false.
        Button("timed", root, () => levels.StartLevel(true));
        Button("free", root, () => levels.StartLevel(false));
        Button("home", root, levels.backToMain);
        Button("shop", root, levels.backToShop);
    }

    static void Loading()
    {
        var loading = Add<LoadingManager>("loading");
        // The loading screen's target scene is gameplay.
        loading.LevelName = "gameplay";
        loading.loadingText = Text("loadingText", loading.gameObject, "Loading...");
        loading.loadingSlider = Add<Slider>("progress", loading.gameObject);
        var bar = Add<Image>("bar", loading.gameObject);
        // The bar starts empty and gets the progress slider to follow.
        bar.fillAmount = 0;
        bar.gameObject.AddComponent<FillImageFromSlider>().slider = loading.loadingSlider;
    }

    static void Gameplay()
    {
        // System.Text.Json ignores public fields unless IncludeFields is set. A missing or
        // malformed file throws out of the scene build.
        var data = JsonSerializer.Deserialize<LevelData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "LevelData.json")),
            new JsonSerializerOptions { IncludeFields = true });
        var game = Add<GameManager>("gameManager");
        var timer = Add<TimeManager>("timeManager");
        var sound = Add<SoundManager>("soundManager");
        sound.efxSource = Sound(sound.gameObject, "hit");
        var trucks = Add<TruckSwitchManager>("truckSwitch");
        var positions = Add<PlayerPositionManager>("playerPosition");
        // Player.Truck finds the buses by this name.
        var holder = Make("busHolder");
        trucks.playerCars = new GameObject[4];
        // Each of the four buses is tagged Player and has a controller, a collider, a rigidbody,
        // an arrow 3 units up and a wheel 0.1 down. Its index in playerCars matches its child
        // index under busHolder.
        for (int i = 0; i < 4; i++)
        {
            var bus = Make("bus" + i, holder);
            bus.tag = "Player";
            bus.AddComponent<RCC_CarControllerV3>();
            bus.AddComponent<Collider>();
            bus.AddComponent<Rigidbody>();
            Add<LookAt>("arrow", bus).transform.localPosition = new Vector3(0, 3, 0);
            var wheel = Make("wheel", bus);
            wheel.transform.localPosition = new Vector3(0, -0.1f, 0);
            Add<WheelSuspension>("body", bus).wheel = wheel;
            trucks.playerCars[i] = bus;
        }

        var hud = Make("hud");
        var parking = Add<ParkingSlider>("parkingSlider", hud);
        Sound(parking.gameObject, "parkingBeep").Play();
        // There are ten end cameras and ten fireworks, one per level, all inactive.
        parking.cameras = Row("endCamera", null, 10);
        parking.fireworks = Row("fireworks", null, 10);
        Button("park", parking.gameObject, parking.ParkingComplete);
        positions.mGameManager = game;
        positions.playerHolder = holder;
        // The start points are active and placed 40 apart, each turned 10 degrees more than the
        // last. For example, start3 (i = 2) stands at (80, 0, 0), facing 20 degrees.
        positions.playerPositions = Row("start", null, 10, true);
        positions.levelItems = Row("levelItem", null, 10);
        for (int i = 0; i < 10; i++)
        {
            positions.playerPositions[i].transform.position = new Vector3(i * 40, 0, 0);
            positions.playerPositions[i].transform.rotation = Quaternion.Euler(0, i * 10, 0);
            var checker = Add<ParkingChecker>("parking", positions.levelItems[i]);
            // Each bay stands 30 units to the side of its start and 40 ahead, so level 1's bay is
            // at (30, 0, 40).
            checker.transform.position = new Vector3(i * 40 + 30, 0, 40);
            checker.parkingMesh = Add<MeshRenderer>("bay", checker.gameObject);
            checker.parkingCompleteSlider = parking.gameObject;
            // Each bay has four active corners, and each corner has a Collider and a
            // ParkingTrigger.
            foreach (var corner in Row("corner", checker.gameObject, 4, true))
            {
                corner.AddComponent<Collider>();
                corner.AddComponent<ParkingTrigger>();
            }
        }

        // The game manager and the timer share one LevelData object.
        game.mLevelData = timer.mLevelData = data;
        game.mAudioSource = game.gameObject.AddComponent<AudioSource>();
        game.bgMusic = new AudioClip { name = "gameMusic" };
        game.levelCompleteSound = new AudioClip { name = "levelComplete" };
        game.mTimeManager = timer;
        game.mPlayerPosManager = positions;
        // The cameras container starts inactive, and carCamera is its child.
        game.mycamras = Make("cameras", null, false);
        var carCamera = Make("carCamera", game.mycamras);
        timer.mGameManager = game;
        timer.timeBox = Make("timeBox", hud);
        timer.timeText = Text("timer", timer.timeBox);
        Button("pause", hud, game.pauseGame);
        var health = Add<Image>("health", hud);
        var warning = Text("warning", hud, "Watch out!", false).gameObject;
        // The controls canvas starts hidden. Within it, only the tilt button starts inactive, and
        // btn6x and btn4x both call changePower.
        var controls = Make("controlsCanvas", hud, false);
        trucks.streeing = Button("streeing", controls, trucks.useStreeingNow);
        trucks.tlit = Button("tlit", controls, trucks.useTiltNow, false);
        trucks.btns = Button("btns", controls, trucks.useBTNnow);
        trucks.btn6x = Button("btn6x", controls, trucks.changePower);
        trucks.btn4x = Button("btn4x", controls, trucks.changePower);
        Button("controls", controls, trucks.toggleControls);
        Button("gear", controls, trucks.toggleGear);

        // The objective, pause, failed and times-up menus are made active; the tutorial, complete
        // and congratulations menus start inactive.
        game.objectiveMenu = Make("objective", hud);
        game.objText = Text("objectiveText", game.objectiveMenu);
        Button("ok", game.objectiveMenu, game.readForGame);
        game.tutorialControls = Make("tutorial", hud, false);
        game.tutorialControls.AddComponent<DisableTime>();
        Text("help", game.tutorialControls, "Steer, brake and park in the bay.");
        // The tutorial OK button both notifies the game manager and hides the tutorial.
        Button("tutorialOk", game.tutorialControls, () => { game.tutorialOkClick(); game.tutorialControls.SetActive(false); });
        game.pauseMenu = Make("pauseMenu", hud);
        Button("resume", game.pauseMenu, game.resumeGame);
        Button("restart", game.pauseMenu, game.restartGame);
        Button("home", game.pauseMenu, game.backToMain);
        game.levelFailedMenu = Make("failedMenu", hud);
        Button("restart", game.levelFailedMenu, game.restartGame);
        Button("home", game.levelFailedMenu, game.backToMain);
        game.timesUp = Make("timesUpMenu", hud);
        Button("restart", game.timesUp, game.restartGame);
        Button("home", game.timesUp, game.backToMain);
        game.levelCompleteMenu = Make("completeMenu", hud, false);
        // The complete menu gets a DisableObjectOnEnable component whose target is the controls
        // canvas.
        game.levelCompleteMenu.AddComponent<DisableObjectOnEnable>().objectToDisable = controls;
        game.cashEarn = Text("cashEarned", game.levelCompleteMenu);
        game.onStars = Row("star", game.levelCompleteMenu, 3);
        Button("next", game.levelCompleteMenu, game.nextLevel);
        Button("home", game.levelCompleteMenu, game.backToMain);
        game.congratscnvs = Make("congratulations", hud, false);
        Text("message", game.congratscnvs, "Congratulations! Every level is done.");
        Button("home", game.congratscnvs, game.backToMain);

        // Two obstacles stand at (8, 0, 20) and (16, 0, 20). Both share one health image and one
        // warning text.
        for (int i = 1; i <= 2; i++)
        {
            var obstacle = Add<CollideableObject>("obstacle" + i);
            obstacle.transform.position = new Vector3(i * 8, 0, 20);
            obstacle.gameObject.AddComponent<Collider>();
            obstacle.mAudioSource = Sound(obstacle.gameObject, "crash");
            obstacle.healthbar = health;
            obstacle.text = warning;
        }
        var destination = Add<DestinationManager>("destination");
        destination.gameObject.AddComponent<Collider>();
        // The destination's Tag field is set to "Player", the tag given to the buses.
        destination.Tag = "Player";
        destination.carCamra = carCamera;
        destination.DestinationCamra = Make("destinationCamera");
        destination.fireWorks = Make("destinationFireworks");
        var busStop = Make("busStop");
        busStop.transform.position = new Vector3(0, 0, 50);
        // The passengers start at (3, 0, 56) and (6, 0, 56) and move toward the bus stop at (0, 0,
        // 50) only while movePassanger.walk is true.
        for (int i = 1; i <= 2; i++)
        {
            var passenger = Add<movePassanger>("passenger" + i);
            passenger.transform.position = new Vector3(i * 3, 0, 56);
            passenger.target = busStop.transform;
        }

        Add<RCC_ResetScene>("resetScene");
        var barrier = Make("barrier");
        barrier.AddComponent<MeshCollider>();
        barrier.AddComponent<geting_collider>();
        var intro = Add<animation_getting>("introCamera");
        // The intro gets an inactive second camera, the controls canvas and a skip button on the
        // HUD.
        intro.cam2 = Make("camera2", null, false);
        intro.canvass = controls;
        intro.skip_button = Button("skip", hud, intro.call);
    }
}
