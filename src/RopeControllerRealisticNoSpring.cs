using UnityEngine;

/// <summary>
/// The rope under the helicopter. It sits disabled on the GameController object; while it is
/// enabled the load hangs from it and GameController.bucketattached is set, and disabling it lets
/// the load go.
/// </summary>
public class RopeControllerRealisticNoSpring : MonoBehaviour {

	public static RopeControllerRealisticNoSpring _instance;
	public Transform whatTheRopeIsConnectedTo;
	public Transform whatIsHangingFromTheRope;
	public float ropeSectionLength = 1f;
	const int ropeSections = 10;

	void Awake()
	{
		_instance = this;
	}
	/// <summary>
	/// Hooks the load to the rope and runs it; setting the flag here as well covers a rope that is
	/// already enabled.
	/// </summary>
	public void attachonly()
	{
		GameController._instance.bucketattached = true;
		enabled = true;
	}
	void OnEnable()
	{
		GameController._instance.bucketattached = true;
	}
	void OnDisable()
	{
		GameController._instance.bucketattached = false;
	}

	// Update is called once per frame
	void Update () {
		// Keeps the load straight below the anchor at the rope's full length.
		if (whatTheRopeIsConnectedTo != null)
		{
			whatIsHangingFromTheRope.position = whatTheRopeIsConnectedTo.position - new Vector3(0, ropeSections * ropeSectionLength, 0);
		}
	}
}
