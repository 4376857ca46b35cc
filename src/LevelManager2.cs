/*
 * Runs a level through GameController in the same way as LevelManager1, but attaches the rope in
 * Start and keeps the helicopter kinematic until StartGame releases it. When the helicopter is
 * parked, the same slider fills, and then the view moves to Cameras[1] and GameController.attach
 * is called. Later, while timeon is true and bucketattached is false, Update hides the controls,
 * gives the hanging object a Rigidbody and schedules Complete.
 */
using UnityEngine;

public class LevelManager2 : MonoBehaviour {
	
		public float animtime;
	public float Startanimtime;
    public int AnimalNo;
    public int HeliPos;
    public int CagePos;
    public bool HeliReached;
    public static LevelManager2 inst;

    // Use this for initialization
    void Start() {
        inst = this;

        HeliReached = false;


        GameController._instance.Helipos[0].transform.position = GameController._instance.Helipos[HeliPos].transform.position;
        GameController._instance.Helipos[0].transform.rotation = GameController._instance.Helipos[HeliPos].transform.rotation;
        GameController._instance.Cagepos[0].transform.position = GameController._instance.Cagepos[CagePos].transform.position;
        // Kinematic here keeps the helicopter from being moved by physics until StartGame turns
        // physics back on.
        GameController._instance.Helicopter[GameController._instance.HeliSelected].GetComponent<Rigidbody>().isKinematic = true;
        // Before play starts, the rope is attached and given a section length of 0.5, and this
        // level's animal is shown with its audio enabled.
        RopeControllerRealisticNoSpring._instance.attachonly();

        GameController._instance.Animals[AnimalNo].SetActive(true);
        GameController._instance.Animals[AnimalNo].GetComponent<AudioSource>().enabled = true;

        RopeControllerRealisticNoSpring._instance.ropeSectionLength = 0.5f;

    }
    void Awake()
    {
        inst = this;
    }

	// Update is called once per frame
	void Update () {
        if (HeliReached)
        {
            Helireachedfun();
        }
        // As in LevelManager1, this check runs every frame while it is true, and waitcomplete is
        // scheduled only when it is not already pending.
        if (GameController._instance.timeon && !GameController._instance.bucketattached)
        {

            for (int i = 0; i <= GameController._instance.Controls.Length - 1; i++)
            {
                GameController._instance.Controls[i].SetActive(false);
                RopeControllerRealisticNoSpring._instance.whatIsHangingFromTheRope.gameObject.AddComponent<Rigidbody>();

            }


            if (!IsInvoking("waitcomplete"))
                Invoke("waitcomplete", 3.5f);
        }
        // Unlike LevelManager1, animtime grows only on frames where Cameras[2] is inactive, and
        // StartAnimcomp is not called until the intro time is used up.
        if (animtime < Startanimtime && !GameController._instance.timeon)
        {
            if (!GameController._instance.Cameras[2].activeInHierarchy)
            {
                
                animtime += Time.deltaTime;

            }
          


        }
        else if (animtime >= Startanimtime && !GameController._instance.timeon)
        {
            // Called on every frame after the intro time until timeon turns true.
            GameController._instance.StartAnimcomp();

        }



    }
    public void StartGame()
    {
        GameController._instance.Controls[0].SetActive(true);
        GameController._instance.Cameras[2].SetActive(false);

        GameController._instance.Cameras[0].SetActive(true);
        GameController._instance.Arrow.SetActive(true);

        // Releases the helicopter to physics and enables the BoxCollider on the object named
        // HeliCube if the scene has one; a missing HeliCube is skipped.
        GameController._instance.Helicopter[GameController._instance.HeliSelected].GetComponent<Rigidbody>().isKinematic =false;
        GameObject HeliCube = GameObject.Find("HeliCube");
        if(HeliCube != null)
        {
            HeliCube.GetComponent<BoxCollider>().enabled = true;
        }

    }
    private void Helireachedfun()
    {
        if (HeliReached)
        {
            GameController._instance.parkingslider.gameObject.SetActive(true);
            // Fill step and 0.95 threshold are the same as in LevelManager1, including the one
            // self-scheduled call.
            GameController._instance.parkingslider.fillAmount += Time.deltaTime * 0.4f;
            if (!IsInvoking("Helireachedfun"))
                Invoke("Helireachedfun", 0.2f);
        }
        if (GameController._instance.parkingslider.fillAmount > 0.95f)
        {
            HeliReached = false;
            CancelInvoke("Helireachedfun");

            GameController._instance.Arrow.SetActive(false);
            GameController._instance.parkingslider.gameObject.SetActive(false);
            GameController._instance.Helicopter[GameController._instance.HeliSelected].GetComponent<Rigidbody>().isKinematic = true;
            GameController._instance.Controls[1].SetActive(true);
            // Unlike LevelManager1, this hides Controls[0] and Panels[6] and moves to Cameras[1]
            // instead of a per-level helicopter camera.
            GameController._instance.Controls[0].SetActive(false);
            GameController._instance.Helicopter[GameController._instance.HeliSelected].transform.GetChild(0).gameObject.SetActive(false);
            GameController._instance.Panels[6].SetActive(false);
            GameController._instance.Cameras[0].SetActive(false);
            GameController._instance.Cameras[1].SetActive(true);
            

            // This is reached after the flag is cleared and the pending call is cancelled, so
            // neither Update nor the invoke calls it again while HeliReached stays false.
            GameController._instance.attach();

        }
    }
    /// <summary>
    /// Scheduled 3.5 s after the end condition is first seen.
    /// </summary>
    void waitcomplete()
    {
        GameController._instance.Complete();

    }

}
