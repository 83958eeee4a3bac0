using UnityEngine;

/// <summary>
/// Spins the wheel 200 degrees per second about world x.
/// </summary>
public class WheelRotation : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (Vector3.right  * 200 * Time.deltaTime, Space.World);
	}
}
