/*
 * Hides the helicopter control panel at start and shows it two seconds later. Its button handlers
 * write fixed stick values into PlayerPrefs under Vertical, Horizontal, MouseX and MouseY, and
 * each key has a matching method that writes 0. CastRay casts a 2D ray from the mouse pointer and,
 * by the name of the object hit, calls the matching MouseX or MouseY setter.
 */
using UnityEngine;

public class HeliControls : MonoBehaviour {
	public GameObject HelicopterControls;

    // Use this for initialization
  
    void Start () {

        HelicopterControls.SetActive(false);
        // Invoke calls the method by its name, so renaming Waittime breaks the delayed reveal
        // without a compile error.
        Invoke("Waittime", 2.0f);

    }

    // Update is called once per frame
    void Update () {

    }
	void Waittime()
	{
		HelicopterControls.SetActive (true);
	}
	void CastRay()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit2D hit;
		hit = Physics2D.Raycast(ray.origin, ray.direction, Mathf.Infinity);
		Debug.DrawRay(ray.origin, ray.direction * 50, Color.red);
		if (hit.collider != null) {
			Debug.Log (hit.collider.gameObject.name);
			if (hit.collider.gameObject.name == "Forward") {
				MouseYUp ();
			} else if (hit.collider.gameObject.name == "Backward") {
				MouseYDown ();
			} else if (hit.collider.gameObject.name == "Right") {
				MouseXRight ();
			} else if (hit.collider.gameObject.name == "Left") {
				MouseXLeft ();
			}

		}
	


	}
	void Die()
	{
		Destroy (this.gameObject);
	}
public void VerticalUp()
	{
		// Up writes 0.35 but down writes only -0.01, so the two vertical directions have different
		// sizes.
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
