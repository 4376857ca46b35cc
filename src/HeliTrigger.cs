using UnityEngine;

public class HeliTrigger : MonoBehaviour {

	/// <summary>
	/// Even and odd level numbers both set the flag on LevelManager1, so entering does the same
	/// thing for levels 0 to 15; above them the flag is set on LevelManager2, which runs those levels.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.transform.tag == "Player")
		{
			if(GameController._instance.Levelno == 0 ||GameController._instance.Levelno == 2 ||GameController._instance.Levelno == 4 ||GameController._instance.Levelno == 6 ||GameController._instance.Levelno == 8|| GameController._instance.Levelno == 10||GameController._instance.Levelno == 12||GameController._instance.Levelno == 14)
			{
			LevelManager1.inst.HeliReached = true;
				print("enter");
			}
			else if(GameController._instance.Levelno == 1 ||GameController._instance.Levelno == 3 ||GameController._instance.Levelno == 5 ||GameController._instance.Levelno == 7 ||GameController._instance.Levelno == 9|| GameController._instance.Levelno == 11||GameController._instance.Levelno == 13||GameController._instance.Levelno == 15)
			{
			LevelManager1.inst.HeliReached = true;
			}
			else if(GameController._instance.Levelno > 15)
			{
			LevelManager2.inst.HeliReached = true;
			}
		}



	}
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.transform.tag == "Player")
		{
			// Leaving the trigger always hides and empties the parking bar, so the player has to
			// stay inside for the whole fill.
			GameController._instance.parkingslider.gameObject.SetActive(false);
			GameController._instance.parkingslider.fillAmount = 0;
			// The flag that entering set is cleared on the manager that runs the level: LevelManager1
			// for levels 0 to 15, LevelManager2 above them.
			if(GameController._instance.Levelno <= 15)
			{
				LevelManager1.inst.HeliReached = false;
				print("enter");
			}
			else
			{
				LevelManager2.inst.HeliReached = false;
			}
		}

	}
}
