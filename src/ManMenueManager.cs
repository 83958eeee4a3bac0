/*
 * Runs the main menu scene. Button callbacks and the Escape key show and hide the menu,
 * stage-select, settings, privacy and quit panels, and most buttons play a click sound. Start
 * restores saved state from PlayerPrefs: it opens the stage list directly when "nextLevel" is
 * above 1, applies the saved sound setting, seeds the unlock counters and the score, and hides
 * lock overlays for unlocked levels. A level button stores its number under "level" and sets
 * stageno to 1 or 2. play_level then shows the loading panel, and Update fills the slider over
 * loadingTime seconds before showing an interstitial and loading the scene chosen by stageno. The
 * menue, level and btns flags record which layer the next Escape should close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManMenueManager : MonoBehaviour
{
    int level_play;
    public GameObject man_panal,
        play_panal,stage_panal,txt_loading;
    public GameObject btn_back,btn_back_1 ;
    public AudioClip game_sound, button_sound;
    /// <summary>
    /// Sound_Source is fetched from this GameObject in Start, and the menu music and button clicks
    /// play through it.
    /// </summary>
    AudioSource Sound_Source, Sound;
    bool music_on = true;
    public GameObject btn_musicON, btn_musicOFF;
    public GameObject btn_soundON, btn_soundOFF;
    /// <summary>
    /// menue is true while the main panel is the current layer. The button callbacks and Escape
    /// flip it together with level.
    /// </summary>
    bool menue = true;
    /// <summary>
    /// level is true while a stage panel or the quit prompt is the current layer, and false when
    /// the main menu buttons are.
    /// </summary>
    bool level;
    /// <summary>
    /// btns false tells the next Escape branch to hide the quit prompt and restore the menu buttons
    /// in the same key press.
    /// </summary>
    bool btns = true;
    public GameObject btn_quit, panal_menur_btn;
    public Text ScoreText;
    int stage;
    /// <summary>
    /// Lock overlays for day levels 2 to 10. Each one is hidden once the "un_lock" counter reaches
    /// its number.
    /// </summary>
    public GameObject load_2,
        load_3,
        load_4,
        load_5,
        load_6,
        load_7,
        load_8,
        load_9,
        load_10;

    /// <summary>
    /// Lock overlays for night levels 2 to 10. Each one is hidden once the "un_lockNight" counter
    /// reaches its number.
    /// </summary>
    public GameObject Nightload_2,
        Nightload_3,
        Nightload_4,
        Nightload_5,
        Nightload_6,
        Nightload_7,
        Nightload_8,
        Nightload_9,
        Nightload_10;
    /// <summary>
    /// Set to 1 by the day level buttons and to 2 by the night ones. Update reads it to pick
    /// between "Stage_1" and "Stage_2" once the bar is full.
    /// </summary>
    public int stageno;
    AsyncOperation ao;
    /// <summary>
    /// Seconds the bar takes to go from 0 to 1. For example, 2 adds deltaTime/2 per frame, which is
    /// about 120 frames at 60 fps.
    /// </summary>
    public float loadingTime;

    public Slider loadingBar;
    public GameObject loading_bar;
    public Text percent;
    float time1;
    /// <summary>
    /// Latches after the bar first reaches 1, so the ad and the scene load run only once even
    /// though Update keeps running.
    /// </summary>
    bool loaded;
    bool levelBtn_on;
    bool ads1;
    bool ads2;

    public GameObject
         Stages,
         waterPanal,
         scene,
         setting,
        exitGame,
        privacypanal,bg,bacck_truck;

    /// <summary>
    /// Copy of the stored "nextLevel" value, which fromNext uses to choose a scroll offset for the
    /// stage list.
    /// </summary>
    int LEVEL_NEXT;
    public GameObject panalStages;
    int LEVEL_NEXT_01;
    public GameObject WaterStages;

    void Start()
    {
		// timeScale carries across scene loads, so it is reset to 1 here before any menu animation
		// or coroutine wait depends on it.
		Time.timeScale = 1.0f;
		// A missing key reads as 0, so only a stored value of 2 or more skips the main panel and
		// opens the stage list scrolled toward that level.
		if (PlayerPrefs.GetInt("nextLevel")>1 )
		{
			LEVEL_NEXT = PlayerPrefs.GetInt ("nextLevel");
			fromNext ();
			// Cleared right after use, so the next normal entry into this scene shows the main
			// panel again.
			PlayerPrefs.SetInt ("nextLevel", 0);
			Stages.SetActive (true);
			man_panal.SetActive (false);
			// Same flags as play() sets, so Escape from this state returns to the main menu.
			level = true;
			menue = false;



		}


        // Must be assigned before check_sound, because game_soundOF plays its click through this
        // source.
        Sound_Source = GetComponent<AudioSource>();


        Screen.sleepTimeout = SleepTimeout.NeverSleep;




        // A stored 2 pauses AudioListener here, which silences the music started just below as
        // well.
        check_sound();



        // The menu track is started with PlayOneShot only when the source is idle.
        if (!Sound_Source.isPlaying)
        {

            Sound_Source.PlayOneShot(game_sound);

        }





        // On a first run "un_lock" is still missing and reads as 0, so every overlay stays
        // visible. That gives the same result as the seeded value of 1.
        LockOrUnlockCheck();
        initlizePlayerPrafrance();
        initlizePlayerPrafrance_Night();
        LockOrUnlockCheck_Night();
        // The init methods above have already seeded "totalScore" to 100 when it was missing, so a
        // first run shows 100.
        ScoreText.text = PlayerPrefs.GetInt("totalScore").ToString();





    }

    /// <summary>
    /// Starts loading the "GamePlay" scene asynchronously and yields one frame at a time until the
    /// operation reports done.
    /// </summary>
    IEnumerator LoadYourAsyncScene()
    {
        print("salam0000000000000000000");
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("GamePlay");

        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }

    void Update()
    {
        // The Escape key walks back through the panels and the quit prompt using the menue, level
        // and btns flags, from the main panel or from a stage panel that hides it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is ignored while the loading panel is visible, so a press during loading
            // cannot reopen menus underneath it.
            if ((man_panal.activeSelf == true || Stages.activeSelf == true || stage_panal.activeSelf == true
                || waterPanal.activeSelf == true || play_panal.activeSelf == true) && !txt_loading.activeSelf)
            {
                // Leaving the day level list goes straight back to the main panel.
                if (stage_panal.activeSelf == true)
                {
                    man_panal.SetActive(true);
                    stage_panal.SetActive(false);
                }
                // From any stage panel this closes all of them and returns to the main panel.
                // Setting btns to false makes the block below hide the quit prompt in the same
                // press.
                if (level == true && menue == false)
                {
                    man_panal.SetActive(true);
                    play_panal.SetActive(false);
                    Stages.SetActive(false);
                    waterPanal.SetActive(false);
                    bacck_truck.SetActive(false);
                    exitGame.SetActive(true);
                    menue = true;
                    level = false;
                    btns = false;

                }
                // Right after the block above, this always runs, so leaving a stage panel never
                // opens the quit prompt.
                if (btns == false)
                {
                    btn_quit.SetActive(false);
                    panal_menur_btn.SetActive(true);
                    btns = true;
                }
                else
                {
                    // From the main menu, Escape opens the quit prompt. Flipping the flags makes
                    // the next Escape take the branch at 150, which closes the prompt again.
                    if (level == false && menue == true)
                    {
                        btn_quit.SetActive(true);
                        panal_menur_btn.SetActive(false);
                        menue = false;
                        level = true;

                    }
                }
            }
        }


        // Progress is purely time-based, so it does not track any real load. It runs only while
        // the loading panel is visible.
        if (loadingBar.value <= 1 && txt_loading.activeSelf == true)
        {
            loadingBar.value += 1 / loadingTime * Time.deltaTime;
            // With the slider's usual maximum of 1, clamping makes the value land on exactly 1,
            // which lets the equality test fire.
            if (loadingBar.value == 1 && !loaded)
            {
                loaded = true;

                // stageno 1 loads "Stage_1" and 2 loads "Stage_2". Any other value marks the load
                // as done but loads no scene.
                if (stageno == 1 && ads2 == false)
                {
                    AdsManager.Instance.ShowAdmobInterstitial();
                    ads2 = true;
                    SceneManager.LoadScene("Stage_1");

                }
                if (stageno == 2 && ads2 == false)
                {
                    AdsManager.Instance.ShowAdmobInterstitial();
                    ads2 = true;
                    SceneManager.LoadScene("Stage_2");
                }


                print("lllllllllllllllllll");
            }
            // The "0%" format multiplies by 100 and rounds. For example, 0.456 shows as "46%".
            percent.text = loadingBar.value.ToString("0%");
        }
    }

    /// <summary>
    /// Opens the stage category list. Its flags match those set in Start, so Escape returns to the
    /// main menu.
    /// </summary>
    public void play()
    {
        Sound_Source.PlayOneShot(button_sound);

        Stages.SetActive(true);
        man_panal.SetActive(false);
        exitGame.SetActive(false);

        level = true;
        menue = false;
    }

    /// <summary>
    /// Opens the day level list from the category list.
    /// </summary>
    public void play_Day()
    {
        Sound_Source.PlayOneShot(button_sound);


        stage_panal.SetActive(true);
        Stages.SetActive(false);
        man_panal.SetActive(false);

        level = true;
        menue = false;
    }
    /// <summary>
    /// Opens the water panel, which the night level buttons close through play_game_Night.
    /// </summary>
    public void play_Water()
    {
        Sound_Source.PlayOneShot(button_sound);
        waterPanal.SetActive(true);
        Stages.SetActive(false);
        man_panal.SetActive(false);

        level = true;
        menue = false;
    }

    /// <summary>
    /// Shows the play panel on top of whatever is currently open.
    /// </summary>
    public void click_stage_1()
    {
        Sound_Source.PlayOneShot(button_sound);
        play_panal.SetActive(true);
    }
    public void click_stage_2()
    {
        Sound_Source.PlayOneShot(button_sound);
    }
    public void click_stage_3()
    {
    }

    /// <summary>
    /// Muting the source also cuts off the click that was just started on it. btn_musicOFF then
    /// takes the place of btn_musicON.
    /// </summary>
    public void music_ON()
    {
        Sound_Source.PlayOneShot(button_sound);
        Sound_Source.mute = true;
        btn_musicOFF.SetActive(true);
        btn_musicON.SetActive(false);
    }

    public void music_Off()
    {
        Sound_Source.PlayOneShot(button_sound);
        // Restarts the source's assigned clip only when nothing is playing on it, so the music is
        // not restarted twice.
        if (!Sound_Source.isPlaying)
        {
            Sound_Source.Play();
        }
        Sound_Source.mute = false;
        btn_musicOFF.SetActive(false);
        btn_musicON.SetActive(true);
    }

    public void check_sound()
    {
        // A stored 1 turns sound on and a stored 2 turns it off. Any other value, including a
        // missing key, leaves the audio and buttons as the scene set them.
        if (PlayerPrefs.GetInt("game_sount") == 1)
        {

            game_soundOn();


        }
        if (PlayerPrefs.GetInt("game_sount") == 2)
        {
            game_soundOF();
        }







    }







    /// <summary>
    /// AudioListener.pause silences every source in the scene. The stored 2 makes check_sound
    /// repeat this on the next Start.
    /// </summary>
    public void game_soundOF()
    {
        Sound_Source.PlayOneShot(button_sound);
        PlayerPrefs.SetInt("game_sount", 2);
        AudioListener.pause = true;

        btn_soundON.SetActive(false);
        btn_soundOFF.SetActive(true);


    }

    /// <summary>
    /// Plays no click, so the call from check_sound at startup stays silent.
    /// </summary>
    public void game_soundOn()
    {
        PlayerPrefs.SetInt("game_sount", 1);

        AudioListener.pause = false;

        btn_soundON.SetActive(true);
        btn_soundOFF.SetActive(false);
        PlayerPrefs.SetInt("game_sount", 1);
    }

    /// <summary>
    /// Returns from the day level list to the category list.
    /// </summary>
    public void back_stage()
    {
        Sound_Source.PlayOneShot(button_sound);
        Stages.SetActive(true);
        stage_panal.SetActive(false);
    }

    /// <summary>
    /// Returns from the water level list to the category list.
    /// </summary>
    public void back_water()
    {
        Sound_Source.PlayOneShot(button_sound);
        Stages.SetActive(true);
        waterPanal.SetActive(false);
    }
    /// <summary>
    /// Returns from the category list to the main panel and brings back the exit control.
    /// </summary>
    public void back_stages()
    {
        Sound_Source.PlayOneShot(button_sound);
        man_panal.SetActive(true);
        Stages.SetActive(false);
        exitGame.SetActive(true);
    }
    /// <summary>
    /// Returns from settings to the main panel.
    /// </summary>
    public void back_stages_01()
    {
        Sound_Source.PlayOneShot(button_sound);
        man_panal.SetActive(true);
        setting.SetActive(false);
        exitGame.SetActive(true);
    }
    /// <summary>
    /// Closes the play panel and the level scene object and shows the day level list again.
    /// </summary>
    public void back()
    {
        Sound_Source.PlayOneShot(button_sound);

        play_panal.SetActive(false);
        stage_panal.SetActive(true);
        scene.SetActive(false);


    }

    /// <summary>
    /// Application.Quit has no effect in the editor.
    /// </summary>
    public void quit()
    {
        Sound_Source.PlayOneShot(button_sound);
        Application.Quit();

    }

    /// <summary>
    /// Dismisses the quit prompt and brings back the main menu buttons.
    /// </summary>
    public void no_quit()
    {
        Sound_Source.PlayOneShot(button_sound);
        btn_quit.SetActive(false);
        panal_menur_btn.SetActive(true);


    }

    /// <summary>
    /// Opens an external store page in the device browser.
    /// </summary>
    public void more()
    {
        Sound_Source.PlayOneShot(button_sound);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

	/// <summary>
	/// Opens settings in place of the main panel.
	/// </summary>
	public void Setting()
    {
        Sound_Source.PlayOneShot(button_sound);
        setting.SetActive(true);
        man_panal.SetActive(false);
        exitGame.SetActive(false);
    }

    /// <summary>
    /// Replaces the settings panel with the privacy panel.
    /// </summary>
    public void privacyPolicy()
    {
        Sound_Source.PlayOneShot(button_sound);
        privacypanal.SetActive(true);
        setting.SetActive(false);
    }

    /// <summary>
    /// Opens the privacy policy page in the browser.
    /// </summary>
    public void privacyYes()
    {
        Sound_Source.PlayOneShot(button_sound);
        Application.OpenURL("https://games.example/privacypolicy");
    }

    /// <summary>
    /// Closes the privacy panel and returns to settings.
    /// </summary>
    public void privacyNo()
    {
        Sound_Source.PlayOneShot(button_sound);
        privacypanal.SetActive(false);
        setting.SetActive(true);
    }




    public void newTRuck()
    {
        bacck_truck.SetActive(true);
    }

    /// <summary>
    /// Returns to the day level list with its background.
    /// </summary>
    public void newTRuck_back()
    {
       
        stage_panal.SetActive(true);
        bg.SetActive(true);
        bacck_truck.SetActive(false);
    }

  

    /// <summary>
    /// Showing txt_loading starts the progress loop in Update. A level button must already have set
    /// stageno, or no scene loads when the bar fills.
    /// </summary>
    public void play_level()
    {
        txt_loading.SetActive(true);
        bacck_truck.SetActive(false);
    }

    /// <summary>
    /// All panel changes happen in the first frame. The trailing wait only keeps the coroutine
    /// running for one more second.
    /// </summary>
    IEnumerator play_game()
    {
        Time.timeScale = 1.0f;
        Sound_Source.PlayOneShot(button_sound);
        stage_panal.SetActive(false);
        play_panal.SetActive(true);
        newTRuck();
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// Same as play_game, but it closes the water panel instead of the day level list.
    /// </summary>
    IEnumerator play_game_Night()
    {
        Time.timeScale = 1.0f;
        Sound_Source.PlayOneShot(button_sound);
        waterPanal.SetActive(false);
        play_panal.SetActive(true);
        newTRuck();
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Each day level button from here to level_10 stores its level number under "level" and sets
    /// stageno to 1, so a full bar loads "Stage_1".
    /// </summary>
    public void level_1()
    {
			stageno = 1;

			PlayerPrefs.SetInt("level", 1);
			scene.SetActive(true);
			StartCoroutine(play_game());



    }

    public void level_2()
    {
        stageno = 1;

        PlayerPrefs.SetInt("level", 2);
        scene.SetActive(true);
        StartCoroutine(play_game());

    }

    public void level_3()
    {
        stageno = 1;

        PlayerPrefs.SetInt("level", 3);
        scene.SetActive(true);
        StartCoroutine(play_game());

    }

    public void level_4()
    {
        stageno = 1;

        PlayerPrefs.SetInt("level", 4);
        scene.SetActive(true);
        StartCoroutine(play_game());

    }

    public void level_5()
    {
        stageno = 1;

        PlayerPrefs.SetInt("level", 5);
        scene.SetActive(true);
        StartCoroutine(play_game());


    }

    public void level_6()
    {
        stageno = 1;

        PlayerPrefs.SetInt("level", 6);
        scene.SetActive(true);
        StartCoroutine(play_game());

    }

    public void level_7()
    {
        stageno = 1;

        PlayerPrefs.SetInt("level", 7);
        scene.SetActive(true);
        StartCoroutine(play_game());

    }

    public void level_8()
    {
        stageno = 1;

        PlayerPrefs.SetInt("level", 8);
        scene.SetActive(true);
        StartCoroutine(play_game());

    }
    public void level_9()
    {
        stageno = 1;

        PlayerPrefs.SetInt("level", 9);
        scene.SetActive(true);
        StartCoroutine(play_game());

    }

    public void level_10()
    {
        stageno = 1;

        PlayerPrefs.SetInt("level", 10);
        scene.SetActive(true);
        StartCoroutine(play_game());

    }










    /// <summary>
    /// Each night level button stores its number in the same "level" key as the day buttons and
    /// sets stageno to 2, so only the most recent pick is kept.
    /// </summary>
    public void Night_level_1()
    {
            stageno = 2;
            PlayerPrefs.SetInt("level", 1);
            scene.SetActive(true);
            StartCoroutine(play_game_Night());
    }
    public void Night_level_2()
    {
       
        stageno = 2;

        PlayerPrefs.SetInt("level", 2);
        scene.SetActive(true);
        StartCoroutine(play_game_Night());

    }

    public void Night_level_3()
    {
        stageno = 2;

        PlayerPrefs.SetInt("level", 3);
        scene.SetActive(true);
        StartCoroutine(play_game_Night());

    }

    public void Night_level_4()
    {
        stageno = 2;

        PlayerPrefs.SetInt("level", 4);
        scene.SetActive(true);
        StartCoroutine(play_game_Night());

    }

    public void Night_level_5()
    {

        stageno = 2;

        PlayerPrefs.SetInt("level", 5);
        scene.SetActive(true);
        StartCoroutine(play_game_Night());


    }

    public void Night_level_6()
    {

        stageno = 2;

        PlayerPrefs.SetInt("level", 6);
        scene.SetActive(true);
        StartCoroutine(play_game_Night());

    }

    public void Night_level_7()
    {

        stageno = 2;

        PlayerPrefs.SetInt("level", 7);
        scene.SetActive(true);
        StartCoroutine(play_game_Night());

    }

    public void Night_level_8()
    {

        stageno = 2;

        PlayerPrefs.SetInt("level", 8);
        scene.SetActive(true);
        StartCoroutine(play_game_Night());

    }
    public void Night_level_9()
    {

        stageno = 2;

        PlayerPrefs.SetInt("level", 9);
        scene.SetActive(true);
        StartCoroutine(play_game_Night());

    }

    public void Night_level_10()
    {

        stageno = 2;

        PlayerPrefs.SetInt("level", 10);
        scene.SetActive(true);
        StartCoroutine(play_game_Night());

    }
    /// <summary>
    /// Seeds only missing keys, so saved progress is never overwritten. Day level 1 starts unlocked
    /// with a score of 100.
    /// </summary>
    private void initlizePlayerPrafrance()
    {
        if (!PlayerPrefs.HasKey("un_lock"))
        {
            PlayerPrefs.SetInt("un_lock", 1);
        }

        if (!PlayerPrefs.HasKey("totalScore"))
        {
            PlayerPrefs.SetInt("totalScore", 100);
        }
    }
    /// <summary>
    /// The thresholds are cumulative. For example, un_lock 4 hides load_2, load_3 and load_4 and
    /// leaves levels 5 to 10 locked. Overlays are only ever hidden here, never shown again.
    /// </summary>
    private void LockOrUnlockCheck()
    {
        if (PlayerPrefs.GetInt("un_lock") >= 2)
        {
            load_2.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 3)
        {
            load_3.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 4)
        {
            load_4.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 5)
        {
            load_5.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 6)
        {
            load_6.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 7)
        {
            load_7.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 8)
        {
            load_8.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 9)
        {
            load_9.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lock") >= 10)
        {
            load_10.gameObject.SetActive(false);
        }


    }

    /// <summary>
    /// Repeats the "totalScore" check, so whichever init runs first seeds it and the other leaves
    /// it alone.
    /// </summary>
    private void initlizePlayerPrafrance_Night()
    {
        if (!PlayerPrefs.HasKey("un_lockNight"))
        {
            PlayerPrefs.SetInt("un_lockNight", 1);
        }

        if (!PlayerPrefs.HasKey("totalScore"))
        {
            PlayerPrefs.SetInt("totalScore", 100);
        }
    }
    /// <summary>
    /// Mirrors LockOrUnlockCheck for night levels. For example, un_lockNight 7 hides Nightload_2
    /// through Nightload_7.
    /// </summary>
    private void LockOrUnlockCheck_Night()
    {
        if (PlayerPrefs.GetInt("un_lockNight") >= 2)
        {
            Nightload_2.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lockNight") >= 3)
        {
            Nightload_3.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lockNight") >= 4)
        {
            Nightload_4.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lockNight") >= 5)
        {
            Nightload_5.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lockNight") >= 6)
        {
            Nightload_6.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lockNight") >= 7)
        {
            Nightload_7.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lockNight") >= 8)
        {
            Nightload_8.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lockNight") >= 9)
        {
            Nightload_9.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("un_lockNight") >= 10)
        {
            Nightload_10.gameObject.SetActive(false);
        }


    }

	/// <summary>
	/// Shifts the stage list left by a fixed offset per level so that it opens scrolled toward that
	/// level. For example, 5 subtracts 1277 from x. Case 2 and the default case keep the current
	/// position.
	/// </summary>
	void fromNext(){

		switch (LEVEL_NEXT) {

		case 1:
			panalStages.transform.position = new Vector2 (panalStages.transform.position.y, panalStages.transform.position.y);
			print ("next wala chala ha");
			break;

		case 2:
			panalStages.transform.position = new Vector2 (panalStages.transform.position.x, panalStages.transform.position.y);

			break;

		case 3:
			panalStages.transform.position = new Vector2 (panalStages.transform.position.x-754, panalStages.transform.position.y);
			break;

		case 4:
			panalStages.transform.position = new Vector2 (panalStages.transform.position.x-990 , panalStages.transform.position.y);
			break;

		case 5:
			panalStages.transform.position = new Vector2 (panalStages.transform.position.x-1277 , panalStages.transform.position.y);
			break;

		case 6:
			panalStages.transform.position = new Vector2 (panalStages.transform.position.x-1477 , panalStages.transform.position.y);
			break;

		case 7:
			panalStages.transform.position = new Vector2 (panalStages.transform.position.x-1874 , panalStages.transform.position.y);
			break;

		case 8:
			panalStages.transform.position = new Vector2 (panalStages.transform.position.x-2174, panalStages.transform.position.y);
			break;

		case 9:
			panalStages.transform.position = new Vector2 (panalStages.transform.position.x-2390 , panalStages.transform.position.y);
			break;

		case 10:
			panalStages.transform.position = new Vector2 (panalStages.transform.position.x-2390 , panalStages.transform.position.y);
			break;


		default:
			panalStages.transform.position = new Vector2 (panalStages.transform.position.x , panalStages.transform.position.y);
			break;

		}


	}

	/// <summary>
	/// Applies the same per-level offsets to WaterStages, keyed by LEVEL_NEXT_01.
	/// </summary>
	void fromNext_water(){

		switch (LEVEL_NEXT_01) {

		case 1:
			WaterStages.transform.position = new Vector2 (WaterStages.transform.position.y, WaterStages.transform.position.y);
			print ("next wala chala ha");
			break;

		case 2:
			WaterStages.transform.position = new Vector2 (WaterStages.transform.position.x, WaterStages.transform.position.y);

			break;

		case 3:
			WaterStages.transform.position = new Vector2 (WaterStages.transform.position.x-754, WaterStages.transform.position.y);
			break;

		case 4:
			WaterStages.transform.position = new Vector2 (WaterStages.transform.position.x-990 , WaterStages.transform.position.y);
			break;

		case 5:
			WaterStages.transform.position = new Vector2 (WaterStages.transform.position.x-1277 , WaterStages.transform.position.y);
			break;

		case 6:
			WaterStages.transform.position = new Vector2 (WaterStages.transform.position.x-1477 , WaterStages.transform.position.y);
			break;

		case 7:
			WaterStages.transform.position = new Vector2 (WaterStages.transform.position.x-1874 , WaterStages.transform.position.y);
			break;

		case 8:
			WaterStages.transform.position = new Vector2 (WaterStages.transform.position.x-2174, WaterStages.transform.position.y);
			break;

		case 9:
			WaterStages.transform.position = new Vector2 (WaterStages.transform.position.x-2390 , WaterStages.transform.position.y);
			break;

		case 10:
			WaterStages.transform.position = new Vector2 (WaterStages.transform.position.x-2390 , WaterStages.transform.position.y);
			break;


		default:
			WaterStages.transform.position = new Vector2 (WaterStages.transform.position.x , WaterStages.transform.position.y);
			break;

		}


	}
}
