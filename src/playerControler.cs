/*
 * Drives the player vehicle along z each frame at a speed raised or lowered by accelerator and
 * brake flags, steers it sideways from device tilt or from turn flags within x limits of about
 * -6.5 and 7, and slides the camera back while accelerating and forward otherwise. While speed
 * exceeds 8 and the game is not over, it spawns traffic and coins at random target points,
 * throttled by flags that timed coroutines clear. It sums the distance moved and places one finish
 * line near MaxDistance. A traffic collision above speed 45 ends the game through the Gamemanager
 * cached in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playerControler : MonoBehaviour
{


    public GameObject playerBody;
    private GameObject playerLiveBody;

    public GameObject[] playerDeathBody;
    private Gamemanager gamemanager;
    private InGameOnclickCanves canves;
    public Transform mancamer;
    public GameObject boster;
    public int sA;
    public float speed = 50f;

    public float Maxspeed = 200f;
    public float Minspeed = 10f;

    public float Turnspeed = 1f;

    /// <summary>
    /// When true, steering reads Input.acceleration; when false, it uses the leftTurn and rightTurn
    /// flags, which nothing in this class sets.
    /// </summary>
    public bool tild = true;

    public bool leftTurn;
    public bool rightTurn;
    public bool accaratorDn;
    public bool breakDn;
    public bool gameover;



    /// <summary>
    /// Cooldown in seconds between traffic spawns, chosen from speed by traficFrequency and handed
    /// to trafic_time.
    /// </summary>
    private float sec = 3f;
    private float sterrRoutation = 1f;
    private Animator playerAnimator;
    private float distanceTravelled;
    private Vector3 lastPosition;
    public float MaxDistance;
    [HideInInspector]
    public bool lastLevel;
    public Slider distance_slider;

    public GameObject fireEfect;

    public AudioClip breaksound;
    public AudioClip clapingSound;
    public AudioClip firecraker;
    private AudioSource hit_sound;
    /// <summary>
    /// Index into steering that picks which steering wheel object is rotated; it must be a valid
    /// index for that array.
    /// </summary>
    public int DB;
    public GameObject[] steeting;

    private RaycastHit hit;
    private bool finishline;
    public Transform finishLine;
    public GameObject[] steering;

    public Transform[] target;
    public Transform[] trafic;
    public Transform[] coin;
    public Transform[] EnemyCar;
    [HideInInspector]
    public bool gamecompleat;
    bool newtrafic;
    private bool coininstance, bombinstance;

    private bool playeractive = true;

    private float secomdPosition;
    private float difference;
    private float firstPosition;
    // Use this for initialization
    void Start()
    {
        // GameObject.Find returns null when no object is named exactly "Game manager", and the
        // GetComponent call on it then throws.
        gamemanager = GameObject.Find("Game manager").GetComponent<Gamemanager>();
        hit_sound = GetComponent<AudioSource>();
        lastPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

        // Forward motion only happens inside turningTilt or turning, so at speed 0 or below the
        // vehicle does not move at all.
        if (tild && speed > 0)
        {
            turningTilt();
        }
        if (!tild && speed > 0)
        {
            turning();
        }

        routationOftayers();

        // Speed grows by 0.5 per frame rather than per second, so the rate follows the frame rate;
        // e.g. going from 50 to 200 takes 300 frames. The camera pulls back until its local z
        // reaches -30.
        if (accaratorDn && Maxspeed > speed)
        {
            speed = speed + 0.5f;
            if (mancamer.localPosition.z>-30)
            {
                mancamer.Translate(Vector3.back * 2f * Time.deltaTime, Space.Self);
            }
           
        }
        // With the accelerator released, the camera eases back in to local z -2, and speed coasts
        // down by 2 per frame; the !breakDn test stops this branch from subtracting on the same
        // frame as the brake branch below.
        if (!accaratorDn)
        {
            if (mancamer.localPosition.z < -2)
            {
                mancamer.Translate(Vector3.forward * 3 * Time.deltaTime, Space.Self);
            }
          


            if (Minspeed < speed && !breakDn)
            {
                speed = speed - 2f;
            }
        }

        // Braking subtracts 2 per frame while speed is above Minspeed, so it can end slightly
        // below it; e.g. 11 becomes 9 when Minspeed is 10.
        if (breakDn && Minspeed < speed)
        {
            speed = speed - 2f;
            if (mancamer.localPosition.z < -3)
            {
                mancamer.Translate(Vector3.forward * 3 * Time.deltaTime, Space.Self);
            }
            print("break");
        }

        // A spawn happens only when no traffic cooldown is running, so at most one car appears per
        // sec seconds, and only while fewer than 15 "trafic"-tagged objects exist.
        if (!newtrafic && !gameover && speed > 8)
        {
            GameObject[] tarfic = GameObject.FindGameObjectsWithTag("trafic");
            if (tarfic.Length < 15)
            {
                traficFrequency();
                trafic_instanshhate();
            }

            if (!coininstance && !gameover)
            {
                GameObject[] coins = GameObject.FindGameObjectsWithTag("coins");
                if (coins.Length < 6)
                {
                    newCoin();
                }
            }

            if (!bombinstance && !gameover)
            {
                GameObject[] bombs = GameObject.FindGameObjectsWithTag("bomb");
                if (bombs.Length < 10)
                {
                }
            }

        }

        // This is the straight-line move since the last frame, so sideways steering also counts
        // toward the distance.
        distanceTravelled += Vector3.Distance(transform.position, lastPosition);
        lastPosition = transform.position;

        if (distanceTravelled + 200f > MaxDistance && !lastLevel && !finishline)
        {
            print("at finish point point");
            finishline = true;
            Instantiate(finishLine, new Vector3(0, 0, transform.position.z + 190f), Quaternion.identity);
        }


    }

    /// <summary>
    /// Yaws the body by 25 degrees per unit of sideways acceleration and slides it sideways at 50
    /// units per second per unit; at an x limit only movement back toward the road is allowed.
    /// </summary>
    void turningTilt()
    {

        if (steering[DB].transform.rotation.z < 30)
        {
            if (steering[DB].transform.rotation.z > -20)
            {
                print(steering[DB].transform.rotation.z);
                steringRoutation();
            }
        }

        playerBody.transform.rotation = Quaternion.Euler(new Vector3(transform.eulerAngles.x, Input.acceleration.x * 25f, transform.eulerAngles.z));


        if (playerBody.transform.position.x > -6.5f && Input.acceleration.x < 0f)
        {
            transform.Translate(Input.acceleration.x * 50f * Time.deltaTime, 0, speed * Time.deltaTime);
        }
        else if (transform.position.x < 7f && Input.acceleration.x > 0f)
        {
            transform.Translate(Input.acceleration.x * 50f * Time.deltaTime, 0, speed * Time.deltaTime);
        }
        else
        {
            transform.Translate(0, 0, speed * Time.deltaTime);
        }

    }
    void turning()
    {
        if (steering[DB].transform.rotation.z < 30)
        {
            if (steering[DB].transform.rotation.z > -20)
            {
                steering[DB].transform.localEulerAngles = new Vector3(0, 0, sterrRoutation * 50);
            }
        }

        if (leftTurn)
        {

            if (playerBody.transform.position.x > -6.5f)
            {
                transform.Translate((Turnspeed * -1) * Time.deltaTime, 0, speed * Time.deltaTime);
                if (playerBody.transform.localRotation.z > -0.3f)
                {
                    if (playerBody.transform.localRotation.z < 0.2f)
                    {
                        playerBody.transform.Rotate(0, -0.2f, 0, Space.World);
                    }
                }
            }
        }

        if (rightTurn)
        {

            if (playerBody.transform.position.x < 7f)
            {
                transform.Translate((Turnspeed) * Time.deltaTime, 0, speed * Time.deltaTime);
                if (playerBody.transform.localRotation.z < 0.2f)
                {
                    if (playerBody.transform.localRotation.z > -0.2f)
                    {
                        playerBody.transform.Rotate(0, 0.2f, 0);
                    }
                }
            }


        }
        // With no turn pressed, or with the body past an x limit, the car only moves forward and
        // the body's yaw steps one degree per frame back toward zero.
        if (!leftTurn && !rightTurn || (playerBody.transform.position.x > 7f || playerBody.transform.position.x < -6.5f))
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + speed * Time.deltaTime);
            if (playerBody.transform.localRotation.y > 0)
            {
                playerBody.transform.Rotate(0, -1f, 0);
            }
            if (playerBody.transform.localRotation.y < 0)
            {
                playerBody.transform.Rotate(0, 1f, 0);
            }

            playerBody.transform.Rotate(0, 0, 0);

        }

    }

    void routationOftayers()
    {

    }

    /// <summary>
    /// Picks the spawn gap from speed, with shorter gaps from level 3 on; e.g. speed 60 gives 2.5 s
    /// below level 3 and 1.5 s from level 3. A speed that fits no range, such as exactly 80 in the
    /// first branch or exactly 50 in the second, keeps the previous sec.
    /// </summary>
    void traficFrequency()
    {
        if (gamemanager.level_loaded < 3)
        {
            if (speed < 50.001f)
            {
                sec = 3f;
            }

            if (speed > 50 && speed < 80)
            {
                sec = 2.5f;
            }

            if (speed > 80f)
            {
                sec = 0.5f;
            }

        }
        else
        {
            print(gamemanager.level_loaded);
            if (speed < 50)
            {
                sec = 2f;
            }

            if (speed > 50 && speed < 80)
            {
                sec = 1.5f;
            }

            if (speed > 79.99f)
            {
                sec = 0.5f;
            }
        }
    }

    /// <summary>
    /// Places a random traffic prefab at ground height at the x and z of a random target point,
    /// then blocks further traffic until trafic_time clears newtrafic.
    /// </summary>
    public void trafic_instanshhate()
    {
        int rNumber = Random.Range(0, trafic.Length);
        int tCar = Random.Range(0, target.Length);
        Instantiate(trafic[rNumber], new Vector3(target[tCar].position.x, 0, target[tCar].position.z), Quaternion.identity);
        newtrafic = true;
        StartCoroutine(trafic_time(sec));
    }

    IEnumerator trafic_time(float sec)
    {
        yield return new WaitForSeconds(sec);
        newtrafic = false;
    }

    /// <summary>
    /// Stops the player's firing on every call, but plays the sound and tells the manager only on
    /// the first call; later calls just lower speed by one frame's deltaTime.
    /// </summary>
    public void gameCompleat()
    {
        GameObject.Find("player").GetComponent<blutfire>().fireOf();
        speed = speed - Time.deltaTime;
        if (speed < 50)
        {
        }
        if (!gamecompleat)
        {
            gamecompleat = true;
            hit_sound.PlayOneShot(clapingSound);
            gamemanager.levelCompleat();
        }
    }

    /// <summary>
    /// Contact with traffic ends the game only above speed 45 and before the level is complete;
    /// slower bumps do nothing here.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "trafic")
        {
            if (!gamecompleat)
            {
                if (speed > 45)
                {
                    print(speed);
                    GameObject.Find("player").GetComponent<blutfire>().fireOf();
                    gameover = true;
                    gamemanager.gameover();
                }
            }
        }
    }

    public void newCoin()
    {
        int rCoin = Random.Range(0, coin.Length);
        int tCar = Random.Range(0, target.Length);
        Instantiate(coin[rCoin], new Vector3(target[tCar].position.x + 2, 0.5f, target[tCar].position.z), Quaternion.identity);
        coininstance = true;
        StartCoroutine(coin_time());
    }

    IEnumerator coin_time()
    {
        yield return new WaitForSeconds(2f);
        coininstance = false;
    }

    public void newEnemy()
    {
        StartCoroutine(newenemytime());
    }
    /// <summary>
    /// After 8 seconds, places a random enemy car on the centreline 400 units ahead of the player
    /// and sets bombinstance.
    /// </summary>
    IEnumerator newenemytime()
    {
        yield return new WaitForSeconds(8f);
        print("new enemy");
        int rEnemy = Random.Range(0, EnemyCar.Length);
        Instantiate(EnemyCar[rEnemy], new Vector3(0, 0, transform.position.z + 400f), Quaternion.identity);
        bombinstance = true;
    }

    IEnumerator bomb_time()
    {
        yield return new WaitForSeconds(10f);
        bombinstance = false;
    }

    public void collisionBomb()
    {
        gameover = true;
        print("mar dia ha aag");
        gamemanager.gameover();
    }

    /// <summary>
    /// Turns the steering wheel by -70 degrees per unit of tilt, relative to the car, only on
    /// frames where the tilt moved more than 0.005 since the last call; smaller jitter leaves the
    /// wheel where it is. Both directions of change apply the same rotation.
    /// </summary>
    void steringRoutation()
    {
        print(DB);
        secomdPosition = Input.acceleration.x;
        difference = secomdPosition - firstPosition;
        firstPosition = secomdPosition;
        if (difference > 0.005f)
        {

            steering[DB].transform.rotation = transform.rotation * Quaternion.Euler(0, 0, -Input.acceleration.x * 70);
        }
        if (difference < -0.005f)
        {
            steering[DB].transform.rotation = transform.rotation *Quaternion.Euler(0, 0, -Input.acceleration.x * 70);
        }
    }
}
