using UnityEngine;

/// <summary>
/// Same spin at 500 degrees per second.
/// </summary>
public class WheelRotation1 : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (Vector3.right  * 500 * Time.deltaTime, Space.World);
	}
}
