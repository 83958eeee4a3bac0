using UnityEngine;
using System.Collections;

/// <summary>
/// Moves forward along its own z axis faster than the truck and removes itself after 2.5 seconds if
/// it hits nothing.
/// </summary>
public class bullet : MonoBehaviour
{
    playerControler player;
    float speedblut;
    public GameObject spark;
    void Start()
    {   
        StartCoroutine(Destorybllut(2.5f));
        player = GameObject.Find("player").GetComponent<playerControler>();
        // The 100 is added once in Start, so the bullet always outruns the truck at the speed it
        // had when fired.
        speedblut = player.speed + 100;
    }
	void Update()
    {
        transform.Translate(0, 0,speedblut * Time.deltaTime);
    }

    void OnCollisionEnter(Collision other) 
    {
        if (other.gameObject.tag == "trafic")
        {
            // The spark is a child of the bullet, so it is set loose first and stays when Destroy
            // removes the bullet.
            spark.transform.parent = null;
            spark.SetActive(true);
            Destroy(gameObject);
        }
        else if (other.gameObject.tag != "Player")
        {
            Destroy(gameObject);
        }
    }
    private IEnumerator Destorybllut(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(this.gameObject);
       
    }
}
