/*
 * Drives the main menu through PlayerPrefs and a set of panels and cameras. play shows Panels[1]
 * with the vehicle carousel. vehicleselect saves the vehicle and shows Panels[2] with the level
 * pages. Levelbtn saves Selectedlevel, shows Panels[3] and loads scene 1. Score, unlocked vehicles
 * and levels, sound and the control scheme are kept in PlayerPrefs. Most handlers first play the
 * click sound when Sound is 1, and Update credits reward flags and handles Escape.
 */
using UnityEngine;
using UnityEngine.UI;


  

public class Mainmenu : MonoBehaviour {
  
	 public GameObject[]Cams;
	public GameObject Playbtn;
	public GameObject Playbtnpos;
	public GameObject Titlepos;
	public GameObject Title;
	public GameObject[]Panels;
	public GameObject[]Vehicle;
	public int[] vehicleprice;
	public GameObject[]Levels;
	public GameObject[]levelobj;
	public GameObject Soundbtn;
	public GameObject Musicobj;
	public AudioSource Soundobj;
	public GameObject[]Buybtn;
	public Sprite[]onoff;
	public Text ScoreText;
	public Text vehiclepricetxt;
	private  int Vehicleindex;
	private int Levelindex;
	public GameObject Errortext;
	public string AccountName;
	public string PackageName;
 
