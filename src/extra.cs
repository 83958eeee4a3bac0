using UnityEngine;

/// <summary>
/// Spins its object 4 degrees around z every frame, independent of frame rate.
/// </summary>
public class extra : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0,0,4);
	}
}
