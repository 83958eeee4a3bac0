/*
 * Moves a traffic car along its local z at a speed tied to the player's speed, and destroys it
 * when it leaves the road sideways or falls more than 10 units behind or more than 300 ahead of
 * the player. Bullets add up hits while a rocket destroys it at once; both paths report the kill
 * to the Gamemanager, spawn explosion and wreck prefabs, and remove the car after a short delay.
 */
using UnityEngine;
using System.Collections;

public class traficAI : MonoBehaviour
{
    playerControler player;
    [HideInInspector]
    public Transform playerBody;

    public Transform explosion;
    public Transform fireefect;

    public Transform target;
    public Transform effectedCar;

    Gamemanager gamemanager;

    /// <summary>
    /// Overwritten in every Update, so any value set elsewhere lasts at most one frame.
    /// </summary>
    public float traficSpeed;
    bool speedtest;
    int hit;
    /// <summary>
    /// Latches the first kill so it is reported and its effects spawned only once, even if more
    /// hits arrive before the delayed removal.
    /// </summary>
    bool destry;

    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("player").GetComponent<playerControler>();
        playerBody = GameObject.Find("player").transform;
        gamemanager = GameObject.Find("Game manager").GetComponent<Gamemanager>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(0, 0, traficSpeed * Time.deltaTime);

        // Above player speed 41 the car runs at 70 percent of it, e.g. 100 gives 70; at 41 or
        // below it holds 40. The move above uses the value from the previous frame.
        if (player.speed > 41)
        {
            traficSpeed = player.speed * 0.7f;
        }
        else
        {
            traficSpeed = 40;
        }

        if (!speedtest)
        {
            speedtest = true;
        }

        //destroy when cross the side walls
        if (transform.position.x > 7.6f || transform.position.x < -7.5f)
        {
            // These limits sit just outside the player's own x range of about -6.5 to 7.
            Destroy(gameObject);
        }

        //destory the obstracil when go behind the player
        if (transform.position.z < playerBody.position.z - 10)
        {
            Destroy(gameObject);
        }

        //destroy the obstracle after certain disance
        if (transform.position.z > playerBody.position.z + 300)
        {
            Destroy(gameObject);
        }



    }

    IEnumerator DestoryTrafuic(float sec)
    {
        yield return new WaitForSeconds(sec);
    }

    IEnumerator SpeedOfTrafic(float sec)
    {
        yield return new WaitForSeconds(sec);
        if (player.speed < 51)
        {
            traficSpeed = 25;
        }
        else if (player.speed > 50)
        {
            traficSpeed = 30;
        }
        else if (player.speed > 100)
        {
            traficSpeed = 30;
        }
        speedtest = false;
    }

    /// <summary>
    /// Hitting another traffic car destroys this one without any score; bullets and rockets are
    /// destroyed after their hit is counted.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "side_block")
        {
            print("mar dia ha aag");

        }
        if (other.gameObject.tag == "trafic")
        {
            Destroy(gameObject);
        }

        if( other.gameObject.tag == "bullet") {
            print("goli mari ha");
            HitCount();
            Destroy(other.gameObject);
        }

        if (other.gameObject.tag == "rocket")
        {
            hit = 11;
            print("rocket mara ha");
            HitRocket();
            Destroy(other.gameObject);
        }



    }

    /// <summary>
    /// Each bullet adds a fire effect parented to the car so it follows it, and the eleventh hit
    /// destroys the car; hits 1 to 10 only add fire.
    /// </summary>
    void HitCount()
    {
        Transform fireefect2 = Instantiate(fireefect, new Vector3(target.position.x, target.position.y, target.position.z), Quaternion.identity );
        fireefect2.transform.parent = transform;
        hit++;
        if (hit > 10 && !destry)
        {
            gamemanager.traficDestroied();
            destry = true;
            Instantiate(explosion, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            Instantiate(effectedCar, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            StartCoroutine(destorytrafic(0.01f));
           
        }
    }

    IEnumerator destorytrafic(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(gameObject);
    }

    /// <summary>
    /// Same kill path as HitCount, but it runs on the first hit without any counting.
    /// </summary>
    void HitRocket()
    {
        Transform fireefect2 = Instantiate(fireefect, new Vector3(target.position.x, target.position.y, target.position.z), Quaternion.identity);
        fireefect2.transform.parent = transform;
        if (!destry)
        {
            gamemanager.traficDestroied();
            destry = true;
            Instantiate(explosion, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            Instantiate(effectedCar, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            StartCoroutine(destorytrafic(0.01f));

        }
    }
}
