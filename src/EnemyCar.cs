/*
 * Drives one enemy car along the road and keeps it in play near the player truck. Each frame it
 * moves along local z at traficSpeed and adjusts that speed from its z distance to the player. If
 * it gets within 15 units it jumps 300 units ahead. Bullet and rocket hits build up damage. Once
 * the damage is enough it reports the kill to Gamemanager and playerControler, spawns an explosion
 * and a wreck, and removes itself. Collisions with other cars or side objects set a sideways
 * drift, and leaving the x bounds turns that drift back inward.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EnemyCar : MonoBehaviour {
    playerControler player;
    Gamemanager gamemanager;
    [HideInInspector]
    public Transform playerBody;
    public GameObject explosion;
    public Transform bomb;
    /// <summary>
    /// Forward speed in units per second along local z; the whole speed-control block in Update
    /// only runs while this is above -1.
    /// </summary>
    public float traficSpeed;
    /// <summary>
    /// Sideways offset applied every frame without Time.deltaTime, so the drift per second grows
    /// with frame rate.
    /// </summary>
    float turn;
    bool speedtest;
    float distanceTravelled;
    bool player_collide;
    float differnce;
    /// <summary>
    /// Set once the car is more than 400 ahead and cleared only by the two close-range branches, so
    /// braking continues after it drops back under 400.
    /// </summary>
    bool slowSpeed;
    RaycastHit hit;
    bool nextbomb;
    bool move;
    int blutcount;
    /// <summary>
    /// Guards the kill report, because further hits can arrive during the 0.01 s before the object
    /// is destroyed.
    /// </summary>
    bool destry;
    public Transform effectedCar;

    public Transform fireefect;

	void Start ()
    {
        // The objects named "player" and "Game manager" must exist at Start or these lookups fail.
        player = GameObject.Find("player").GetComponent<playerControler>();
        gamemanager= GameObject.Find("Game manager").GetComponent<Gamemanager>();
        playerBody = GameObject.Find("player").transform;
       
    }
    int rockecount;
	void Update () {
        transform.Translate (turn, 0, traficSpeed * Time.deltaTime);
        // Positive means the car is ahead of the player on z.
        float distanceFromtruc = transform.position.z - playerBody.position.z;

        if (traficSpeed > -1)
        {
            if (distanceFromtruc < 15)
            {
                slowSpeed = false;
                differnce = traficSpeed;
                // Example: player at z 100 puts the car at z 400, recycling it ahead instead of
                // letting it fall behind.
                transform.position = new Vector3(transform.position.x, transform.position.y, playerBody.transform.position.z + 300);
            }
            else
             if (distanceFromtruc < 30 && player.accaratorDn)
            {
                slowSpeed = false;
                differnce = traficSpeed;
                // Matching the player's speed keeps the gap from closing while the accelerator is
                // held.
                traficSpeed = player.speed;
            }
            else
           
            if (distanceFromtruc < 400 && traficSpeed > 60)
                traficSpeed = traficSpeed - 0.2f;
            // Runs independently of the chain above.
            if(distanceFromtruc >400)
            {
                slowSpeed = true;
            }
            // Example: at 80 and 450 ahead it loses 1 per frame; once under 400 the 0.2 step also
            // applies, so it loses 1.2 per frame until it reaches 60, then 1 per frame until 50.
            if (slowSpeed && traficSpeed > 50)
            {
                traficSpeed = traficSpeed-1;
            }



           
        }
        
        
            StartCoroutine(turning(2f));
        if (!nextbomb && slowSpeed)
        {
            nextbomb = true;
           
        }
        // Outside the road bounds the turn is pointed back towards the middle of the road.
        if (transform.position.x > 6.4 || transform.position.x < -6f)
        {
            turn = transform.position.x > 0 ? -Mathf.Abs(turn) : Mathf.Abs(turn);
           
        }
    }
    IEnumerator turning(float sec)
    {
        yield return new WaitForSeconds(sec);
        if (speedtest)
        {
            speedtest = true;
        }
        else
        {
            speedtest = true;
        }

    }
    /// <summary>
    /// Routes hits by tag; bullets and rockets are destroyed here after being counted.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "bullet")
        {
            print("goli mari ha");
            HitCount();
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "rocket")
        {
            // A rocket also raises the bullet counter to at least 6, so at most 15 more bullet hits
            // would then finish the car.
            blutcount = Mathf.Max(blutcount, 6);
            print("rocket");
            HitRocket();
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "trfic")
        {
            // Only cars strictly inside x -6 to 6.3 take the strong swerve away from the other
            // car.
            if (transform.position.x < 6.3f)
            {
                if (transform.position.x > -6)
                {
                    int d = Random.Range(0, 1);

                    if (other.transform.position.x < transform.position.x)
                    {
                        turn = 0.5f;
                    }
                    else
                    {
                        turn = -0.5f;
                    }
                    // Returning skips the small side drift below.
                    return;
                }
            }       
        }
        // Every collision that did not return above lands here, bullets and rockets included:
        // "side1" sets a small negative x drift, anything else a small positive one.
        if (other.gameObject.tag == "side1")
        {
            turn = -.03f;
        }
        else
        {
            turn = .03f;
        }

    }
    /// <summary>
    /// Each bullet adds one hit; the 21st hit (count above 20) destroys the car.
    /// </summary>
    void HitCount()
    {
        print("enemy ko mara ha");
        Transform fireefect2 = Instantiate(fireefect, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z + 1), Quaternion.identity);
        // Parenting makes the fire effect move with the car.
        fireefect2.transform.parent = this.transform;
        blutcount=blutcount+1;
        if (blutcount > 20)
        {
            if (!destry )
            {
                print("EnemyCar mar ghia");
                gamemanager.enemyDestroied();
                player.newEnemy();
                destry = true;
                Instantiate(explosion, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
                Instantiate(effectedCar, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
                // The short delay lets the kill bookkeeping and spawns finish before the object
                // goes.
                StartCoroutine(destorytrafic(0.01f));
            }
        }
    }
    private IEnumerator destorytrafic(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Waits the given whole seconds, re-arms nextbomb, then drops a bomb one unit above the car.
    /// </summary>
    private IEnumerator newbomb(int delytime)
    {
        yield return new WaitForSeconds(delytime);
        nextbomb = false;
      
           Instantiate(this.bomb, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Quaternion.identity);
    }

    /// <summary>
    /// Rockets use their own counter, so the second rocket destroys the car whatever the bullet
    /// count is.
    /// </summary>
    void HitRocket()
    {
        Transform fireefect2 = Instantiate(fireefect, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z + 1), Quaternion.identity);
        fireefect2.transform.parent = this.transform;
        rockecount=rockecount+1;
        if (!destry && rockecount > 1)
        {
                print("EnemyCar mar ghia");
                gamemanager.enemyDestroied();
                player.newEnemy();
                destry = true;
                Instantiate(explosion, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
                Instantiate(effectedCar, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
                StartCoroutine(destorytrafic(0.01f));
            
         }
    }
}
