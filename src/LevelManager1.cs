/*
 * Runs one level through the shared GameController: an intro timer, then play started by
 * StartGame, then parking the helicopter, then completion. HeliTrigger sets HeliReached through
 * the static inst, and while that flag is set Update feeds Helireachedfun. Helireachedfun fills
 * parkingslider and, once it passes 0.95, freezes the helicopter and switches the controls, the
 * panel and the per-level camera. Later, while bucketattached is true, Update hides every control
 * and schedules Complete.
 */
using UnityEngine;

public class LevelManager1 : MonoBehaviour {
	
	/// <summary>
	/// Counts the seconds of intro so far; Update compares it with Startanimtime.
	/// </summary>
	public float animtime;
	public float Startanimtime;
    /// <summary>
    /// These are indices into GameController's Animals, Helipos and Cagepos arrays, chosen for this
    /// level in the Inspector.
    /// </summary>
    public int AnimalNo;
    public int HeliPos;
    public int CagePos;
    public bool HeliReached;
    public static LevelManager1 inst;
    

    // Use this for initialization
    void Start () {
        inst = this;
      
		HeliReached = false;


        // Slot 0 is moved onto the pose of slot HeliPos, so the level picks its start point by
        // index; a HeliPos of 0 leaves slot 0 where it is. Only the position is copied for the
        // cage.
        GameController._instance.Helipos[0].transform.position = GameController._instance.Helipos[HeliPos].transform.position;
        GameController._instance.Helipos[0].transform.rotation = GameController._instance.Helipos[HeliPos].transform.rotation;
        GameController._instance.Cagepos[0].transform.position = GameController._instance.Cagepos[CagePos].transform.position;
    }
    void Awake()
    {
        // Set in Awake so that other scripts' Start methods, which Unity runs after every Awake in
        // the scene, find inst already assigned.
        inst = this;
    }

    // Update is called once per frame
    void Update () {
    
        // Helireachedfun is called here on every frame while the flag is up; HeliTrigger clears
        // the flag when the player leaves.
        if(HeliReached)
        {
            Helireachedfun();
        }

        // This check runs every frame while bucketattached is true; waitcomplete is scheduled only
        // when it is not already pending, so Complete is called once after the delay.
        if( GameController._instance.bucketattached   ) {
  
            // All controls are hidden again on every frame the condition holds, so anything that
            // turns one back on is overridden until Complete runs.
            for (int i = 0; i <= GameController._instance.Controls.Length - 1; i++)
            {
                GameController._instance.Controls[i].SetActive(false);
               
            }
        

            if (!IsInvoking("waitcomplete"))
                Invoke("waitcomplete",3.5f);
        }
        // Intro phase while the timer is off. With Startanimtime 5 at 60 fps this branch runs for
        // about 300 frames. It calls StartAnimcomp on each of those frames where Cameras[2] is
        // inactive, and animtime grows either way.
        if(animtime < Startanimtime && !GameController._instance.timeon)
			{
			if(!GameController._instance.Cameras[2].activeInHierarchy)
				{
					GameController._instance.StartAnimcomp();
				
				}
				animtime +=  Time.deltaTime;
				
			}
			else if(animtime >= Startanimtime && !GameController._instance.timeon)
			{
				// Once the intro time is used up, StartAnimcomp is called on every frame until
				// timeon turns true.
				GameController._instance.StartAnimcomp();
				
			}
			
			
		
	
	}
	 /// <summary>
	 /// Switches from Cameras[2] to Cameras[0] and shows the first control set, the arrow and this
	 /// level's animal.
	 /// </summary>
	 public void StartGame()
		{
		GameController._instance.Controls[0].SetActive(true) ;
			GameController._instance.Cameras[2].SetActive(false) ;
			
			GameController._instance.Cameras[0].SetActive(true) ;
			GameController._instance.Arrow.SetActive(true) ;
			GameController._instance.Animals[AnimalNo].SetActive(true) ;

		}

