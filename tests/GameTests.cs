// One test for each thing the player can do, through the example's scenes and the typed commands,
// then the rules and branches those rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. It empties the
    /// PlayerPrefs file, which would otherwise carry values over from earlier tests and earlier
    /// runs.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Scenes.Register();
    }

    /// <summary>
    /// The prefs are written before Load so that Awake and Start already read them. The single
    /// frame runs Start; no scene load is pending at this point, so no second frame is needed.
    /// </summary>
    static void Open(int scene, params (string key, int value)[] prefs)
    {
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        SceneManager.Load(scene);
        SceneManager.Frame();
    }

    /// <summary>
    /// Each command goes through Host.Run, so even a button press advances one frame, or two when
    /// it loads a scene.
    /// </summary>
    static void Play(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    /// <summary>
    /// Output is captured only while these commands run, and the finally restores the console even
    /// when a command or an assert throws.
    /// </summary>
    static string Printed(params string[] commands)
    {
        var output = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { Play(commands); }
        finally { Console.SetOut(output); }
        return printed.ToString();
    }

    /// <summary>
    /// Skips the intro, starts the level, touches the landing spot and waits 3 seconds. Landing
    /// shows that the parking bar is done and the rope controls are shown by then.
    /// </summary>
    static void Land() => Play("GameController Skip", "GameController StartGame", "enter", "wait 3");

    /// <summary>
    /// Looked up again on every use, because a scene load replaces every object.
    /// </summary>
    static Mainmenu Menu => (Mainmenu)Host.Script("Mainmenu");
    static GameController Game => (GameController)Host.Script("GameController");
    /// <summary>
    /// activeSelf, not activeInHierarchy, so an object under a hidden parent still counts as shown.
    /// </summary>
    static bool[] Shown(GameObject[] objects) => objects.Select(o => o.activeSelf).ToArray();

    [Fact]
    public void FlightButtonsWriteTheirValues()
    {
        Open(1);
        Play("GameController Skip", "GameController StartGame");
        var buttons = new[]
        {
            ("VerticalUp", "Vertical", 0.35f), ("VerticalDown", "Vertical", -0.01f), ("Verticalnull", "Vertical", 0f),
            ("HorizontalRight", "Horizontal", 0.2f), ("HorizontalLeft", "Horizontal", -0.2f), ("Horizontalnull", "Horizontal", 0f),
            ("MouseXLeft", "MouseX", 0.05f), ("MouseXRight", "MouseX", -0.05f), ("MouseXnull", "MouseX", 0f),
            ("MouseYUp", "MouseY", 0.05f), ("MouseYDown", "MouseY", -0.05f), ("MouseYnull", "MouseY", 0f),
        };
        // Both control scripts must write the same twelve values.
        foreach (var script in new[] { "HeliControls1", "HeliControls" })
        {
            foreach (var (button, key, value) in buttons)
            {
                // Seeded with 9, so a button that writes nothing leaves 9 and fails the assert.
                PlayerPrefs.SetFloat(key, 9f);
                Play(script + " " + button);
                Assert.Equal(value, PlayerPrefs.GetFloat(key, 9f));
            }
        }
    }

    [Fact]
    public void OpenMenu()
    {
        // Levelunlocked 6 unlocks levels 0 to 6: buttons up to 6 are usable and the rest show
        // their lock child.
        Open(0, ("Score", 500), ("Levelunlocked", 6), ("Sound", 0));
        var menu = Menu;
        // Two seconds lets the menu's opening tweens finish, so Title and Playbtn have reached
        // their target positions.
        Play("wait 2");
        Assert.Equal("500", menu.ScoreText.text);
        for (int i = 0; i < 15; i++)
        {
            Assert.Equal(i <= 6, menu.levelobj[i].GetComponent<Button>().enabled);
            Assert.Equal(i > 6, menu.levelobj[i].transform.GetChild(0).gameObject.activeSelf);
        }
        Assert.Equal(menu.Titlepos.transform.position, menu.Title.transform.position);
        Assert.Equal(menu.Playbtnpos.transform.position, menu.Playbtn.transform.position);
        // The Play button's scale has moved away from (1, 1, 1).
        Assert.NotEqual(new Vector3(1, 1, 1), menu.Playbtn.transform.localScale);
        Assert.Same(menu.onoff[1], menu.Soundbtn.GetComponent<Image>().sprite);
        // Sound 0 leaves the camera's listener disabled.
        Assert.False(GameObject.Find("Camera").GetComponent<AudioListener>().enabled);
    }

    /// <summary>
    /// The page shown follows the saved level by fives: 4 gives page 0, 9 page 1, 14 page 2, and 15
    /// page 0 again.
    /// </summary>
    [Theory]
    [InlineData(4, 0)]
    [InlineData(9, 1)]
    [InlineData(14, 2)]
    [InlineData(15, 0)]
    public void LevelPageFollowsSelectedLevel(int level, int page)
    {
        Open(0, ("Selectedlevel", level));
        Play("Mainmenu play", "Mainmenu vehicleselect");
        Assert.Equal(new[] { 0, 1, 2 }.Select(p => p == page), Shown(Menu.Levels));
    }

    [Fact]
    public void PlayShowsTheSavedHelicopter()
    {
        // The saved helicopter 1 is shown with its Buy button and price, because it is not owned
        // yet.
        Open(0, ("Vehicle", 1));
        var menu = Menu;
        Play("Mainmenu play");
        Assert.Equal(new[] { false, true, false, false, false, false }, Shown(menu.Panels));
        Assert.Equal(new[] { false, true, false }, Shown(menu.Vehicle));
        Assert.Equal(new[] { false, true }, Shown(menu.Buybtn));
        Assert.Equal("$ : 1500", menu.vehiclepricetxt.text);
        Assert.True(menu.Cams[1].activeSelf);
        // Helicopter 0 costs nothing, so going back to it shows Owned instead of Buy.
        Play("Mainmenu PreviousVehicle");
        Assert.Equal(new[] { true, false }, Shown(menu.Buybtn));
    }

    [Fact]
    public void HelicoptersWrapAtBothEnds()
    {
        Open(0);
        var menu = Menu;
        // Previous from helicopter 0 wraps to 2, and Next from 2 wraps back to 0.
        Play("Mainmenu play", "Mainmenu PreviousVehicle");
        Assert.Equal(new[] { false, false, true }, Shown(menu.Vehicle));
        Play("Mainmenu NextVehicle");
        Assert.Equal(new[] { true, false, false }, Shown(menu.Vehicle));
    }

    [Fact]
    public void BuyAHelicopter()
    {
        Open(0, ("Score", 2000));
        var menu = Menu;
        // Next moves to helicopter 1, whose price of 1500 leaves 2000 - 1500 = 500.
        Play("Mainmenu play", "Mainmenu NextVehicle", "Mainmenu buyvhicle");
        Assert.Equal(500, PlayerPrefs.GetInt("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicleunlocked1"));
        Assert.Equal(new[] { true, false }, Shown(menu.Buybtn));
        Assert.Equal("500", menu.ScoreText.text);
    }

    [Fact]
    public void BuyWithTooLittleScore()
    {
        Open(0, ("Score", 100));
        var menu = Menu;
        // 100 is less than 1500, so the error shows and neither the score nor the unlock key
        // changes.
        Play("Mainmenu play", "Mainmenu NextVehicle", "Mainmenu buyvhicle");
        Assert.True(menu.Errortext.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("Score"));
        Assert.Equal(0, PlayerPrefs.GetInt("Vehicleunlocked1"));
        // The error hides itself within two seconds; charactererrorclose hides it at once.
        Play("wait 2");
        Assert.False(menu.Errortext.activeSelf);
        Play("Mainmenu buyvhicle", "Mainmenu charactererrorclose");
        Assert.False(menu.Errortext.activeSelf);
    }

    [Fact]
    public void ChooseTheHelicopter()
    {
        Open(0, ("Selectedlevel", 12));
        var menu = Menu;
        // Selectedlevel 12 opens level page 12 / 5 = 2. Choosing also prints one ad request.
        var printed = Printed("Mainmenu play", "Mainmenu NextVehicle", "Mainmenu vehicleselect");
        Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
        Assert.Equal(new[] { false, false, true, false, false, false }, Shown(menu.Panels));
        Assert.Equal(new[] { false, false, true }, Shown(menu.Levels));
        Assert.True(menu.Cams[0].activeSelf);
        Assert.Contains("interstitial", printed);
    }

    [Fact]
    public void LevelPagesWrapAtBothEnds()
    {
        Open(0);
        var menu = Menu;
        Play("Mainmenu play", "Mainmenu vehicleselect", "Mainmenu PreviousLevel");
        Assert.Equal(new[] { false, false, true }, Shown(menu.Levels));
        Play("Mainmenu NextLevel");
        Assert.Equal(new[] { true, false, false }, Shown(menu.Levels));
    }

    [Fact]
    public void PickALevel()
    {
        Open(0);
        var menu = Menu;
        // Levelbtn 3 saves the level and shows the Loading panel. The game scene then loads at the
        // end of the frame, and Host runs its first frame, so Game already exists.
        Play("Mainmenu play", "Mainmenu vehicleselect", "Mainmenu Levelbtn 3");
        Assert.Equal(3, PlayerPrefs.GetInt("Selectedlevel"));
        Assert.True(menu.Panels[3].activeSelf);
        Assert.Equal(3, Game.Levelno);
        Assert.True(Game.Levels[3].activeSelf);
        // Selectlevel loads the game at the saved level without going through the level buttons.
        Open(0, ("Selectedlevel", 2));
        Play("Mainmenu Selectlevel");
        Assert.Equal(2, Game.Levelno);
    }

    [Fact]
    public void BackFromHelicopterAndLevelChoice()
    {
        Open(0);
        var menu = Menu;
        Play("Mainmenu play", "Mainmenu backvehicle");
        Assert.Equal(new[] { true, false, false, false, false, false }, Shown(menu.Panels));
        Assert.Equal(new[] { true, false }, Shown(menu.Cams));
        // backlevel returns to the helicopter choice with the helicopter camera.
        Play("Mainmenu play", "Mainmenu vehicleselect", "Mainmenu backlevel");
        Assert.Equal(new[] { false, true, false, false, false, false }, Shown(menu.Panels));
        Assert.Equal(new[] { false, true }, Shown(menu.Cams));
    }

    [Fact]
    public void SettingsAndControls()
    {
        Open(0);
        var menu = Menu;
        // The settings panel stays open for about a second after a control choice, then closes.
        Play("Mainmenu Setting", "Mainmenu controlsaccel");
        Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
        Assert.True(menu.Panels[5].activeSelf);
        Play("wait 1");
        Assert.False(menu.Panels[5].activeSelf);
        Play("Mainmenu Setting", "Mainmenu controlssteer", "wait 1");
        // The default 9 proves that the key was written as 0 and not left missing.
        Assert.Equal(0, PlayerPrefs.GetInt("Controls", 9));
        Assert.False(menu.Panels[5].activeSelf);
        Play("Mainmenu Setting", "Mainmenu backSetting");
        Assert.False(menu.Panels[5].activeSelf);
    }

    [Fact]
    public void SoundOnAndOff()
    {
        Open(0);
        var menu = Menu;
        var listener = GameObject.Find("Camera").GetComponent<AudioListener>();
        // The first press turns sound off from its starting state: Sound and Music become 0, the
        // music object hides and the listener is disabled.
        Play("Mainmenu Setting", "Mainmenu Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound", 9));
        Assert.Equal(0, PlayerPrefs.GetInt("Music", 9));
        Assert.False(menu.Musicobj.activeSelf);
        Assert.Same(menu.onoff[1], menu.Soundbtn.GetComponent<Image>().sprite);
        Assert.False(listener.enabled);
        Play("wait 1");
        Assert.False(menu.Panels[5].activeSelf);
        // A second press turns everything back on and switches to the sound-on sprite.
        Play("Mainmenu Sound");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.True(menu.Musicobj.activeSelf);
        Assert.Same(menu.onoff[0], menu.Soundbtn.GetComponent<Image>().sprite);
        Assert.True(listener.enabled);
    }

    [Fact]
    public void ClicksAreSilentWhileSoundIsOff()
    {
        // Score 5000 lets buyvhicle succeed, so its own branch runs too. Levelbtn comes last
        // because it loads the game scene; menu still refers to the old menu's objects.
        Open(0, ("Sound", 0), ("Score", 5000));
        var menu = Menu;
        foreach (var button in new[] { "play", "NextVehicle", "PreviousVehicle", "buyvhicle", "backvehicle", "play", "vehicleselect",
            "NextLevel", "PreviousLevel", "backlevel", "Setting", "controlsaccel", "controlssteer", "backSetting", "More", "Rateus",
            "Watchvideo", "Leaderboard", "Exit", "noexit", "Exitconfirmation", "yesexit" })
        {
            Play("Mainmenu " + button);
        }
        Play("Mainmenu Levelbtn 0");
        Assert.False(menu.Soundobj.isPlaying);
    }

    [Fact]
    public void ExitConfirmation()
    {
        Open(0);
        var menu = Menu;
        var quit = false;
        // The handler is removed again so the static event keeps no handler from this test.
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        // Escape opens the exit confirmation, and a second Escape closes it.
        Play("key Escape");
        Assert.True(menu.Panels[4].activeSelf);
        Play("key Escape");
        Assert.False(menu.Panels[4].activeSelf);
        Play("Mainmenu Exit");
        Assert.True(menu.Panels[4].activeSelf);
        Play("Mainmenu noexit");
        Assert.False(menu.Panels[4].activeSelf);
        Assert.False(quit);
        // Only yesexit raises Application.quitting.
        Play("Mainmenu Exitconfirmation", "Mainmenu yesexit");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void StoreLinks()
    {
        Open(0);
        var menu = Menu;
        var printed = Printed("Mainmenu More", "Mainmenu Rateus");
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=" + menu.AccountName, printed);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?" + menu.PackageName, printed);
    }

    [Fact]
    public void RewardPaysOnce()
    {
        // rewardvdo 1 pays 300 once (100 becomes 400) and resets the key to 0.
        Open(0, ("Score", 100), ("rewardvdo", 1));
        Play("wait 0.5");
        Assert.Equal(400, PlayerPrefs.GetInt("Score"));
        Assert.Equal(0, PlayerPrefs.GetInt("rewardvdo", 9));
        // A value of 2 pays nothing and is reset to 0 as well.
        PlayerPrefs.SetInt("rewardvdo", 2);
        Play("wait 0.5");
        Assert.Equal(400, PlayerPrefs.GetInt("Score"));
        Assert.Equal(0, PlayerPrefs.GetInt("rewardvdo", 9));
    }

    [Fact]
    public void WatchVideoAndLeaderboardClick()
    {
        foreach (var button in new[] { "Watchvideo", "Leaderboard" })
        {
            // A fresh menu for each button, so a sound left playing by the first button cannot
            // pass the second.
            Open(0);
            var menu = Menu;
            Play("Mainmenu " + button);
            Assert.True(menu.Soundobj.isPlaying);
        }
    }

    [Fact]
    public void LevelStart()
    {
        // Level 5 with helicopter 2: the timer starts at LevelsTime[5] = 110 and the objective
        // text comes from Levelobjective.
        Open(1, ("Selectedlevel", 5), ("Vehicle", 2));
        var game = Game;
        var manager = game.Levels[5].GetComponent<LevelManager1>();
        var rope = game.GetComponent<RopeControllerRealisticNoSpring>();
        Assert.True(game.Levels[5].activeSelf);
        Assert.True(game.Helicopter[2].activeSelf);
        Assert.Equal(game.LevelsTime[5], game.Gametime);
        Assert.Equal(game.Levelobjective[5], game.Objectivetext.text);
        Assert.Equal(0, game.parkingslider.fillAmount);
        // After start, the slots chosen by HeliPos and CagePos have the same positions as slot 0,
        // although Scenes placed every slot at a different spot.
        Assert.Equal(game.Helipos[manager.HeliPos].transform.position, game.Helipos[0].transform.position);
        Assert.Equal(game.Cagepos[manager.CagePos].transform.position, game.Cagepos[0].transform.position);
        Assert.Null(rope.whatTheRopeIsConnectedTo);
        // The rope is connected to the selected helicopter's anchor within the first second.
        Play("wait 1");
        Assert.Same(game.ropes[2].transform, rope.whatTheRopeIsConnectedTo);
    }

    [Fact]
    public void IntroEndsOrIsSkipped()
    {
        Open(1);
        var game = Game;
        // The intro lasts 3 seconds: at 2.9 the intro camera is still on, and by 3.1 the main
        // camera and the Start panel are shown.
        Play("wait 2.9");
        Assert.True(game.Cameras[2].activeSelf);
        Assert.False(game.Panels[4].activeSelf);
        Play("wait 0.2");
        Assert.Equal(new[] { true, false, false }, Shown(game.Cameras));
        Assert.True(game.Panels[4].activeSelf);
        Assert.False(game.Skipbutton.activeSelf);
        Open(1);
        game = Game;
        // Skip ends the intro at once.
        Play("GameController Skip");
        Assert.False(game.Cameras[2].activeSelf);
        Assert.True(game.Panels[4].activeSelf);
    }

    [Fact]
    public void StartGame()
    {
        Open(1, ("Selectedlevel", 2));
        var game = Game;
        var manager = game.Levels[2].GetComponent<LevelManager1>();
        var flightButtons = game.Controls[0].GetComponent<HeliControls>().HelicopterControls;
        Play("GameController Skip", "GameController StartGame");
        Assert.True(game.Controls[0].activeSelf);
        Assert.True(game.Cameras[0].activeSelf);
        Assert.True(game.Arrow.activeSelf);
        Assert.True(game.Animals[manager.AnimalNo].activeSelf);
        Assert.True(game.Helicopter[0].transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(new[] { true, false, false, false, false, false, true }, Shown(game.Panels));
        Assert.False(flightButtons.activeSelf);
        // After 1.5 seconds the HUD shows 80 - 2 = "78" for level 2, and the flight buttons appear
        // between 1.5 and 2.1 seconds.
        Play("wait 1.5");
        Assert.Equal((game.LevelsTime[2] - 2).ToString(), game.Timetext.text);
        Play("wait 0.6");
        Assert.True(flightButtons.activeSelf);
    }

    [Fact]
    public void Dashboard()
    {
        Open(1);
        var game = Game;
        // Each number reaches the method as its single argument, converted by Host's Value.
        Play("GameController Altitude 120", "GameController AirSpeed 80", "GameController GyroscopeDegree 5",
            "GameController PitchDegree 6", "GameController YawTorque 7", "GameController RollTorque 8");
        // Altitude shows the bare number; the other labels put a caption line before it.
        Assert.Equal("120", game.HeliDashboardAltitude.text);
        Assert.Equal("Air Speed\n80", game.HeliDashboardAirSpeed.text);
        Assert.Equal("GyroscopeDegree\n5", game.HeliDashboardGyroscopeDegree.text);
        Assert.Equal("Pitch Degree\n6", game.HeliDashboardPitchDegree.text);
        Assert.Equal("Yaw Torque\n7", game.HeliDashboardYawTorque.text);
        Assert.Equal("Roll Torque\n8", game.HeliDashboardRollTorque.text);
    }

    [Fact]
    public void TimeOut()
    {
        Open(1);
        var game = Game;
        Play("GameController Skip", "GameController StartGame");
        // 61 seconds passes the 60-second limit of level 0. Exactly one ad request must be
        // printed, even though the wait keeps running frames after the failure.
        var printed = Printed("wait " + (game.LevelsTime[0] + 1));
        Assert.True(game.Panels[3].activeSelf);
        Assert.False(game.Panels[0].activeSelf);
        Assert.False(game.Controls[0].activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Single(printed.Split('\n'), line => line.Contains("interstitial"));
    }

    [Fact]
    public void PauseAndResume()
    {
        Open(1);
        var game = Game;
        // Pause sets timeScale to 0, so the following wait leaves Gametime unchanged.
        Play("GameController Skip", "GameController StartGame", "wait 1", "GameController Pause");
        var left = game.Gametime;
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { false, true, false, false, false, false, false }, Shown(game.Panels));
        Assert.False(game.Controls[0].activeSelf);
        Play("wait 1");
        Assert.Equal(left, game.Gametime);
        Play("GameController Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { true, false, false, false, false, false, true }, Shown(game.Panels));
        Assert.True(game.Controls[0].activeSelf);
        // Once resumed, the timer counts down again.
        Assert.True(game.Gametime < left);
    }

    [Fact]
    public void Landing()
    {
        Open(1, ("Selectedlevel", 3));
        var game = Game;
        var manager = game.Levels[3].GetComponent<LevelManager1>();
        // Level 3 after 1.5 seconds on the landing spot: the bar is shown and partly filled.
        Play("GameController Skip", "GameController StartGame", "enter", "wait 1.5");
        Assert.True(game.parkingslider.gameObject.activeSelf);
        Assert.InRange(game.parkingslider.fillAmount, 0.01f, 0.95f);
        // "btn active" is printed once during the next 3 seconds, and landing then holds the
        // helicopter, shows the rope controls and camera, plays the animal and hides the scenery.
        Assert.Single(Printed("wait 3").Split('\n'), line => line.Contains("btn active"));
        Assert.False(game.parkingslider.gameObject.activeSelf);
        Assert.True(game.Helicopter[0].GetComponent<Rigidbody>().isKinematic);
        Assert.True(game.Controls[1].activeSelf);
        Assert.True(game.heliCams[3].activeSelf);
        Assert.True(game.Animals[manager.AnimalNo].GetComponent<AudioSource>().enabled);
        Assert.False(game.Levels[3].transform.GetChild(0).gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(16)]
    public void LeavingEarlyStopsTheFill(int level)
    {
        Open(1, ("Selectedlevel", level));
        var game = Game;
        // "LevelManager2 StartGame" acts only on level 16. For levels 1 and 2 it just prints "No
        // active" and runs a frame.
        Play("GameController Skip", "GameController StartGame", "LevelManager2 StartGame", "enter", "wait 0.3", "exit");
        // Leaving after 0.3 seconds hides the bar, and it stays empty and hidden without landing.
        Assert.False(game.parkingslider.gameObject.activeSelf);
        Play("wait 2");
        Assert.False(game.parkingslider.gameObject.activeSelf);
        Assert.Equal(0, game.parkingslider.fillAmount);
        Assert.False(game.Helicopter[0].GetComponent<Rigidbody>().isKinematic);
        Assert.False(game.Controls[1].activeSelf);
    }

    [Fact]
    public void Rescue()
    {
        Open(1, ("Selectedlevel", 2), ("Levelunlocked", 2));
        var game = Game;
        var rope = game.GetComponent<RopeControllerRealisticNoSpring>();
        Land();
        Play("GameController attach");
        Assert.True(game.bucketattached);
        Assert.Equal(new[] { false, false }, Shown(game.Controls));
        // Ten sections of 1 unit hang the load 10 below the anchor.
        Assert.Equal(game.ropes[0].transform.position - new Vector3(0, 10, 0), rope.whatIsHangingFromTheRope.position);
        // The half second of pause does not count: the win panel is not shown after 3.4 seconds of
        // play but is shown by 3.6.
        Play("GameController Pause", "wait 0.5", "GameController Resume", "wait 3.4");
        Assert.False(game.Panels[2].activeSelf);
        var printed = Printed("wait 0.2");
        Assert.True(game.Panels[2].activeSelf);
        // A score of 750 is saved and shown. TimeTaken is the time limit minus the whole seconds
        // left.
        Assert.Equal(750, PlayerPrefs.GetInt("Score"));
        Assert.Equal("750", game.Scoretext.text);
        Assert.Equal("750", game.TotalScoretext.text);
        Assert.Equal((game.LevelsTime[2] - (int)game.Gametime).ToString(), game.TimeTakentext.text);
        // Winning level 2 with Levelunlocked 2 raises it to 3.
        Assert.Equal(3, PlayerPrefs.GetInt("Levelunlocked"));
        Assert.Single(printed.Split('\n'), line => line.Contains("interstitial"));
    }

    [Fact]
    public void ReplayingAnOlderLevelUnlocksNothing()
    {
        Open(1, ("Selectedlevel", 2), ("Levelunlocked", 5));
        Land();
        Play("GameController attach", "wait 3.6");
        Assert.True(Game.Panels[2].activeSelf);
        // Winning a level below Levelunlocked 5 leaves the value at 5.
        Assert.Equal(5, PlayerPrefs.GetInt("Levelunlocked"));
    }

    [Fact]
    public void CarryAndDrop()
    {
        Open(1, ("Selectedlevel", 16));
        var game = Game;
        var load = game.GetComponent<RopeControllerRealisticNoSpring>().whatIsHangingFromTheRope;
        var body = game.Helicopter[0].GetComponent<Rigidbody>();
        Play("wait 1.1");
        // Before the start the load hangs 5 below the anchor, not 10, and the helicopter is held.
        Assert.Equal(game.ropes[0].transform.position - new Vector3(0, 5, 0), load.position);
        Assert.True(body.isKinematic);
        Play("GameController Skip", "GameController StartGame", "LevelManager2 StartGame");
        Assert.False(body.isKinematic);
        // The rope controls appear between 1.5 and 2.25 seconds on the spot.
        Play("enter", "wait 1.5");
        Assert.False(game.Controls[1].activeSelf);
        Play("wait 0.75");
        Assert.True(game.Controls[1].activeSelf);
        Assert.True(game.Cameras[1].activeSelf);
        Assert.False(game.Panels[2].activeSelf);
        // Setting enabled through Host's property path calls OnDisable, which lets the load go.
        // The load then has its own Rigidbody, and the win panel appears between 3.4 and 3.6
        // seconds of play.
        Play("RopeControllerRealisticNoSpring enabled false", "GameController Pause", "wait 0.5", "GameController Resume", "wait 3.4");
        Assert.NotNull(load.GetComponent<Rigidbody>());
        Assert.False(game.Panels[2].activeSelf);
        Play("wait 0.2");
        Assert.True(game.Panels[2].activeSelf);
        // Carrying and dropping the load scores 4250.
        Assert.Equal(4250, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void RestartMainMenuAndNext()
    {
        Open(1, ("Selectedlevel", 3));
        var game = Game;
        // Restart reloads the game scene, giving a new GameController at the same level, and sets
        // timeScale back to 1 after the pause.
        Play("GameController Pause", "GameController Restart");
        Assert.NotSame(game, Game);
        Assert.Equal(3, Game.Levelno);
        Assert.Equal(1, Time.timeScale);
        Play("GameController Next");
        Assert.Equal(4, Game.Levelno);
        Play("GameController MainMenu");
        Assert.NotNull(Menu);
    }

    [Fact]
    public void NextStaysOnTheLastLevel()
    {
        Open(1, ("Selectedlevel", 16));
        // Level 16 is the last, so Next reloads it instead of moving on.
        Play("GameController Next");
        Assert.Equal(16, Game.Levelno);
    }

    [Fact]
    public void WaterBucket()
    {
        Open(1, ("Vehicle", 1));
        var game = Game;
        Land();
        // With helicopter 1, the bucket command shows that helicopter's waterfall and hides the
        // rope controls.
        Play("GameController attachdetatchbucket");
        Assert.True(game.Waterfall[1].activeSelf);
        Assert.False(game.Controls[1].activeSelf);
    }

    [Fact]
    public void Effects()
    {
        Open(1, ("Selectedlevel", 4));
        // Child 1 of the level is Effects, whose child 0 holds the Emitter.
        var emitter = Game.Levels[4].transform.GetChild(1).GetChild(0).GetComponent<EllipsoidParticleEmitter>();
        Play("GameController f1");
        Assert.Equal((200f, 300f), (emitter.minEmission, emitter.maxEmission));
        Play("GameController f2");
        Assert.Equal((50f, 100f), (emitter.minEmission, emitter.maxEmission));
    }

    [Fact]
    public void PathGizmos()
    {
        Open(1);
        // Transform enumerates its children, so this gives the four waypoint positions in order.
        var points = Host.Script("Gizmopathscript").transform.Cast<Transform>().Select(t => t.position).ToList();
        var printed = Printed("gizmos");
        for (int i = 1; i < points.Count; i++)
        {
            Assert.Contains($"Gizmo line {points[i - 1]} to {points[i]}, {Color.blue}", printed);
            Assert.Contains($"Gizmo wire sphere at {points[i]}, radius 0.3", printed);
        }
        // The first point gets a line but no sphere: spheres are drawn from the second point on.
        Assert.DoesNotContain($"sphere at {points[0]},", printed);
    }
}
