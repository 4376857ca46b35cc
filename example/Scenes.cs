// The inspector's part: the two scenes built in code, with blank placeholders for the art and the
// values an inspector would hold.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// SceneManager.Load(0) runs Menu and Load(1) runs Game; the tests call Register too before
    /// opening a scene.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes[0] = Menu;
        SceneManager.scenes[1] = Game;
    }

    /// <summary>
    /// SetActive runs after the parent is set. During a scene build SceneManager.building holds
    /// back Awake until Load has built the whole scene.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, Vector3 position = default)
    {
        var go = new GameObject(name);
        // A null parent leaves the object at the root.
        go.transform.parent = parent?.transform;
        go.transform.position = position;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The new object is created active and given the one component; within a scene build Awake
    /// waits for Load.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Each object gets a number suffix and the position (i*10, 0, i*5): Objs("Helicopter", 3)
    /// makes Helicopter0 to Helicopter2, and Helicopter2 sits at (20, 0, 10). They start inactive
    /// unless asked otherwise.
    /// </summary>
    static GameObject[] Objs(string name, int count, GameObject parent = null, bool active = false) =>
        Enumerable.Range(0, count).Select(i => Obj(name + i, parent, active, new Vector3(i * 10, 0, i * 5))).ToArray();

    /// <summary>
    /// Inactive root objects named with a "Panel" suffix. The tests address the panels by index, so
    /// the order of the names is fixed.
    /// </summary>
    static GameObject[] Panels(params string[] names) => names.Select(n => Obj(n + "Panel", null, false)).ToArray();

    /// <summary>Scene 0, the main menu.</summary>
    public static void Menu()
    {
        Add<AudioListener>("Camera");
        var menu = Add<Mainmenu>("Mainmenu");
        menu.Cams = new[] { Obj("MenuView"), Obj("HelicopterView", null, false) };
        menu.Panels = Panels("Title", "HelicopterChoice", "LevelChoice", "Loading", "ExitConfirmation", "Settings");
        // Only the title panel starts shown.
        menu.Panels[0].SetActive(true);
        // Title starts at y 12 and Playbtn at y -12. The OpenMenu test expects both to have
        // reached Titlepos and Playbtnpos two seconds after the menu opens.
        menu.Title = Obj("Title", menu.Panels[0], true, new Vector3(0, 12, 0));
        menu.Titlepos = Obj("Titlepos", menu.Panels[0], true, new Vector3(0, 4, 0));
        menu.Playbtn = Obj("Playbtn", menu.Panels[0], true, new Vector3(0, -12, 0));
        menu.Playbtnpos = Obj("Playbtnpos", menu.Panels[0], true, new Vector3(0, -2, 0));
        menu.Vehicle = Objs("Helicopter", 3);
        // Prices by helicopter index: the first costs 0 and the second 1500, the amount
        // BuyAHelicopter takes from a score of 2000.
        menu.vehicleprice = new[] { 0, 1500, 3000 };
        // Buybtn[0] is "Owned" and Buybtn[1] is "Buy". The price label hangs under Buy.
        menu.Buybtn = new[] { Obj("Owned", menu.Panels[1]), Obj("Buy", menu.Panels[1]) };
        menu.vehiclepricetxt = Label("Price", menu.Buybtn[1]);
        menu.Errortext = Label("NotEnoughScore", menu.Panels[1], "Not enough score").gameObject;
        // Label always makes an active object, so the error text is hidden here by hand.
        menu.Errortext.SetActive(false);
        menu.Levels = Objs("LevelPage", 3, menu.Panels[2]);
        // Fifteen level buttons, five to a page by integer division: Level7 lands on page 7 / 5 =
        // 1.
        menu.levelobj = Enumerable.Range(0, 15).Select(i => Add<Button>("Level" + i, menu.Levels[i / 5]).gameObject).ToArray();
        // Each button's first child is its lock marker. OpenMenu checks it through GetChild(0).
        foreach (var level in menu.levelobj) Obj("Lock", level);
        menu.Soundbtn = Add<Image>("Soundbtn", menu.Panels[5]).gameObject;
        // onoff[0] is the sound-on sprite and onoff[1] the sound-off one. Sprites are not
        // GameObjects and never enter the scene's object list.
        menu.onoff = new[] { new Sprite { name = "SoundOn" }, new Sprite { name = "SoundOff" } };
        menu.Musicobj = Add<AudioSource>("Music").gameObject;
        menu.Soundobj = Add<AudioSource>("Click");
        menu.ScoreText = Label("Score", menu.Panels[0]);
        // StoreLinks expects this value right after the developer page's "id=".
        menu.AccountName = "HeliRescueStudio";
        // This value already contains its "id=", because StoreLinks expects it right after the
        // "details?" of the app page.
        menu.PackageName = "id=com.helirescue.game";
    }

    /// <summary>Scene 1, the game: levels 0 to 15 run LevelManager1, level 16 LevelManager2.</summary>
    public static void Game()
    {
        var game = Add<GameController>("GameController");
        // The rope shares the GameController object, which the tests reach through GetComponent.
        var rope = game.gameObject.AddComponent<RopeControllerRealisticNoSpring>();
        // Disabled before the scene is woken, so Wake skips its OnEnable and bucketattached stays
        // false until a script enables the rope.
        rope.enabled = false;
        // Panel indexes used by the tests: 0 HUD, 1 Pause, 2 Win, 3 Fail, 4 Start, 6 Dashboard.
        game.Panels = Panels("HUD", "Pause", "Win", "Fail", "Start", "Unused", "Dashboard");
        // Controls[0] holds the flight controls and Controls[1] the rope controls.
        game.Controls = new[] { Obj("FlightControls", null, false), Obj("RopeControls", null, false) };
        // FlightButtons is the object StartGame checks, hidden first and shown about two seconds
        // after the game starts.
        game.Controls[0].AddComponent<HeliControls>().HelicopterControls = Obj("FlightButtons", game.Controls[0]);
        Add<HeliControls1>("FlightButtons2", game.Controls[0]);
        // Cameras: 0 main, 1 rope, 2 intro. Only the intro camera starts active.
        game.Cameras = new[] { Obj("MainCamera", null, false), Obj("RopeCamera", null, false), Obj("IntroCamera") };
        game.Arrow = Obj("Arrow", null, false);
        var cage = Obj("Cage", null, true, new Vector3(40, 0, 40));
        // The cage at (40, 0, 40) is the load on the rope.
        rope.whatIsHangingFromTheRope = cage.transform;
        game.Animals = Objs("Animal", 4, cage);
        // The animals' sounds start disabled. The Landing test expects the current animal's
        // AudioSource to be enabled after landing.
        foreach (var animal in game.Animals) animal.AddComponent<AudioSource>().enabled = false;
        game.Helipos = Objs("Helipos", 4, null, true);
        game.Cagepos = Objs("Cagepos", 4, null, true);
        // Three inactive helicopters, one per menu choice, indexed like PlayerPrefs "Vehicle".
        game.Helicopter = Objs("Helicopter", 3);
        game.ropes = new GameObject[3];
        game.Waterfall = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var heli = game.Helicopter[i];
            heli.tag = "Player";
            heli.AddComponent<Rigidbody>();
            // The BoxCollider is the Collider that Host's enter and exit commands send to the
            // landing spot.
            heli.AddComponent<BoxCollider>();
            // Child 0 of each helicopter. StartGame expects it to be shown.
            Obj("Rotor", heli, false);
            // Twenty units above its helicopter; the rope hangs the load from this point.
            game.ropes[i] = Obj("RopeAnchor", heli, true, heli.transform.position + new Vector3(0, 20, 0));
            // Child 2, inactive. The WaterBucket test expects the selected helicopter's copy to
            // show.
            game.Waterfall[i] = Obj("Waterfall", heli, false);
        }
        game.Levels = Objs("Level", 17);
        for (int i = 0; i < 17; i++)
        {
            var level = game.Levels[i];
            // dynamic lets the same assignments below reach either manager type. The cast to
            // Component gives both branches of the conditional one type.
            dynamic manager = i < 16 ? level.AddComponent<LevelManager1>() : (Component)level.AddComponent<LevelManager2>();
            manager.Startanimtime = 3f;
            // Animal and helicopter slot cycle 0 to 3, and the cage slot is one ahead: level 5
            // gets AnimalNo 1, HeliPos 1, CagePos 2.
            manager.AnimalNo = i % 4;
            manager.HeliPos = i % 4;
            manager.CagePos = (i + 1) % 4;
            // Child order is fixed by the tests: Scenery is child 0 (hidden after landing) and
            // Effects is child 1 with its Emitter as child 0.
            Obj("Scenery", level);
            Add<EllipsoidParticleEmitter>("Emitter", Obj("Effects", level));
            // Host's enter and exit commands find this HeliTrigger with GetComponentInChildren
            // under the current level.
            var spot = Add<HeliTrigger>("LandingSpot", level);
            spot.gameObject.AddComponent<BoxCollider>();
        }
        // Time limit per level: 60 + 10 * i, so level 2 gets 80 seconds and level 16 gets 220.
        game.LevelsTime = Enumerable.Range(0, 17).Select(i => 60 + 10 * i).ToArray();
        game.Levelobjective = Enumerable.Range(0, 17).Select(i => i < 16
            ? "Land on the helipad and lift the animal to safety"
            : "Fly the animal to its landing spot and let go of the rope").ToArray();
        // One helicopter camera per level. Landing expects the current level's camera to show.
        game.heliCams = Objs("HeliCam", 17);
        // The parking bar starts hidden under the HUD, with fillAmount 0.
        game.parkingslider = Add<Image>("ParkingBar", game.Panels[0], false);
        game.Skipbutton = Obj("Skip");
        game.Timetext = Label("Time", game.Panels[0]);
        game.Objectivetext = Label("Objective", game.Panels[4]);
        game.Scoretext = Label("Score", game.Panels[2]);
        game.TimeTakentext = Label("TimeTaken", game.Panels[2]);
        game.TotalScoretext = Label("TotalScore", game.Panels[2]);
        game.HeliDashboardAltitude = Label("Altitude", game.Panels[6]);
        game.HeliDashboardAirSpeed = Label("AirSpeed", game.Panels[6]);
        game.HeliDashboardGyroscopeDegree = Label("GyroscopeDegree", game.Panels[6]);
        game.HeliDashboardPitchDegree = Label("PitchDegree", game.Panels[6]);
        game.HeliDashboardYawTorque = Label("YawTorque", game.Panels[6]);
        game.HeliDashboardRollTorque = Label("RollTorque", game.Panels[6]);
        // Four active waypoints at (i*10, 0, i*5), children of the Path object. PathGizmos reads
        // them back in this order.
        Objs("Waypoint", 4, Add<Gizmopathscript>("Path").gameObject, true);
    }
}
