/*
 * Runs one play session. At Start it reads the chosen truck and level from PlayerPrefs, turns on
 * the matching truck body, steering and level object, and resets the time scale. Each frame it
 * toggles pause on Escape, sets the engine audio from the player's accelerator flag, fills the
 * loading slider while loading_img is shown, and writes the player's speed to the screen. Outcomes
 * come in through public methods such as enemyDestroied, traficDestroied, scorAdd, gameover and
 * levelCompleat. The end paths show a panel after a delay and turn off the player controller. The
 * next and restart buttons set a flag and show the loading image, and a full slider then loads the
 * target scene once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Gamemanager : MonoBehaviour {
    
    public GameObject gamPlay_panal;
    public GameObject Panal_levelfaild;
    public GameObject tomanycivilindestory;
    public GameObject panal_compleate;
    public GameObject panal_pause;
    GameObject player;
    public Text ScoreText;
    public Text speedText;
    public int stage;
    public AudioClip BG_music;
    public AudioClip button_sound;
    public AudioClip crashSound;
    public AudioClip breaksound;
    AudioSource hit_sound;
    playerControler playerSControl;
    AsyncOperation ao;
    public GameObject broken_glass;
    public Slider progbar;
    public GameObject loading_img;
    bool game_compleat;

    /// <summary>
    /// Level number read from the "level" pref; it picks the level object in open_level, the kill
    /// target in enemyDestroied and the unlock check in levelCompleat.
    /// </summary>
    public int level_loaded;
    public GameObject level_1;
    public GameObject level_2;
    public GameObject level_3;
    public GameObject level_4;
    public GameObject level_5;
    public GameObject level_6;
    public GameObject level_7;
    public GameObject level_8;
    public GameObject level_9;
    public GameObject level_10;
    public GameObject[] truckBody;

    public float loadingTime;
    public Slider loadingBar;
    public GameObject loading_bar;
    public Text percent;
    float time1;
    /// <summary>
    /// True while paused; the Escape key switches between pause and Resume on this flag.
    /// </summary>
    bool escape;
    bool game_over;
    int level_count;

    bool music = true;

    bool adnative;
    bool adrand;
    bool nextadd;
    bool restartadd;
    bool next_level;
    bool restart_levelboo;
    bool ads;
    public GameObject manCamere;
    bool soundCrash;
    /// <summary>
    /// Player speed saved by pause and written back by Resume.
    /// </summary>
    float speed_1;

    [HideInInspector]
    public int steringActive;
    public GameObject[] Steering;

    bool acclerator_dwn_press;
    bool volume_1;

    int scorepoint;
    public AudioClip ringSound;
    public GameObject soundon;
    public GameObject soundOFF;

    int enemyDestroiedCount;
    int traficDestroiedCount;
    void Start()
    {
        playerSControl = GameObject.Find("player").GetComponent<playerControler>();
        // The player controller must be found first, because truckActive and open_level write into
        // it.
        level_loaded = PlayerPrefs.GetInt("level");
        truckActive();
        open_level();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        loading_img.SetActive(false);
        hit_sound = GetComponent<AudioSource>();
        // Time.timeScale is global and survives scene loads, so a scene reached from a paused
        // state would otherwise start frozen.
        Time.timeScale = 1;
    
        
    }

    void Update()
    {
       
        // Escape is ignored while the loading bar is shown or an end panel is up.
        if (Input.GetKeyDown(KeyCode.Escape)&& !loadingBar.isActiveAndEnabled && !panal_compleate.activeSelf && !Panal_levelfaild.activeSelf)
        {
            if (!escape)
            {
                pause();
            }
            else
            {
                Resume();
            }
           
        }
        if (playerSControl.accaratorDn && !game_over && !game_compleat)
        {
             // Pitch climbs 0.005 per frame while held, about 0.3 per second at 60 fps.
             hit_sound.pitch += 0.005f;
              hit_sound.volume = 1f;
            // Keeps only one reset pending; after 3 s pitch returns to 1 and, if still held,
            // starts climbing again.
            if (!volume_1)
            {
                StartCoroutine(volume());
                volume_1 = true;
            }
        }

        // While released, idle pitch and volume are set again every frame.
        if (!playerSControl.accaratorDn && !game_over && !game_compleat)
        {
            acclerator_up();
        }

        // The bar only advances while loading_img is active. This test stays true at exactly 1, so
        // the block keeps running until the scene changes.
        if (loadingBar.value <= 1 && loading_img.activeSelf)
        {
            // Example: loadingTime 4 adds 0.25 per second, filling the bar in 4 seconds.
            loadingBar.value = loadingBar.value + 1 / loadingTime * Time.deltaTime;
            if (loadingBar.value > 0.05 && !adnative)
            {
                adnative = true;
                Debug.Log("Ad");
            }
            // At 40% the request flags set by the buttons are cleared; the load itself is driven
            // by next_level and restart_levelboo.
            if (loadingBar.value > 0.4 && !adrand)
            {
                adrand = true;
                if (nextadd)
                {
                    nextadd = false;
                }
                if (restartadd)
                {
                    restartadd = false;
                    print("restart");
                }
            }


            // The slider clamps its value to its maximum, so with a maximum of 1 the bar lands
            // exactly on 1 and this equality holds.
            if (loadingBar.value == 1)
            {

               
                // The ads flag makes the interstitial and the load run once, although this block
                // repeats every frame.
                if (restart_levelboo && !ads)
                {
                    AdsManager.Instance.ShowAdmobInterstitial();
                    ads = true;
                    Application.LoadLevel(Application.loadedLevel);
                }
                if (next_level && !ads)
                {
                    // Stores the following level number for the menu scene to read.
                    PlayerPrefs.SetInt("nextLevel", level_loaded + 1);
                    AdsManager.Instance.ShowAdmobInterstitial();
                    ads = true;
                    Application.LoadLevel("menue");
                  
                }
                
            }
            // The "0%" format scales by 100, so 0.37 shows as "37%".
            percent.text = loadingBar.value.ToString("0%");

        }
        speedText.text = Mathf.RoundToInt(playerSControl.speed).ToString();
    }
    public void gameover()
    {
        GameObject.Find("player").GetComponent<blutfire>().fireOf();
        // Selection 1 maps to index 0, the same mapping truckActive uses.
        truckBody[PlayerPrefs.GetInt("truckSelected") - 1].SetActive(false);
        if (!game_compleat)
        {  if (!soundCrash)
            {
                // soundCrash makes the crash sound play at most once per session.
                soundCrash = true;
                hit_sound.PlayOneShot(crashSound);
            }
            broken_glass.SetActive(true);
            game_over = true;
            print("game over");
            gamPlay_panal.SetActive(false);
            StartCoroutine(gameover1());
        }
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so this stalls while paused; after it the failed panel
    /// appears, audio is muted and the player controller stops.
    /// </summary>
    IEnumerator gameover1()
    { 
       yield return new WaitForSeconds(2f);
        Panal_levelfaild.SetActive(true);
        hit_sound.volume = 0f;
        acclerator_dwn_press = false;
        playerSControl.enabled = false;
    }
    /// <summary>
    /// Stage 1 advances the "un_lock" pref and stage 2 the "un_lockNight" pref; other stage values
    /// unlock nothing.
    /// </summary>
    public void levelCompleat()
    {
        gamPlay_panal.SetActive(false);
        game_compleat = true;
        if (stage == 1)
        {
            int level = PlayerPrefs.GetInt("un_lock");

            // Example: with un_lock at 3, finishing level 2 changes nothing, while finishing level
            // 3 or higher sets it to 4.
            if (level_loaded >= level)
            {

                PlayerPrefs.SetInt("un_lock", level + 1);

            }
        }
        if (stage == 2)
        {
            int level = PlayerPrefs.GetInt("un_lockNight");

            if (level_loaded >= level)
            {

                PlayerPrefs.SetInt("un_lockNight", level + 1);
                
            }
        }
        gamPlay_panal.SetActive(false);
        StartCoroutine(gamfinish());
    }
    IEnumerator gamfinish()
    {
        // Three seconds pass before the complete panel shows and the controller is turned off.
        yield return new WaitForSeconds(3f);
        playerSControl.enabled = false;
        panal_compleate.SetActive(true);
        hit_sound.volume = 0;
    }
    private IEnumerator play_next()
    {
        
        Time.timeScale = 1.0f;
        loading_img.SetActive(true);
        yield return new WaitForSeconds(1f);
        next_play();

    }
    /// <summary>
    /// Raises the "level" pref, which Start reads as level_loaded on the next load.
    /// </summary>
    void next_play()
    {

        level_count = PlayerPrefs.GetInt("level");
        PlayerPrefs.SetInt("level", level_count + 1);

        Time.timeScale = 1.0f;
        loading_img.SetActive(true);

       next_level = true;

    }
    /// <summary>
    /// Path to the next level: the loading image appears at once, and after 1 s next_play sets
    /// next_level for Update to act on when the bar is full.
    /// </summary>
    public void next_btn()
    {
        nextadd = true;
        hit_sound.PlayOneShot(button_sound);
        StartCoroutine(play_next());

    }
    public void menue()
    {
        Time.timeScale = 1;
        hit_sound.PlayOneShot(button_sound);
        // Loads the scene at build index 2.
        Application.LoadLevel(2);
    }
    private IEnumerator play_Restart()
    {
        Time.timeScale = 1.0f;
        loading_img.SetActive(true);
        yield return new WaitForSeconds(1f);
        restart_level();
       
    }
    /// <summary>
    /// Sets the flag that makes Update reload the current scene when the bar is full.
    /// </summary>
    void restart_level()
    {
        gamPlay_panal.SetActive(true);
        Time.timeScale = 1.0f;
        loading_img.SetActive(true);
        restart_levelboo = true;
    }

    public void Restart()
    {
        Time.timeScale = 1;
        hit_sound.PlayOneShot(button_sound);
        StartCoroutine(play_Restart());
        restartadd = true;
    }
    public void pause()
    {
        // The speed must be saved before it is zeroed, or Resume would restore 0.
        speed_1 = playerSControl.speed;
        playerSControl.speed = 0;
        escape = true;
        hit_sound.PlayOneShot(button_sound);
        gamPlay_panal.SetActive(false);
        panal_pause.SetActive(true);
        // A zero time scale also freezes WaitForSeconds coroutines and the deltaTime-based loading
        // bar.
        Time.timeScale = 0;
    }
    public void Resume()
    {
        hit_sound.PlayOneShot(button_sound);
        gamPlay_panal.SetActive(true);
        panal_pause.SetActive(false);
        Time.timeScale = 1;
        playerSControl.speed = speed_1;
        escape = false;
    }
    /// <summary>
    /// Maps the "truckSelected" pref 1 to 6 onto index 0 to 5 for the truck body, the steering
    /// object and the player's DB value; any other value turns nothing on.
    /// </summary>
    void truckActive()
    {

        int random = Random.Range(0, truckBody.Length);
        if (PlayerPrefs.GetInt("truckSelected") == 1)
        {
            truckBody[0].SetActive(true);
            playerSControl.DB = 0;
            Steering[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("truckSelected") == 2)
        {
            truckBody[1].SetActive(true);
            Steering[1].SetActive(true);
            playerSControl.DB = 1;
        }
        if (PlayerPrefs.GetInt("truckSelected") == 3)
        {
            truckBody[2].SetActive(true);
            Steering[2].SetActive(true);
            playerSControl.DB = 2;
        }
        if (PlayerPrefs.GetInt("truckSelected") == 4)
        {
            truckBody[3].SetActive(true);
            Steering[3].SetActive(true);
            playerSControl.DB = 3;
        }
        if (PlayerPrefs.GetInt("truckSelected") == 5)
        {
           truckBody[4].SetActive(true);
            Steering[4].SetActive(true);
            playerSControl.DB = 4;

        }

        if (PlayerPrefs.GetInt("truckSelected") == 6)
        {
            truckBody[5].SetActive(true);
            Steering[5].SetActive(true);
            playerSControl.DB = 5;

        }

    }
    /// <summary>
    /// Turns on the object for level_loaded 1 to 10; level 10 also marks the player as on the last
    /// level.
    /// </summary>
    public void open_level()
    {
        if (level_loaded == 1)
        {
            level_1.SetActive(true);

        }
        if (level_loaded == 2)
        {
            level_2.SetActive(true);
        }
        if (level_loaded == 3)
        {
            level_3.SetActive(true);
        }
        if (level_loaded == 4)
        {
            level_4.SetActive(true);
        }
        if (level_loaded == 5)
        {
            level_5.SetActive(true);
        }
        if (level_loaded == 6)
        {
            level_6.SetActive(true);
        }
        if (level_loaded == 7)
        {
            level_7.SetActive(true);
        }
        if (level_loaded == 8)
        {
            level_8.SetActive(true);
        }
        if (level_loaded == 9)
        {
            level_9.SetActive(true);
        }
        if (level_loaded == 10)
        {
            level_10.SetActive(true);
            playerSControl.lastLevel = true;
        }
    }
    public void acclerator_dwn()
    {
        print("downnnn");
        // Engine audio in Update reads the player's accaratorDn flag, not this field.
        acclerator_dwn_press = true;
    }
    /// <summary>
    /// Also called every frame from Update while the accelerator is up.
    /// </summary>
    public void acclerator_up()
    {
        acclerator_dwn_press = false;
        hit_sound.pitch = 1;
        hit_sound.volume = 0.5f;
    }
    public void Break_dwn()
    {

    }
    public void Break_up()
    {

    }
    /// <summary>
    /// Pending reset started from Update; clearing volume_1 lets the next one start.
    /// </summary>
    private IEnumerator volume()
    {
        yield return new WaitForSeconds(3f);
        print("zzzzzzzzzzzzzzzzzzzz");
        hit_sound.pitch = 1;
        hit_sound.volume = 0.5f;
        volume_1 = false;
    }
    /// <summary>
    /// Raises both the on-screen session score and the lifetime "totalScore" pref by one per coin.
    /// </summary>
    public void scorAdd()
    {
       scorepoint=scorepoint+ 1;
        ScoreText.text = scorepoint.ToString();

        PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + 1);
    }
    /// <summary>
    /// Only switches which of the two sound icons is visible.
    /// </summary>
    public void btnRing()
    {
        soundon.SetActive(false);
        soundOFF.SetActive(true);
    }
    public void btnRingOFF()
    {
        soundon.SetActive(true);
        soundOFF.SetActive(false);
    }

    /// <summary>
    /// Level N is won on the Nth kill, so the check is N - 1; every level goes through the player
    /// controller.
    /// </summary>
    public void enemyDestroied()
    {
        enemyDestroiedCount = enemyDestroiedCount + 1;
        if (level_loaded == 1)
        {
            if (enemyDestroiedCount > 0)
            {
               playerSControl.gameCompleat();
            }
        }

        if (level_loaded == 2)
        {
            if (enemyDestroiedCount > 1)
            {
                playerSControl.gameCompleat();
            }
        }

        if (level_loaded == 3)
        {
            if (enemyDestroiedCount > 2)
            {
                playerSControl.gameCompleat();
            }
        }

        if (level_loaded == 4)
        {
            if (enemyDestroiedCount > 3)
            {
                playerSControl.gameCompleat();
            }
        }

        if (level_loaded == 5)
        {
            if (enemyDestroiedCount > 4)
            {
                playerSControl.gameCompleat();
            }
        }

        if (level_loaded == 6)
        {
            if (enemyDestroiedCount > 5)
            {
               playerSControl.gameCompleat();
            }
        }

        if (level_loaded == 7)
        {
            if (enemyDestroiedCount > 6)
            {
               playerSControl.gameCompleat();
            }
        }

        if (level_loaded == 8)
        {
            if (enemyDestroiedCount > 7)
            {
               playerSControl.gameCompleat();
            }
        }
        if (level_loaded == 9)
        {
            if (enemyDestroiedCount > 8)
            {
               playerSControl.gameCompleat();
            }
        }
        if (level_loaded == 10)
        {
            if (enemyDestroiedCount > 9)
            {
               playerSControl.gameCompleat();
            }
        }
    }
   

    /// <summary>
    /// The sixth destroyed civilian car (count above 5) ends the game.
    /// </summary>
    public void traficDestroied()
    {
        print("trafic ko damaka huwa ha");
        traficDestroiedCount = traficDestroiedCount + 1;
        if (traficDestroiedCount > 5)
        {
            gameoverCivilin();
         }
         }
  
    /// <summary>
    /// Uses its own failed panel and the same delayed ending as gameover. It sets soundCrash
    /// without playing anything, so a later gameover call plays no crash sound.
    /// </summary>
    public void gameoverCivilin()
    {
        truckBody[PlayerPrefs.GetInt("truckSelected") - 1].SetActive(false);
        if (!game_compleat)
        {
            if (!soundCrash)
            {
                soundCrash = true;

            }
            tomanycivilindestory.SetActive(true);
            game_over = true;
            print("game over");
            gamPlay_panal.SetActive(false);
            StartCoroutine(gameover1());
        }
    }
}
