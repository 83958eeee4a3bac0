/*
 * Destroys any object tagged "road" that enters this object's trigger.
 */
using UnityEngine;

public class destoryroad : MonoBehaviour
{
	void Start ()
    {
      
    }
	
	void Update () {
      
        
	}
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "road")
        {
            Destroy(other.gameObject);
        }
    }
}
