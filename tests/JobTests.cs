/*
 * Plays the game as a user would through its menus, shop, loading screens and stages, one scenario
 * per test, checking what shows and what is saved. Tests feed step strings such as tap, hold,
 * wait, key and tilt, then assert on PlayerPrefs keys, object state and the text the steps return.
 * Some write PlayerPrefs before a restart or stage start and expect the game to take those values
 * up.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One short test for each job the game offers, played as a user would.</summary>
public class JobTests : Play
{
    /// <summary>
    /// The two menu taps that reach the day level list, shared by the tests that start a day level
    /// from there.
    /// </summary>
    static readonly string[] dayLevels = { "tap play", "tap play_Day" };

    [Fact]
    public void Splash_fills_its_bar_then_loads_the_menu()
    {
        Assert.StartsWith("Loading", Do("show"));
        Do("wait 1");
        // Half the bar, 0.5 to one decimal place, is expected at one second; another 1.1 seconds
        // passes the two-second mark, when the menu should show.
        Assert.Equal(0.5f, Find("loadingBar").GetComponent<Slider>().value, 1);
        Assert.StartsWith("menue", Do("wait 1.1", "show"));
    }

    [Fact]
    public void Menu_start_writes_first_run_defaults_then_applies_saved_progress_sound_and_next_level()
    {
        Assert.Contains("ScoreText: 100", Do("wait 2.1", "show"));
        Assert.Equal(1, PlayerPrefs.GetInt("un_lock"));
        Assert.Equal(1, PlayerPrefs.GetInt("un_lockNight"));
        // Enumerable.Range(2, 9) yields 2 to 10, so all of load_2 to load_10 and their Nightload_
        // counterparts must be active on a first run.
        Assert.All(Enumerable.Range(2, 9), i => Assert.True(Any("load_" + i).activeSelf && Any("Nightload_" + i).activeSelf));

        PlayerPrefs.SetInt("un_lock", 4);
        PlayerPrefs.SetInt("game_sount", 2);
        PlayerPrefs.SetInt("nextLevel", 3);
        Restart();
        string menu = Do("wait 2.1", "show");
        // A saved un_lock of 4 is expected to hide load_4 yet show load_5, while the un_lockNight
        // of 1 left by the first run keeps Nightload_2 shown.
        Assert.False(Any("load_4").activeSelf);
        Assert.True(Any("load_5").activeSelf && Any("Nightload_2").activeSelf);
        Assert.True(AudioListener.pause);
        Assert.True(Any("btn_soundOFF").activeSelf);
        // nextLevel 3 is expected to open the menu on the day stage list, without the Setting
        // button and with panalStages at x -754.
        Assert.Contains("play_Day", menu);
        Assert.DoesNotContain("Setting", menu);
        Assert.Equal(-754, Any("panalStages").transform.position.x);
    }

    [Fact]
    public void Menu_buttons_and_the_back_key_walk_the_panels_and_quit()
    {
        Do("wait 2.1");
        Assert.Contains("play_Water", Do("tap play", "show"));
        Assert.Contains("level_10", Do("tap play_Day", "show"));
        Assert.Contains("Night_level_10", Do("tap back_stage", "tap play_Water", "show"));
        // Each back button returns one panel; more and privacyYes are expected to report an open
        // request in the returned text rather than change panel.
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Do("tap back_water", "tap back_stages", "tap more"));
        Assert.Contains("open https://games.example/privacypolicy", Do("tap Setting", "tap privacyPolicy", "tap privacyYes"));
        Assert.Contains("btn_musicON", Do("tap privacyNo", "show"));
        Do("tap back_stages_01");

        // After the walk the first back key only sets the menu straight; the next opens the prompt.
        Assert.DoesNotContain("no_quit", Do("key escape", "show"));
        Assert.Contains("no_quit", Do("key escape", "show"));
        Assert.Contains("Setting", Do("tap no_quit", "show"));
        Assert.Contains("no_quit", Do("key escape", "key escape", "show"));
        Do("tap quit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void Music_and_sound_switch_and_the_sound_choice_is_kept()
    {
        Do("wait 2.1", "tap Setting");
        var music = Get<AudioSource>("GameManager");
        Assert.Contains(music.played, clip => clip.name == "menu music");
        Do("tap btn_musicON");
        Assert.True(music.mute);
        Do("tap btn_musicOFF");
        Assert.False(music.mute);

        // game_sount holds 2 while the listener is paused and 1 while it runs; the menu start test
        // expects a saved 2 to come back as a paused listener.
        Do("tap btn_soundON");
        Assert.True(AudioListener.pause);
        Assert.Equal(2, PlayerPrefs.GetInt("game_sount"));
        Assert.Contains("btn_soundOFF", Do("show"));
        Do("tap btn_soundOFF");
        Assert.False(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("game_sount"));
    }

    [Fact]
    public void An_open_level_stores_level_and_stage_and_opens_the_shop_a_locked_one_takes_no_tap()
    {
        Do("wait 2.1");
        Do(dayLevels);
        // level_2 is locked on a first run, so its tap must neither open the shop nor write level,
        // which stays at 0.
        Assert.DoesNotContain("selectbtn6", Do("tap level_2", "show"));
        Assert.Equal(0, PlayerPrefs.GetInt("level"));
        Assert.Contains("selectbtn6", Do("tap level_1", "show"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        // A day level leaves stageno at 1; the night level_1 picked next must end in Stage_2 after
        // 4.1 seconds.
        Assert.Equal(1, Get<ManMenueManager>("GameManager").stageno);

        Do("tap newTRuck_back", "tap back_stage", "tap play_Water", "tap Night_level_1", "tap selectbtn6", "wait 4.1");
        Assert.Equal("Stage_2", Scenes.buildOrder[Application.loadedLevel].name);
    }

    [Fact]
    public void The_shop_browses_sells_a_truck_for_its_price_and_select_loads_the_stage()
    {
        // A saved 600 pays for a truck: bye1 is expected to cost 200, leaving 400, and to store
        // truck1 as 1.
        PlayerPrefs.SetInt("totalScore", 600);
        Restart();
        Do("wait 2.1");
        Do(dayLevels);
        Do("tap level_1", "tap btnNext", "tap btnNext", "tap btnPre");
        Assert.True(Any("truck2").activeSelf);
        Assert.False(Any("truck1").activeSelf || Any("truck3").activeSelf);

        Assert.Contains("selectbtn1", Do("tap bye1", "show"));
        Assert.Equal(400, PlayerPrefs.GetInt("totalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("truck1"));
        string screen = Do("tap selectbtn1", "wait 4.1", "show");
        Assert.Equal(1, PlayerPrefs.GetInt("truckSelected"));
        Assert.Contains("ad: interstitial\n", screen);
        Assert.Contains("Stage_1\n", screen);
    }

    [Fact]
    public void PlayLoading_fills_its_bar_then_loads_its_stage()
    {
        Restart("PlayLoading");
        Assert.StartsWith("PlayLoading\n", Do("show"));
        Assert.Contains("percent: 50%", Do("wait 1", "show"));
        Assert.Contains("Stage_1\n", Do("wait 1.1", "show"));
    }

    [Fact]
    public void A_level_shows_the_chosen_truck_steering_wheel_and_level()
    {
        // With truckSelected 6, index 5 of truckBody and Steering, the sixth entry, must be
        // active; level 10 shows only the level_10 marker and sets lastLevel.
        PlayerPrefs.SetInt("level", 10);
        PlayerPrefs.SetInt("truckSelected", 6);
        Application.LoadLevel("Stage_1");
        Assert.Contains("ad: hide all but the banner", Do("wait 0.05"));
        Assert.True(Game.truckBody[5].activeSelf && Game.Steering[5].activeSelf);
        Assert.True(Any("level_10").activeSelf);
        Assert.False(Any("level_1").activeSelf);
        Assert.True(Truck.lastLevel);
        Assert.False(Any("loading_img").activeSelf);
    }

    [Fact]
    public void Controls_move_the_speed_steer_inside_the_road_and_switch_cameras()
    {
        Stage(5);
        // Tilt steering starts the truck at 8; a second of held acceleration gives 38, a gain of
        // 30 per second.
        Do("tap tild");
        Assert.Equal(8, Truck.speed);
        Do("hold acclarationbtn", "wait 1");
        Assert.Equal(38, Truck.speed);
        Assert.Equal("38", Get<Text>("speedText").text);
        Assert.True(Get<AudioSource>("Game manager").pitch > 1);
        Do("wait 3");
        // Three more seconds reach Maxspeed; half a second after release the speed is 60, and a
        // second of braking reaches Minspeed.
        Assert.Equal(Truck.Maxspeed, Truck.speed);
        Do("release acclarationbtn", "wait 0.5");
        Assert.Equal(60, Truck.speed);
        Do("hold breakbtn", "wait 1");
        Assert.Equal(Truck.Minspeed, Truck.speed);

        // A second of full tilt must leave the truck at 6 to 8 on the right or -7.5 to -6 on the
        // left, inside the road.
        Do("tilt 1", "wait 1");
        Assert.InRange(Truck.transform.position.x, 6, 8);
        Do("tilt -1", "wait 1");
        Assert.InRange(Truck.transform.position.x, -7.5f, -6);

        Do("tap btnHead", "hold acclarationbtn", "wait 1");
        Assert.True(Any("camreaEye").activeSelf && Any("playerCanvesBody").activeSelf);
        // 352 degrees is a lean of -8, since eulerAngles reads angles in the range 0 to 360; the
        // 0.9 scale is checked to two decimal places.
        Assert.Equal(0.9f, Any("playerCanvesBody").transform.localScale.x, 2);
        Assert.Equal(352, Any("playerCanvesBody").transform.localEulerAngles.z, 1);
        Do("tap btnEye");
        Assert.True(Any("camreaHead").activeSelf);
        Assert.False(Any("playerCanvesBody").activeSelf);

        Stage(1);
        // Touch steering swaps acclarationbtn for a right button; holding it half a second must
        // put the truck at x 5.
        Assert.Contains("right", Do("tap touch", "show"));
        Assert.Null(Find("acclarationbtn"));
        Do("hold right", "wait 0.5");
        Assert.Equal(5, Truck.transform.position.x, 1);
    }

    [Fact]
    public void The_road_spawns_ahead_streams_and_clears_behind_and_the_camera_follows()
    {
        Stage(5);
        Do("tap tild", "hold acclarationbtn");
        int mostTraffic = 0;
        bool coinAhead = false, pickupAhead = false, wreck = false;
        // 48 half-second steps make 24 seconds; each checks the window around the truck's z:
        // traffic from 10 behind to 300 ahead, at most 6 coins and none 150 or more behind, wrecks
        // under 20 behind, 2 to 4 roads with one over 100 ahead and none 235 or more behind, and
        // the camera 12 behind.
        for (int i = 0; i < 48; i++)
        {
            Do("wait 0.5");
            float z = Truck.transform.position.z;
            GameObject[] traffic = GameObject.FindGameObjectsWithTag("trafic");
            mostTraffic = System.Math.Max(mostTraffic, traffic.Length);
            Assert.All(traffic, car => Assert.InRange(car.transform.position.z, z - 10, z + 300));
            GameObject[] coins = GameObject.FindGameObjectsWithTag("coins");
            Assert.InRange(coins.Length, 0, 6);
            Assert.All(coins, coin => Assert.True(coin.transform.position.z > z - 150));
            coinAhead |= coins.Any(coin => coin.transform.position.z > z);
            pickupAhead |= Host.Objects.Any(o => o.name == "rocket(Clone)" && o.transform.position.z > z);
            GameObject[] wrecks = Host.Objects.Where(o => o.name == "wreck(Clone)").ToArray();
            wreck |= wrecks.Length > 0;
            Assert.All(wrecks, w => Assert.True(w.transform.position.z > z - 20));
            GameObject[] roads = GameObject.FindGameObjectsWithTag("road");
            Assert.InRange(roads.Length, 2, 4);
            Assert.Contains(roads, road => road.transform.position.z > z + 100);
            Assert.All(roads, road => Assert.True(road.transform.position.z > z - 235));
            Assert.Equal(-12, Find("Main Camera").transform.position.z - z, 1);
        }
        // At the busiest step 1 to 15 traffic cars were live, and a coin and a rocket pickup ahead
        // and at least one wreck each appeared.
        Assert.InRange(mostTraffic, 1, 15);
        Assert.True(coinAhead && pickupAhead && wreck);
        Assert.Null(Find("finish line(Clone)"));
        Do("wait 2");
        Assert.True(Find("finish line(Clone)").transform.position.z > Truck.transform.position.z);
    }

    [Fact]
    public void The_gun_fires_by_itself_a_pickup_arms_rockets_for_a_while_and_enemies_follow_kills()
    {
        Stage(2);
        var gun = Truck.GetComponent<blutfire>();
        // Bullets are expected without input; the second coin prefab dropped on the truck must arm
        // rockets within a second, and both flags clear ten seconds later.
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("bullet"));
        Object.Instantiate(Truck.coin[1], Truck.transform.position, Quaternion.identity);
        Do("wait 1");
        Assert.True(gun.rocket && gun.rocketlife);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("rocket"));
        Do("wait 10");
        Assert.False(gun.rocket || gun.rocketlife);

        KillEnemy();
        // Exactly one enemy stays live through 7.9 seconds after the kill, and two are live by
        // 8.1.
        Do("wait 7.9");
        Assert.Single(Enemies());
        Do("wait 0.2");
        Assert.Equal(2, Enemies().Length);
    }

    /// <summary>
    /// Only active objects count, so a switched-off enemy is left out.
    /// </summary>
    static EnemyCar[] Enemies() => Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<EnemyCar>()).Where(e => e != null).ToArray();

    [Fact]
    public void The_level_is_won_on_its_enemy_kill_and_unlocks_the_next_day_level()
    {
        Do("wait 2.1");
        Do(dayLevels);
        Do("tap level_1", "tap selectbtn6", "wait 4.1", "tap tild", "hold acclarationbtn");
        // Steps 0.1 seconds at a time, up to 600 steps or 60 seconds; a level never won ends the
        // loop and fails on the applause check.
        for (int i = 0; i < 600 && !Truck.gamecompleat; i++)
        {
            Do("wait 0.1");
        }
        Assert.Contains(Truck.GetComponent<AudioSource>().played, clip => clip.name == "applause");
        // panal_compleate is not up at once and next_btn shows three seconds on; winning day level
        // 1 raises un_lock to 2, keeps un_lockNight at 1 and clears bullets.
        Assert.Null(Find("panal_compleate"));
        Assert.Contains("next_btn", Do("wait 3", "show"));
        Assert.Equal(2, PlayerPrefs.GetInt("un_lock"));
        Assert.Equal(1, PlayerPrefs.GetInt("un_lockNight"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("bullet"));
    }

    [Fact]
    public void Driving_through_a_coin_adds_to_the_score_and_the_total()
    {
        PlayerPrefs.SetInt("totalScore", 100);
        Stage(5);
        Do("tap tild", "hold acclarationbtn", "wait 20");
        int coins = int.Parse(Get<Text>("ScoreText").text);
        Assert.True(coins > 0);
        // The saved total must grow from its starting 100 by exactly the shown score.
        Assert.Equal(100 + coins, PlayerPrefs.GetInt("totalScore"));
    }

    [Fact]
    public void Hitting_traffic_fast_crashes_and_shows_the_fail_panel()
    {
        Stage(1);
        Do("tap tild", "hold acclarationbtn", "wait 2");
        Hit(Truck.trafic[0], Truck.gameObject, 1);
        // The crash must play the crash sound, show broken_glass and hide truckBody[5]; Restart
        // appears between 1.9 and 2.1 seconds later.
        Assert.Contains(Game.crashSound, Get<AudioSource>("Game manager").played);
        Assert.True(Any("broken_glass").activeSelf);
        Assert.False(Game.truckBody[5].activeSelf);
        Assert.DoesNotContain("Restart", Do("wait 1.9", "show"));
        Assert.Contains("Restart", Do("wait 0.2", "show"));
    }

    [Fact]
    public void Pause_resume_restart_next_and_menu()
    {
        Stage(1);
        Do("tap tild", "hold acclarationbtn", "wait 1");
        // The back key pauses with timeScale 0; Resume brings back the pause button, and a back
        // key while paused resumes at timeScale 1.
        Assert.Contains("Resume", Do("key escape", "show"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("pause", Do("tap Resume", "show"));
        Assert.Contains("Resume", Do("tap pause", "show"));
        Do("key escape");
        Assert.Equal(1, Time.timeScale);

        string restart = Do("tap pause", "tap Restart", "wait 3.1", "show");
        Assert.Contains("ad: interstitial", restart);
        Assert.Contains("tild", restart);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));

        KillEnemy();
        // next_btn after a kill raises level to 2 and, after an interstitial, leaves build index 2
        // loaded with play_Day showing.
        string next = Do("wait 3", "tap next_btn", "wait 3.1", "show");
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Contains("ad: interstitial", next);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Contains("play_Day", next);

        Stage(1);
        Do("tap pause", "tap menue", "wait 0.05");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void The_in_game_sound_buttons_swap()
    {
        Stage(1);
        Assert.Contains("soundOFF", Do("tap soundon", "show"));
        Assert.Contains("soundon", Do("tap soundOFF", "show"));
    }

    [Fact]
    public void Scenery_turns_tips_falls_and_lights()
    {
        Do("wait 2.1");
        Do(dayLevels);
        Do("tap level_1", "wait 1");
        Assert.NotEqual(0, Any("truck1").transform.eulerAngles.y);

        Stage(1);
        var car = Any("parked car").GetComponent<CarController>();
        // BrakeInput 1 must light the parked car's brake light within 0.1 seconds, and 0 must
        // switch it off again.
        car.BrakeInput = 1;
        Do("wait 0.1");
        Assert.True(Get<Renderer>("brake light").enabled);
        car.BrakeInput = 0;
        Do("tap btnclick", "wait 1");
        Assert.False(Get<Renderer>("brake light").enabled);
        // btnclick must switch off the Animator on pose, make the Rigidbody on arm non-kinematic,
        // tip the sign on z and turn a truck wheel on x.
        Assert.False(Get<Animator>("pose").enabled || Get<Rigidbody>("arm").isKinematic);
        Assert.NotEqual(0, Any("sign").transform.eulerAngles.z);
        Assert.NotEqual(0, Game.truckBody[5].GetComponentInChildren<WheelRotation>().transform.eulerAngles.x);

        Do("tap tild", "hold acclarationbtn", "wait 2");
        Hit(Truck.trafic[0], Truck.gameObject, 1);
        Do("wait 1");
        // After a crash the head camera must roll to between 90 and 93 degrees on z.
        Assert.InRange(Any("camreaHead").transform.eulerAngles.z, 90, 93);
    }
}