    void Start () {
		  
			Time.timeScale = 1;
			int score = PlayerPrefs.GetInt ("Score",0);
			ScoreText.text = score+string.Empty;
			// Vehicleindex still holds its default 0 here, because it is read from PlayerPrefs
			// further down, so this line marks vehicle 0 as unlocked.
			PlayerPrefs.SetInt ("Vehicleunlocked"+Vehicleindex, 1);
			// Picks the level page that holds the saved level: levels 0–4 give page 0, 5–9 page 1
			// and 10–14 page 2. For example, level 7 opens page 1. Above 14 the field keeps its
			// default 0.
			if (PlayerPrefs.GetInt ("Selectedlevel", 0) <= 4) {
				Levelindex = 0;
			}
			else if (PlayerPrefs.GetInt ("Selectedlevel", 0) <= 9) {
				Levelindex = 1;
			}
			else if (PlayerPrefs.GetInt ("Selectedlevel", 0) <= 14) {
				Levelindex = 2;
			}
			// Buttons up to and including Levelunlocked are enabled with child 0 hidden; the rest
			// are disabled with child 0 shown. With Levelunlocked at 2, buttons 0, 1 and 2 work.
			for (int i=0; i<=levelobj.Length-1; i++) {
				if (PlayerPrefs.GetInt ("Levelunlocked", 0) >= i) {
					levelobj [i].GetComponent<Button> ().enabled = true;
					levelobj [i].transform.GetChild (0).gameObject.SetActive (false);
				}
				else if(PlayerPrefs.GetInt ("Levelunlocked", 0) < i){
					levelobj [i].GetComponent<Button> ().enabled = false;
					levelobj [i].transform.GetChild (0).gameObject.SetActive (true);
				}
			}
		// The title and the play button spring to their marker objects' x and y over 1.5 s,
		// starting after 0.25 s. Meanwhile the play button's scale pulses by 0.1 in a ping-pong
		// loop every 0.8 s.
		iTween.MoveTo(Title,iTween.Hash("x",Titlepos.transform.position.x,"y",Titlepos.transform.position.y,"easeType","spring","time",1.5f,"Delay",0.25f));
		iTween.MoveTo(Playbtn,iTween.Hash("x",Playbtnpos.transform.position.x,"y",Playbtnpos.transform.position.y,"easeType","spring","time",1.5f,"Delay",0.25f));
		iTween.ScaleAdd(Playbtn, iTween.Hash("x", 0.1f,"y",0.1f,"z",0.1f, "easeType", iTween.EaseType.easeInQuad, "loopType",iTween.LoopType.pingPong, "time", 0.8f,"Delay",0.0f));
	
		   Vehicleindex = PlayerPrefs.GetInt ("Vehicle",0);
		print (Vehicleindex);
		// Sound defaults to 1. The AudioListener on the object named Camera is switched to match,
		// so muting silences everything heard through that listener.
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundbtn.GetComponent<Image> ().sprite = onoff [0];
			GameObject.Find ("Camera").GetComponent<AudioListener> ().enabled = true;
		}
		else if(PlayerPrefs.GetInt ("Sound", 1) == 0){
			Soundbtn.GetComponent<Image> ().sprite = onoff [1];
			GameObject.Find ("Camera").GetComponent<AudioListener> ().enabled = false;
		}
	}
	void Awake()
	{
	}
    // Update is called once per frame
    void Update()
    {
        // rewardvdo is not set in this class. A value of 1 adds 300 to Score and a value of 2 only
        // clears it; either way it is reset to 0, so each reward counts once. The score label is
        // not refreshed here.
        if (PlayerPrefs.GetInt("rewardvdo", 0) == 1)
        {
            PlayerPrefs.SetInt("rewardvdo", 0);
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) + 300);
        }
        else if(PlayerPrefs.GetInt("rewardvdo", 0) == 2)
        {
            PlayerPrefs.SetInt("rewardvdo", 0);
        }

        // Escape opens the exit prompt Panels[4], or closes it if it is already open.
        if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!Panels [4].activeInHierarchy) {
				Exitconfirmation ();

			}
			else
			{
				noexit ();
			}

		}
    }
		public void play()
		{
		 if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		
				Vehicle [Vehicleindex].SetActive (true);
		Panels [0].SetActive (false);
				Panels [1].SetActive (true);
				Cams [0].SetActive (false);
				Cams [1].SetActive (true);
		status ();
		}
		public void vehicleselect()
		{
		 if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		
		// Saves the carousel index as the chosen vehicle, then shows an AdMob interstitial through
		// AdsTest.
		PlayerPrefs.SetInt ("Vehicle", Vehicleindex);
				Panels [1].SetActive (false);
				Panels [2].SetActive (true);
				Levels [Levelindex].SetActive (true);
				Cams [1].SetActive (false);
				Cams [0].SetActive (true);

			AdsTest._ShowAdmobIntertitial();

		}
	public void NextVehicle()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		Vehicle [Vehicleindex].SetActive (false);
		// The carousel wraps at both ends: with 3 vehicles, NextVehicle from index 2 goes to 0 and
		// PreviousVehicle from 0 goes to 2.
		if (Vehicleindex < Vehicle.Length-1) {
			Vehicleindex++;
		}
		else if(Vehicleindex == Vehicle.Length-1){
			Vehicleindex = 0;
		}
		Vehicle [Vehicleindex].SetActive (true);
		status ();
	}
	public void PreviousVehicle()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		Vehicle [Vehicleindex].SetActive (false);
		if (Vehicleindex > 0) {
			Vehicleindex--;
		}
		else if(Vehicleindex == 0){
			Vehicleindex = Vehicle.Length-1;
		}
		Vehicle [Vehicleindex].SetActive (true);
		status ();
	}
	public void buyvhicle()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		// Buys the shown vehicle if Score covers its price; for example, a score of 500 and a
		// price of 300 leave 200. Otherwise the error text is shown for 2 s. The score label is
		// refreshed in both cases.
		if (PlayerPrefs.GetInt ("Score" ,0) >= vehicleprice [Vehicleindex]) {
			PlayerPrefs.SetInt ("Score", (PlayerPrefs.GetInt ("Score" )) - vehicleprice [Vehicleindex]);
			PlayerPrefs.SetInt ("Vehicleunlocked"+Vehicleindex, 1);
			status ();
		}
		else
		{
			Errortext.SetActive(true);
			Invoke("errordelay",2.0f);
		}
		ScoreText.text = PlayerPrefs.GetInt ("Score", 0)+string.Empty;
	}
	void errordelay()
	{
		Errortext.SetActive(false);
	}
	public void charactererrorclose()
	{
		Errortext.SetActive(false);
	}
	/// <summary>
	/// Buybtn[0] is shown for an unlocked vehicle, and Buybtn[1] with the price for a locked one,
	/// so exactly one of them is visible after each call.
	/// </summary>
	void status()
	{
		if (PlayerPrefs.GetInt ("Vehicleunlocked"+Vehicleindex, 0) == 1) {
			Buybtn [0].SetActive (true);
			Buybtn [1].SetActive (false);
		}
		else {
			Buybtn [0].SetActive (false);
			Buybtn [1].SetActive (true);
			vehiclepricetxt.text = "$ : "+vehicleprice [Vehicleindex]+string.Empty;
		}
	}
	public void backvehicle()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		Panels [0].SetActive (true);
		Panels [1].SetActive (false);
		Cams [1].SetActive (false);
		Cams [0].SetActive (true);
	}
	public void Levelbtn(int val)
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		// Stored under Selectedlevel, which Start also reads to open the matching page.
		// Application.LoadLevel(1) loads the scene with build index 1.
		PlayerPrefs.SetInt ("Selectedlevel", val);
		Panels [2].SetActive (false);
		Panels [3].SetActive (true);

		Application.LoadLevel (1);



	}
	public void Selectlevel()
	{

		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		Panels [2].SetActive (false);
		Panels [3].SetActive (true);
		Application.LoadLevel (1);
	}
	public void NextLevel()
	{

		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		if (Levelindex < Levels.Length-1) {
			Levels [Levelindex].SetActive (false);
			Levelindex++;
			Levels [Levelindex].SetActive (true);

		}
		else if (Levelindex == Levels.Length-1) {
			Levels [Levelindex].SetActive (false);
			Levelindex = 0;
			Levels [Levelindex].SetActive (true);
		}
	}
	public void PreviousLevel()
	{

		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		if (Levelindex > 0) {
			Levels [Levelindex].SetActive (false);
			Levelindex--;
			Levels [Levelindex].SetActive (true);

		}
		else if (Levelindex == 0) {
			Levels [Levelindex].SetActive (false);
			Levelindex = Levels.Length-1;
			Levels [Levelindex].SetActive (true);
		
		}
	}
	public void backlevel()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		Panels [1].SetActive (true);
		Panels [2].SetActive (false);
			Cams [0].SetActive (false);
			Cams [1].SetActive (true);
	}
	public void Setting()
	{

		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}

		Panels [5].SetActive (true);

	}
	public void Exit()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}

		Panels [4].SetActive (true);
	}
	public void backSetting()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		Panels [5].SetActive (false);
	}
	public void controlsaccel()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		// controlsaccel saves Controls as 1 and controlssteer saves it as 0; either way,
		// backSetting closes the settings panel after 1 s.
		PlayerPrefs.SetInt ("Controls",1);

		Invoke ("backSetting", 1.0f);
	}
	public void controlssteer()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		PlayerPrefs.SetInt ("Controls",0);
		Invoke ("backSetting", 1.0f);
	}
	public void More()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		// Opens the Google Play developer page built from AccountName; Rateus does the same with
		// PackageName.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id="+AccountName);
	}
	public void Rateus()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		Application.OpenURL ("https://play.google.com/store/apps/details?"+PackageName);
	}
	public void Watchvideo()
	{

		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}

	}
	public void Leaderboard()
	{

		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}



	}
	public void Sound()
	{
		// The click plays before the toggle, so it is heard when turning sound off but not when
		// turning it on. Sound and Music are switched together here.
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			PlayerPrefs.SetInt ("Sound",0);
			PlayerPrefs.SetInt ("Music",0);
			Musicobj.SetActive (false);
			Soundbtn.GetComponent<Image> ().sprite = onoff [1];
			GameObject.Find ("Camera").GetComponent<AudioListener> ().enabled = false;
		}
		else if(PlayerPrefs.GetInt ("Sound", 1) == 0){
			PlayerPrefs.SetInt ("Sound",1);
			PlayerPrefs.SetInt ("Music",1);
			Musicobj.SetActive (true);
			Soundbtn.GetComponent<Image> ().sprite = onoff [0];
			GameObject.Find ("Camera").GetComponent<AudioListener> ().enabled = true;
		}
		Invoke ("backSetting", 1.0f);
	}
	public void Exitconfirmation()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}

		Panels [4].SetActive (true);

	}
	public void yesexit()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}

		Application.Quit ();
	}
	public void noexit()
	{
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			Soundobj.Play ();
		}

		Panels [4].SetActive (false);
	}
}
