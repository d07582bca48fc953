// The scenes that the game loads, built in code as a designer lays them out in the editor: only
// the objects that the scripts look up or have wired, with the values set there. No art.
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Each builder runs inside SceneManager.LoadScene after the old scene's objects are cleared.
/// LoadScene calls Activate on the active root objects only after the builder returns, so every
/// field wired here is set by then. Objects are listed in the order they are made here, and Show
/// prints them in that order.
/// </summary>
static class Scenes
{
    /// <summary>
    /// The registration order is the build order, so MainMenu is index 0, BusSelection 1,
    /// LevelSelection 2 and Level0 3. Application.LoadLevel(int) and loadedLevel use these indexes.
    /// Adding a name again replaces its builder without giving it a new index.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("BusSelection", BusSelection);
        SceneManager.AddScene("LevelSelection", LevelSelection);
        SceneManager.AddScene("Level0", Level0);
    }

    /// <summary>
    /// The tag is set and the parent attached before SetActive, so an object made inactive starts
    /// inactive under its parent.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        if (parent != null)
            made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Each call makes a new object holding one component and returns that component; callers reach
    /// the object through .gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component, new() =>
        Obj(name, parent, active, tag).AddComponent<T>();

    // A button or picture that the scripts colour.
    static GameObject Button(string name, GameObject parent) => Add<Image>(name, parent).gameObject;

    // Something that the start's enter, stay, exit and hit commands can touch.
    static GameObject Solid(string name, GameObject parent = null, bool active = true, string tag = "Untagged") =>
        Add<Collider>(name, parent, active, tag).gameObject;

    /// <summary>
    /// The music starts playing while the scene is built, and the scripts that take it as their
    /// sounds object all share this one source.
    /// </summary>
    static GameObject Music()
    {
        var music = Add<AudioSource>("sounds");
        music.Play();
        return music.gameObject;
    }

    // The mode screen: the player's cash and level progress, and the mode buttons.
    static GameObject ModeScreen()
    {
        // The same screen serves as MainMenu's levelSelection and as the whole of the
        // LevelSelection scene.
        var mode = Add<ModeSelectionHandlerScript>("ModeSelectionHandlerScript");
        mode.usercashText = Add<Text>("usercashText", mode.gameObject);
        mode.levelText = Add<Text>("levelText", mode.gameObject);
        return mode.gameObject;
    }

    static void MainMenu()
    {
        var menu = Add<MainMenuScriptHandler>("MainMenuScriptHandler");
        Add<AudioSource>("Click");
        menu.cam = Add<Camera>("Main Camera", tag: "MainCamera");
        // The menu camera carries an Animator and a SmoothFollow as well, and Show reports both.
        menu.cam.gameObject.AddComponent<Animator>();
        menu.cam.gameObject.AddComponent<SmoothFollow>();
        menu.sounds = Music();
        menu.MainMenuButtons = Obj("MainMenuButtons");
        menu.RateUsDialog = Obj("RateUsDialog");
        menu.ExitDialog = Obj("ExitDialog");
        // Car selection starts inactive, while the other menu panels start active.
        menu.carSelection = Obj("carSelection", active: false);
        menu.levelSelection = ModeScreen();

        var settings = Add<SettingScriptNew>("SettingScriptNew");
        // The settings panel is the SettingScriptNew object itself, and the menu holds the same
        // object.
        menu.settingPanel = settings.settingPanel = settings.gameObject;
        // Settings and menu share one music source.
        settings.sounds = menu.sounds;
        settings.soundON = Button("soundON", settings.gameObject);
        settings.soundOFF = Button("soundOFF", settings.gameObject);
        settings.low = Button("low", settings.gameObject);
        settings.medium = Button("medium", settings.gameObject);
        settings.high = Button("high", settings.gameObject);
        settings.steering = Button("steering", settings.gameObject);
        settings.btnOptions = Button("btnOptions", settings.gameObject);
        settings.tilt = Button("tilt", settings.gameObject);

        var dialog = Add<SettingButtonHandler>("SettingButtonHandler");
        // These two buttons, Totalcash and On are not wired to any field, so scripts can only
        // reach them by name.
        Button("setting", dialog.gameObject);
        Button("Back", dialog.gameObject);
        dialog.SettingMenu = Obj("SettingMenu", dialog.gameObject);
        Add<Text>("Totalcash", dialog.SettingMenu);
        dialog.Graphics = Add<Image>("Graphics", dialog.SettingMenu);
        Add<Image>("On", dialog.SettingMenu);
        dialog.Matrics = Add<Image>("Matrics", dialog.SettingMenu);
        Add<AudioSource>("MMSound").Play();

        Add<GoogleMobileAdsDemoScript>("GoogleMobileAdsDemoScript");
    }

    static void BusSelection()
    {
        Add<AudioSource>("Click");
        // The loading picture starts disabled.
        Add<Image>("Loading").enabled = false;
        var garage = Add<BusSelectionScriptNew>("BusSelectionScriptNew");
        // Four prices for five buses. The garage tests read bus 2 as 2000 and bus 3 as 3000, so
        // bus n's price sits at index n - 1.
        garage.busPrices = new[] { 1000, 2000, 3000, 5000 };
        garage.cashText = Add<Text>("cashText");
        // The price label starts inactive, and its Text sits on the same object.
        garage.busPrice = Obj("busPrice", active: false);
        garage.BusPriceText = garage.busPrice.AddComponent<Text>();
        garage.Locked = Obj("Locked");
        garage.BuyButton = Obj("BuyButton");
        garage.demoCoin = Obj("demoCoin");
        garage.unlockAll = Obj("unlockAll");
        garage.ownedImage = Obj("ownedImage");
        garage.selectBtn = Obj("selectBtn");
        // The video button and both dialogs start inactive.
        garage.VideoButton = Obj("VideoButton", active: false);
        garage.BuyDialog = Obj("BuyDialog", active: false);
        garage.NotEnoughCashDialog = Obj("NotEnoughCashDialog", active: false);

        // Door0 to Door4 each carry their own number and a collider. The walker that touches them
        // is thirdPerson, found by its tag.
        for (int i = 0; i < 5; i++)
            Solid("Door" + i).AddComponent<doorScript>().num = i;
        Solid("thirdPerson", tag: "thirdPerson");

        // The garage door opens when a bus base reaches either of its colliders.
        var door = Add<Animator>("GarageDoor");
        // Both door colliders drive the one Animator on GarageDoor. Their tags tell the outer one
        // from the inner one.
        Solid("doorAnimScript0", door.gameObject, tag: "OuterCollider").AddComponent<doorAnimScript>().doorAnim = door;
        Solid("doorAnimScript1", door.gameObject, tag: "InnerCollider").AddComponent<doorAnimScript>().doorAnim = door;
        // A bare collider that the start's commands can push into the door colliders as a bus
        // base.
        Solid("Base");

        var view = Add<VehicleSelection>("VehicleSelection");
        // The camera's target spot sits at (0, 2, -6), pitched 10° down. The garage test checks
        // that VehicleSelection gets within 0.1 of it after one second.
        view.currentMount = Obj("Mount").transform;
        view.currentMount.position = new Vector3(0, 2, -6);
        view.currentMount.rotation = Quaternion.Euler(10, 0, 0);
        // The turntable's speed. The garage test only checks that the turntable has turned after
        // one second.
        Add<RotationScript>("RotationScript").rotationSpeed = 20;
    }

    static void LevelSelection()
    {
        ModeScreen();
    }

    static void Level0()
    {
        Add<AudioSource>("Click");
        Add<AudioSource>("Turbo");
        GameObject sounds = Music();

        var game = Add<GameplayScript>("GameplayScript");
        // The level time is 90.
        game.LevelTime = 90;
        game.sounds = sounds;
        // Ten game buttons, all active.
        game.GameButtons = new GameObject[10];
        for (int i = 0; i < 10; i++)
            game.GameButtons[i] = Obj("GameButton" + i);
        game.TimeTextCar = Add<Text>("TimeTextCar");
        game.levelNo = Add<Text>("levelNo");
        game.completed = Add<Image>("completed");
        game.failed = Add<Image>("failed");
        game.plzWait = Add<Image>("plzWait");
        // The three result pictures start disabled.
        game.completed.enabled = game.failed.enabled = game.plzWait.enabled = false;
        // Both result dialogs start inactive. RewardText is a child of the completion dialog, so
        // it shows only with that dialog.
        game.GameCompleteDialog = Add<GameCompleteScript>("GameCompleteDialog", active: false).gameObject;
        game.RewardText = Add<Text>("RewardText", game.GameCompleteDialog);
        game.GameFailDialog = Add<GameCompleteScript>("GameFailDialog", active: false).gameObject;

        var pause = Add<PauseMenuScript>("PauseMenuScript");
        pause.Sounds = sounds;
        // The pause dialog starts inactive, so the buttons made under it stay out of Show until it
        // opens.
        pause.PauseDialog = Obj("PauseDialog", pause.gameObject, false);
        pause.soundON = Button("soundON", pause.PauseDialog);
        pause.soundOFF = Button("soundOFF", pause.PauseDialog);
        pause.low = Button("low", pause.PauseDialog);
        pause.medium = Button("medium", pause.PauseDialog);
        pause.high = Button("high", pause.PauseDialog);
        pause.steering = Button("steering", pause.PauseDialog);
        pause.buttons = Button("buttons", pause.PauseDialog);
        pause.tilt = Button("tilt", pause.PauseDialog);

        var camera = Add<Camera>("Main Camera", tag: "MainCamera");
        camera.gameObject.AddComponent<VehicleCameraController>();
        var follow = camera.gameObject.AddComponent<SmoothFollow>();
        // Follow distance 4.5 and height 3 are the values that Show prints for the camera.
        follow.distance = 4.5f;
        follow.height = 3;

        // The bus chosen in the garage is the one on the road.
        var manager = Add<VehicleManager>("VehicleManager");
        // SelectedBus is read once, while the scene is built, so the garage's last choice decides
        // the bus. With nothing saved, GetInt gives 0 and Bus0 drives. A saved value outside 0 to
        // 4 leaves every bus inactive.
        manager.vehicles = new GameObject[5];
        int selected = PlayerPrefs.GetInt("SelectedBus");
        for (int i = 0; i < 5; i++)
        {
            // Each bus is a collider tagged Player, so the start's touch commands can use it.
            GameObject bus = manager.vehicles[i] = Solid("Bus" + i, active: i == selected, tag: "Player");
            var body = bus.AddComponent<Rigidbody>();
            bus.AddComponent<VehicleNitro>();
            var nitro = bus.AddComponent<VehicleNitroBoost>();
            nitro.startLook = 60;
            nitro.EndLook = 80;
            // Both afterburners start inactive under their bus.
            nitro.Car1AfterBurner1 = Obj("AfterBurner1", bus, false);
            nitro.Car1AfterBurner2 = Obj("AfterBurner2", bus, false);
            var ramps = bus.AddComponent<GameOverOnHitTOGround>();
            ramps.vehicle = body;
            ramps.cameraSmoothFollow = follow;
            bus.AddComponent<sparkTrigger>().sparkAndSmoke = Obj("sparkAndSmoke", bus);
            bus.AddComponent<aiscript>();
            // An empty child named CoM under each bus.
            Obj("CoM", bus);
        }

        var parking = Solid("ParkingPositionScript").AddComponent<ParkingPositionScript>();
        // The parking spot's two particle systems are its children, and Show prints their start
        // colour.
        parking.particlecColor = new[] { Add<ParticleSystem>("Particles0", parking.gameObject), Add<ParticleSystem>("Particles1", parking.gameObject) };
        Solid("ParkingPoint0").AddComponent<parkingPiontScript>();
        Solid("ParkingPoint1").AddComponent<parkingPiontScript>();

        // The route: waypoints under "points", only the first showing; the arrow points at it.
        GameObject points = Obj("points");
        // The waypoints sit at (0, 0, 20), (20, 0, 40) and (40, 0, 60). Only Waypoint0 starts
        // active, and all three are tagged "cube".
        for (int i = 0; i < 3; i++)
            Solid("Waypoint" + i, points, i == 0, "cube").transform.position = new Vector3(20 * i, 0, 20 + 20 * i);
        // GetChild(0) is Waypoint0, the first one made under points.
        Add<SmootthhLook>("SmootthhLook").target = points.transform.GetChild(0);

        // Plain colliders that the bus scripts tell apart by tag.
        Solid("Hurdle", tag: "hurdle");
        Solid("SlideCol", tag: "SlideCol");
        Solid("midCol", tag: "midCol");
        Solid("Remp", tag: "Remp");
        GameObject pickup = Solid("Nitro", tag: "nitro");
        // The pickup's MeshRenderer lets Show report "mesh hidden" once it is disabled.
        pickup.AddComponent<MeshRenderer>();
        Obj("FireMobile", pickup);

        var effects = Add<soundFX>("soundFX");
        // The effects source sits on the soundFX object itself.
        effects.effects = effects.gameObject.AddComponent<AudioSource>();
        Add<panMoveScript>("panMoveScript");
        // The Animator goes on before paneScript, so both are on the object by the time LoadScene
        // activates it.
        Add<Animator>("paneScript").gameObject.AddComponent<paneScript>();
        Add<GoogleMobileAdsDemoScript>("GoogleMobileAdsDemoScript");
    }
}
