/*
 * Offers the same PlayerPrefs-writing button handlers as HeliControls, with identical keys and
 * values, but has no delayed panel reveal and no mouse raycast. Each axis has a method that resets
 * its key to 0.
 */
using UnityEngine;

public class HeliControls1 : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
	
	}
	
	public void VerticalUp()
	{
		PlayerPrefs.SetFloat ("Vertical", 0.35f);
	}
	public void VerticalDown()
	{
		PlayerPrefs.SetFloat ("Vertical", -0.01f);
	}
	public void Verticalnull()
	{
		PlayerPrefs.SetFloat ("Vertical", 0.0f);
	}
	public void HorizontalRight()
	{
		PlayerPrefs.SetFloat ("Horizontal", 0.2f);
	}
	public void HorizontalLeft()
	{
		PlayerPrefs.SetFloat ("Horizontal", -0.2f);
	}
	public void Horizontalnull()
	{
		PlayerPrefs.SetFloat ("Horizontal", 0.0f);
	}
	public void MouseXLeft()
	{
		// Left writes a positive MouseX and right writes a negative one, which is the reverse of
		// the signs used for Horizontal.
		PlayerPrefs.SetFloat ("MouseX", 0.05f);
	}
	public void MouseXRight()
	{
		PlayerPrefs.SetFloat ("MouseX", -0.05f);
	}
	public void MouseXnull()
	{
		PlayerPrefs.SetFloat ("MouseX", 0.0f);
	}
	public void MouseYUp()
	{
		PlayerPrefs.SetFloat ("MouseY", 0.05f);
	}
	public void MouseYDown()
	{
		PlayerPrefs.SetFloat ("MouseY", -0.05f);
	}
	public void MouseYnull()
	{
		PlayerPrefs.SetFloat ("MouseY", 0.0f);
	}
}
