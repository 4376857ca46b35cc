/*
 * Runs one helicopter level from load to result. Start reads the chosen level and helicopter
 * indexes from PlayerPrefs, switches on the matching entries of Levels and Helicopter, and loads
 * the level's time and objective. Update counts the time down once timeon is set and copies the
 * dashboard numbers into their texts. UI calls move play along: StartAnimcomp (or Skip) ends the
 * intro, StartGame hands the level to LevelManager1 and starts the clock, Pause and Resume freeze
 * and unfreeze time, and Complete or Fail freeze time and show a result panel. Restart, MainMenu
 * and Next destroy the level roots and reload a scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

    /// <summary>
    /// Panel slots are fixed by index across the methods: 0 and 6 are shown during play, 1 on
    /// pause, 2 on complete, 3 on fail and 4 before StartGame. Slot 5 is not touched here.
    /// </summary>
    public GameObject[] Panels;
    /// <summary>
    /// Controls[0] is hidden by Pause, Complete and Fail and shown again by Resume; Controls[1] is
    /// hidden by attachdetatchbucket.
    /// </summary>
    public GameObject[] Controls;

    /// <summary>
    /// One root object per level, indexed by Levelno. Start activates only the selected one. f1 and
    /// f2 expect a particle emitter at child 1, child 0 of each root. Next uses the array length as
    /// the number of levels.
    /// </summary>
    public GameObject[] Levels;

    /// <summary>
    /// Indexed by HeliSelected. StartGame also turns on each entry's first child.
    /// </summary>
    public GameObject[] Helicopter;

    public GameObject[] Helipos;
    public GameObject[] Cagepos;

    public GameObject Cams;

    /// <summary>
    /// StartAnimcomp switches from Cameras[2] to Cameras[0].
    /// </summary>
    public GameObject[] Cameras;

    public GameObject[] heliCams;

    public GameObject Arrow;

    public GameObject[] Animals;


    /// <summary>
    /// Seconds allowed per level, indexed by Levelno. The value seeds Gametime in Start and is the
    /// baseline for the time-taken figure in Complete.
    /// </summary>
    public int[] LevelsTime;

    /// <summary>
    /// Start overwrites this from the "Vehicle" key, so the print at the top of Start shows the
    /// Inspector value, not the loaded one.
    /// </summary>
    public int HeliSelected;

    /// <summary>
    /// Indexed by HeliSelected and switched on by attachdetatchbucket.
    /// </summary>
    public GameObject[] Waterfall;

    /// <summary>
    /// While this stays true, Update schedules another Fail one second ahead on every frame.
    /// </summary>
    public bool Failbool;

    /// <summary>
    /// Indexed by HeliSelected; its transform becomes the rope's attachment point in setrope.
    /// </summary>
    public GameObject[] ropes;

    /// <summary>
    /// Cleared to an empty fill in Start.
    /// </summary>
    public Image parkingslider;

    public GameObject Skipbutton;

    public Text HeliDashboardAltitude;

    public Text HeliDashboardAirSpeed;

    public Text HeliDashboardGyroscopeDegree;

    public Text HeliDashboardPitchDegree;

    public Text HeliDashboardYawTorque;

    public Text HeliDashboardRollTorque;

    /// <summary>
    /// Update writes this and the five values below into the dashboard texts on every frame, so a
    /// new value shows on the next frame.
    /// </summary>
    public int Altitude ;

    public int AirSpeed ;

    public  int GyroscopeDegree ;

    public int PitchDegree ;

    public int YawTorque ;

    public  int RollTorque ;

    /// <summary>
    /// Objective strings indexed by Levelno; it must hold an entry for every level that can be
    /// selected.
    /// </summary>
    public string[] Levelobjective;

    /// <summary>
    /// Loaded from "Selectedlevel" with no default, so a missing key gives level 0.
    /// </summary>
    public int Levelno;

    /// <summary>
    /// Seconds left, as a float so that per-frame deltas add up exactly; it only decreases while
    /// timeon is true.
    /// </summary>
    public float Gametime;

    public Text Objectivetext;

    public Text Timetext;

    public Text Scoretext;

    public Text TimeTakentext;

    public Text TotalScoretext;

    public AudioClip Cagesound;
    public AudioSource SourceAudio;

    /// <summary>
    /// Set by StartGame. Pause freezes the countdown through timeScale rather than by clearing this
    /// flag.
    /// </summary>
    public bool timeon;

    /// <summary>
    /// attach only enables the rope controller while this is false.
    /// </summary>
    public bool bucketattached;



    /// <summary>
    /// Set in Start, so it is not available to other scripts before this component's Start has run.
    /// </summary>
    public static GameController _instance;


    void Start()
    {

        print("heliiiiiii" + HeliSelected);
        // Time.timeScale is global and stays at 0 across a scene load after Pause, Complete or
        // Fail, so it is reset here as well.
        Time.timeScale = 1f;

        _instance = this;

        Failbool = false;

        // Must be loaded before the Helicopter lookup below; an index outside the array throws.
        HeliSelected = PlayerPrefs.GetInt("Vehicle", 0);


        // This index is used for Levels, LevelsTime and Levelobjective, so all three arrays must
        // be at least this long.
        Levelno = PlayerPrefs.GetInt("Selectedlevel");

        Levels[Levelno].SetActive(true);

        Helicopter[HeliSelected].SetActive(true);

        Gametime = LevelsTime[Levelno];

        parkingslider.fillAmount = 0f;
        Objectivetext.text = Levelobjective[Levelno];

        // Invoke uses scaled time, so setrope runs one second after the level starts, provided
        // RopeControllerRealisticNoSpring._instance exists by then.
        Invoke("setrope", 1f);
    }
    void setrope()
    {
        // Points the rope at the anchor of the selected helicopter.
        RopeControllerRealisticNoSpring._instance.whatTheRopeIsConnectedTo = ropes[HeliSelected].transform;
    }
    void Update()
    {
        if (timeon)
        {
            // Time.deltaTime is 0 while timeScale is 0, so a paused game does not lose time.
            Gametime -= Time.deltaTime;
            // The cast truncates toward zero: 12.7 shows "12", and -0.4 still shows "0".
            Timetext.text = string.Empty + (int)Gametime;
        }

        // This check does not depend on timeon. Once the time is at or below zero, Fail is called
        // once: the loss panel that it shows ends the check.
        if (Gametime <= 0f && !Panels[3].activeSelf)
        {
            Fail();
        }

        if (Failbool == true)
        {
            Invoke("Fail", 1f);
        }

        // Altitude is shown as a bare number, while the other five get a label line above the
        // value.
        HeliDashboardAltitude.text = Altitude + string.Empty;
        HeliDashboardAirSpeed.text = "Air Speed" + "\n" + AirSpeed;
        HeliDashboardGyroscopeDegree.text = "GyroscopeDegree" + "\n" + GyroscopeDegree;
        HeliDashboardPitchDegree.text = "Pitch Degree" + "\n" + PitchDegree;
        HeliDashboardYawTorque.text = "Yaw Torque" + "\n" + YawTorque;
        HeliDashboardRollTorque.text = "Roll Torque" + "\n" + RollTorque;

    }

    /// <summary>
    /// Raises the current level's emitter to 200–300 particles for Levelno 0 to 20 by walking child
    /// 1, child 0 of that level's root. Any other Levelno changes nothing. f2 sets the same emitter
    /// back to the lower range.
    /// </summary>
    public void f1()
    {
        if (Levelno == 0)
        {
            Levels[0].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[0].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 1)
        {
            Levels[1].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[1].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 2)
        {
            Levels[2].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[2].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 3)
        {
            Levels[3].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[3].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 4)
        {
            Levels[4].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[4].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 5)
        {
            Levels[5].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[5].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }

        else if (Levelno == 6)
        {
            Levels[6].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[6].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 7)
        {
            Levels[7].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[7].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 8)
        {
            Levels[8].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[8].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 9)
        {
            Levels[9].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[9].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 10)
        {
            Levels[10].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[10].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }

        else if (Levelno == 11)
        {
            Levels[11].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[11].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 12)
        {
            Levels[12].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[12].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 13)
        {
            Levels[13].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[13].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 14)
        {
            Levels[14].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[14].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 15)
        {
            Levels[15].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[15].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 16)
        {
            Levels[16].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[16].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }

        else if (Levelno == 17)
        {
            Levels[17].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[17].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 18)
        {
            Levels[18].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[18].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 19)
        {
            Levels[19].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[19].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }
        else if (Levelno == 20)
        {
            Levels[20].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 200;
            Levels[20].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 300;
        }



    }
    /// <summary>
    /// Lowers the current level's emitter to 50–100 particles, along the same child path and for
    /// the same Levelno range as f1.
    /// </summary>
    public void f2()
    {
        if (Levelno == 0)
        {
            Levels[0].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[0].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 1)
        {
            Levels[1].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[1].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 2)
        {
            Levels[2].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[2].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 3)
        {
            Levels[3].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[3].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 4)
        {
            Levels[4].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[4].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }

        else if (Levelno == 5)
        {
            Levels[5].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[5].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 6)
        {
            Levels[6].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[6].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }


        else if (Levelno == 7)
        {
            Levels[7].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[7].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 8)
        {
            Levels[8].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[8].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }

        else if (Levelno == 9)
        {
            Levels[9].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[9].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 10)
        {
            Levels[10].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[10].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }


        else if (Levelno == 11)
        {
            Levels[11].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[11].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 12)
        {
            Levels[12].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[12].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }

        else if (Levelno == 13)
        {
            Levels[13].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[13].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 14)
        {
            Levels[14].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[14].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 15)
        {
            Levels[15].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[15].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }

        else if (Levelno == 16)
        {
            Levels[16].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[16].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 17)
        {
            Levels[17].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[17].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }

        else if (Levelno == 18)
        {
            Levels[18].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[18].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 19)
        {
            Levels[19].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[19].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }
        else if (Levelno == 20)
        {
            Levels[20].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().minEmission = 50;
            Levels[20].transform.GetChild(1).transform.GetChild(0).GetComponent<EllipsoidParticleEmitter>().maxEmission = 100;
        }



    }
    /// <summary>
    /// Activates the selected helicopter and its Waterfall entry, then hides Controls[1].
    /// </summary>
    public void attachdetatchbucket()
    {
        Helicopter[HeliSelected].SetActive(true);

        Waterfall[HeliSelected].SetActive(true);

        print("heli" + HeliSelected);
        Controls[1].SetActive(false);
    }

    /// <summary>
    /// Enables the RopeControllerRealisticNoSpring found on this same GameObject. The method only
    /// reads bucketattached and does not set it.
    /// </summary>
    public void attach()
    {
        if(bucketattached==false)
        gameObject.GetComponent<RopeControllerRealisticNoSpring>().enabled =true;
    }

    /// <summary>
    /// Ends the intro: shows the pre-start panel, hides the skip button and switches from
    /// Cameras[2] to Cameras[0]. Skip calls this too, so both paths leave the same state.
    /// </summary>
    public void StartAnimcomp()
    {
        Panels[4].SetActive(true);

        Skipbutton.SetActive(false);

        Cameras[2].SetActive(false);

        Cameras[0].SetActive(true);
    }

    /// <summary>
    /// For Levelno 0 to 15 each branch makes the same LevelManager1.inst.StartGame call. For 16 and
    /// above no branch matches, but the panel, helicopter and timer steps below still run.
    /// </summary>
    public void StartGame()
    {
        if (Levelno == 0)
        {
            LevelManager1.inst.StartGame();
        }

        else if (Levelno == 1)
        {
            LevelManager1.inst.StartGame();
        }
        else if (Levelno == 2)
        {
            LevelManager1.inst.StartGame();
        }
        else if (Levelno == 3)
        {
            LevelManager1.inst.StartGame();
        }
        else if (Levelno == 4)
        {
            LevelManager1.inst.StartGame();
        }

        else if (Levelno == 5)
        {
            LevelManager1.inst.StartGame();
        }

        else if (Levelno == 6)
        {
            LevelManager1.inst.StartGame();
        }
        else if (Levelno == 7)
        {
            LevelManager1.inst.StartGame();
        }
        else if (Levelno == 8)
        {
            LevelManager1.inst.StartGame();
        }
        else if (Levelno == 9)
        {
            LevelManager1.inst.StartGame();
        }

        else if (Levelno == 10)
        {
            LevelManager1.inst.StartGame();
        }
        else if (Levelno == 11)
        {
            LevelManager1.inst.StartGame();
        }
        else if (Levelno == 12)
        {
            LevelManager1.inst.StartGame();
        }
        else if (Levelno == 13)
        {
            LevelManager1.inst.StartGame();
        }
        else if (Levelno == 14)
        {
            LevelManager1.inst.StartGame();
        }
        else if (Levelno == 15)
        {
            LevelManager1.inst.StartGame();
        }

        Panels[4].SetActive(false);

        Panels[0].SetActive(true);

        Panels[6].SetActive(true);

        // Turns on the first child of the selected helicopter when play begins.
        Helicopter[HeliSelected].transform.GetChild(0).gameObject.SetActive(true);

        // From here on Update counts Gametime down and can reach the fail check.
        timeon = true;

    }

    public void Skip()
    {
        StartAnimcomp();
    }

    /// <summary>
    /// Setting timeScale to 0 also holds any pending Invoke calls, such as one scheduled through
    /// Failbool, until Resume.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0f;
        Controls[0].SetActive(false);
        Panels[0].SetActive(false);
        Panels[1].SetActive(true);
        Panels[6].SetActive(false);
    }

    /// <summary>
    /// Undoes Pause in reverse: time runs again, Controls[0] and Panels 0 and 6 return, and the
    /// pause panel hides.
    /// </summary>
    public void Resume()
    {
        Time.timeScale = 1f;

        Controls[0].SetActive(true);

        Panels[1].SetActive(false);
        Panels[0].SetActive(true);

        Panels[6].SetActive(true);
    }
    /// <summary>
    /// Destroys every level root, then reloads build index 1. Destroy takes effect at the end of
    /// the frame, before the new scene replaces this one.
    /// </summary>
    public void Restart()
    {
        for(int a=0;a<=Levels.Length-1;a++)
        {
            Destroy(Levels[a]);
        }

        Time.timeScale = 1f;
        // The saved "Selectedlevel" is unchanged, so the same level is loaded again.
        Application.LoadLevel(1);
    }
    /// <summary>
    /// Resets timeScale, destroys the level roots and loads build index 0.
    /// </summary>
    public void MainMenu()
    {
        Time.timeScale = 1f;
        for (int a = 0; a <= Levels.Length - 1; a++)
        {
            Destroy(Levels[a]);
        }
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Advances the saved level and reloads build index 1. The increment stops at the last index:
    /// with 21 levels a saved 20 stays 20, so the final level is loaded again.
    /// </summary>
    public void Next()
    {
        for (int a = 0; a <= Levels.Length - 1; a++)
        {
            Destroy(Levels[a]);
        }
        Time.timeScale = 1f;
        if (PlayerPrefs.GetInt("Selectedlevel", 0) < Levels.Length - 1)
        {
            PlayerPrefs.SetInt("Selectedlevel", PlayerPrefs.GetInt("Selectedlevel", 0) + 1);
        }
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Freezes play and shows the complete panel with this level's reward, the time taken and the
    /// saved running total. It also unlocks the next level and requests an interstitial ad.
    /// </summary>
    public void Complete()
    {
        Time.timeScale = 0f;

        Controls[0].SetActive(false);

        Panels[6].SetActive(false);

        // Reward grows with the level: Levelno 3 gives (3 + 1) * 250 = 1000, which is added to the
        // stored "Score".
        int reward = (Levelno + 1) * 250;
        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + reward);
        Scoretext.text = string.Empty + reward;



        // Time taken is the allowance minus the truncated remainder: 120 allowed with 44.6 left
        // gives 120 - 44 = 76.
        TimeTakentext.text = (LevelsTime[Levelno] - (int)Gametime).ToString();
        TotalScoretext.text = string.Empty + PlayerPrefs.GetInt("Score", 0);


        Panels[0].SetActive(false);
        Panels[2].SetActive(true);

        // The unlock counter only rises when the level just finished equals the highest unlocked
        // one, so replaying an earlier level unlocks nothing.
        if (PlayerPrefs.GetInt("Selectedlevel", 0) == PlayerPrefs.GetInt("Levelunlocked"))
        {
            PlayerPrefs.SetInt("Levelunlocked", PlayerPrefs.GetInt("Levelunlocked") + 1);
        }


        AdsTest._ShowAdmobIntertitial();

    }
    /// <summary>
    /// Freezes the game and shows the loss panel. Update calls it once, when the time runs out, and
    /// the ad is requested then.
    /// </summary>
    public void Fail()
    {
        // Hides the play panels and controls, then stops time so that the countdown and any
        // pending Invoke calls stop before the loss panel appears.
        Panels[6].SetActive(false);
        Controls[0].SetActive(false);
        Time.timeScale = 0f;
        Panels[0].SetActive(false);
        // Showing this panel stops Update's time-out check from calling Fail again.
        Panels[3].SetActive(true);

        AdsTest._ShowAdmobIntertitial();


    }
}
