/*
 * Removes a wreck once it falls more than 15 units behind the player on z.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class demagecar : MonoBehaviour {
    Transform playerBody;
    void Start () 
    {
        playerBody = GameObject.Find("player").transform;
    }
    void Update () 
    {
        if (transform.position.z < playerBody.position.z-15)
        {
            Destroy(gameObject);
        }
	}
    private IEnumerator DestoryCar(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(this.gameObject);      
    }
}
