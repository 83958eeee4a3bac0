using UnityEngine;

public class routation : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if( GameObject.Find( "player" ).GetComponent<playerControler>().gameover ) {
			// After game over tips the object about z by 3 degrees per frame until it passes 90.
			if( transform.eulerAngles.z < 90  ) {
				transform.Rotate( 0 , 0 , 3 );
			}
		}
	
	}
}
