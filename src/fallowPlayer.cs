/*
 * Keeps this object at the offset from the player measured at Start. LateUpdate runs after the
 * player's Update has moved it.
 */
using UnityEngine;


public class fallowPlayer : MonoBehaviour
{
    public GameObject player;
    public playerControler pc;
    private Vector3 offset;
    void Start()
    {
        offset = transform.position - player.transform.position;
        pc = player.GetComponent<playerControler>();
     }

    void LateUpdate()
    {

        transform.position = player.transform.position + offset;
    }
   
}