    /// <summary>
    /// Called from Update every frame while HeliReached is set, and it keeps one call of its own
    /// pending 0.2 s ahead, which adds a little to the fill rate of 0.4 per second.
    /// </summary>
    private void Helireachedfun() {
        
        if (HeliReached)
        {
            GameController._instance.parkingslider.gameObject.SetActive(true);
            // At 0.4 per second, an empty slider passes 0.95 after about 2.4 s of frames (0.95 /
            // 0.4 = 2.375).
            GameController._instance.parkingslider.fillAmount += Time.deltaTime  * 0.4f;
            if (!IsInvoking("Helireachedfun"))
                Invoke("Helireachedfun", 0.2f);
        }
        // This check sits outside the HeliReached test, so any call, including a pending invoked
        // one, runs the block if the fill is already above 0.95.
        if (GameController._instance.parkingslider.fillAmount > 0.95f)
        {
            // Clearing the flag first stops both the Update calls and the self-scheduled calls
            // from adding more fill; the pending call is dropped so it cannot run this block again.
            HeliReached = false;
            CancelInvoke("Helireachedfun");
            Debug.Log("btn active");
            GameController._instance.Arrow.SetActive(false);
            GameController._instance.parkingslider.gameObject.SetActive(false);
            // A kinematic rigidbody is no longer moved by physics, so the helicopter stays where
            // it parked; the same setting is applied again at the end of this block.
            GameController._instance.Helicopter[GameController._instance.HeliSelected].GetComponent<Rigidbody>().isKinematic = true;
            GameController._instance.Controls[1].SetActive(true);
            GameController._instance.Controls[0].SetActive(true);
            GameController._instance.Panels[6].SetActive(true);
            GameController._instance.Helicopter[GameController._instance.HeliSelected].transform.GetChild(0).gameObject.SetActive(false);
            GameController._instance.Cameras[0].SetActive(false);
            // Turns on the heliCams entry whose index equals Levelno, for levels 0 to 20. Any
            // other level number turns none of them on.
            if(GameController._instance.Levelno == 0)
            {
               GameController._instance.heliCams[0].SetActive(true);
            }
            else if(GameController._instance.Levelno == 1)
            {
                GameController._instance.heliCams[1].SetActive(true);
            }
            else if (GameController._instance.Levelno == 2)
            {
                GameController._instance.heliCams[2].SetActive(true);
            }
            else if (GameController._instance.Levelno == 3)
            {
                GameController._instance.heliCams[3].SetActive(true);
            }
            else if (GameController._instance.Levelno == 4)
            {
                GameController._instance.heliCams[4].SetActive(true);
            }
            else if (GameController._instance.Levelno == 5)
            {
                GameController._instance.heliCams[5].SetActive(true);
            }
            else if (GameController._instance.Levelno == 6)
            {
                GameController._instance.heliCams[6].SetActive(true);
            }
            else if (GameController._instance.Levelno == 7)
            {
                GameController._instance.heliCams[7].SetActive(true);
            }
            else if (GameController._instance.Levelno == 8)
            {
                GameController._instance.heliCams[8].SetActive(true);
            }
            else if (GameController._instance.Levelno == 9)
            {
                GameController._instance.heliCams[9].SetActive(true);
            }
            else if (GameController._instance.Levelno == 10)
            {
                GameController._instance.heliCams[10].SetActive(true);
            }
            else if (GameController._instance.Levelno == 11)
            {
                GameController._instance.heliCams[11].SetActive(true);
            }
            else if (GameController._instance.Levelno == 12)
            {
                GameController._instance.heliCams[12].SetActive(true);
            }
            else if (GameController._instance.Levelno == 13)
            {
                GameController._instance.heliCams[13].SetActive(true);
            }
            else if (GameController._instance.Levelno == 14)
            {
                GameController._instance.heliCams[14].SetActive(true);
            }
            else if (GameController._instance.Levelno == 15)
            {
                GameController._instance.heliCams[15].SetActive(true);
            }
            else if (GameController._instance.Levelno == 16)
            {
                GameController._instance.heliCams[16].SetActive(true);
            }
            else if (GameController._instance.Levelno == 17)
            {
                GameController._instance.heliCams[17].SetActive(true);
            }
            else if (GameController._instance.Levelno == 18)
            {
                GameController._instance.heliCams[18].SetActive(true);
            }
            else if (GameController._instance.Levelno == 19)
            {
                GameController._instance.heliCams[19].SetActive(true);
            }
            else if (GameController._instance.Levelno == 20)
            {
                GameController._instance.heliCams[20].SetActive(true);
            }

               
            GameController._instance.Animals[AnimalNo].GetComponent<AudioSource>().enabled = true;
            GameController._instance.Levels[GameController._instance.Levelno].transform.GetChild(0).gameObject.SetActive(false);
            GameController._instance.Helicopter[GameController._instance.HeliSelected].GetComponent<Rigidbody>().isKinematic = true;
            
        }
    }

    /// <summary>
    /// Invoked 3.5 s after bucketattached is first seen true; it hands the end of the level to
    /// GameController.Complete.
    /// </summary>
    void waitcomplete()
    {
        GameController._instance.Complete();

    }
        
}
