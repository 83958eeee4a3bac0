using UnityEngine;

/// <summary>
/// Turns by 0.2 degrees per frame, so the spin rate follows frame rate.
/// </summary>
public class RotateCar : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (Vector3.up  * 0.2f, Space.World);
	}
}
