using UnityEngine;

public class rocket : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// A pickup only for the object named player; it arms the rocket on blutfire and then removes
	/// itself.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		print ("kuch to ha");
		if (other.gameObject.name == "player") {
			print ("player");
			GameObject.Find ("player").GetComponent<blutfire> ().rocket = true;
			GameObject.Find ("player").GetComponent<blutfire> ().rocketlife = true;
			Destroy (this.gameObject);

		}

	}

}
