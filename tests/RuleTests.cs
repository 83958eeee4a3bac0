/*
 * Tests the game's rules by driving it through the Play helpers, one test at a time, since the
 * assembly turns off parallel runs. Each test writes PlayerPrefs, then calls Stage, which loads
 * the scene. Only after that can Truck and Game find their objects by name. It then spawns prefab
 * copies and hits them with copies of the gun's projectiles. The checks read saved prefs, flags on
 * the truck, and which objects are present or active.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: progress, prices, crashes, civilians, hits, pause and the back key.</summary>
public class RuleTests : Play
{
    [Fact]
    public void Progress_moves_only_from_the_furthest_level_and_day_and_night_apart()
    {
        // Day and night progress start apart, at 3 and 1, so a change to one can be told from the
        // other.
        PlayerPrefs.SetInt("un_lock", 3);
        PlayerPrefs.SetInt("un_lockNight", 1);
        Stage(1);
        // A kill on level 1, below the furthest day level 3, must leave un_lock at 3.
        KillEnemy();
        Assert.Equal(3, PlayerPrefs.GetInt("un_lock"));

        Stage(3);
        // On level 3 two kills are not enough; the third kill moves un_lock from 3 to 4.
        KillEnemy();
        KillEnemy();
        Assert.Equal(3, PlayerPrefs.GetInt("un_lock"));
        KillEnemy();
        Assert.Equal(4, PlayerPrefs.GetInt("un_lock"));

        // Level 1 of Stage_2 advances un_lockNight from 1 to 2, while un_lock stays at the 4
        // reached by day.
        Stage(1, 6, "Stage_2");
        KillEnemy();
        Assert.Equal(2, PlayerPrefs.GetInt("un_lockNight"));
        Assert.Equal(4, PlayerPrefs.GetInt("un_lock"));
    }

    [Fact]
    public void Levels_seven_and_ten_are_won_on_their_seventh_and_tenth_kill_with_the_applause()
    {
        foreach (int level in new[] { 7, 10 })
        {
            Stage(level);
            // Runs level minus one kills, e.g. 6 on level 7, so the win must not have come yet.
            for (int kill = 1; kill < level; kill++)
            {
                KillEnemy();
            }
            Assert.False(Truck.gamecompleat);
            KillEnemy();
            Assert.Contains(Truck.GetComponent<AudioSource>().played, clip => clip.name == "applause");
            // Three seconds let the result panel appear before show prints the names on screen.
            Assert.Contains("next_btn", Do("wait 3", "show"));
            Assert.Empty(GameObject.FindGameObjectsWithTag("bullet"));
        }
    }

    [Fact]
    public void A_buy_needs_its_threshold_of_coins()
    {
        PlayerPrefs.SetInt("totalScore", 499);
        // Restart makes the program start again and read the coins just saved.
        Restart();
        Do("wait 2.1", "tap play", "tap play_Day", "tap level_1", "tap bye1");
        Assert.Equal(499, PlayerPrefs.GetInt("totalScore"));
        Assert.Equal(0, PlayerPrefs.GetInt("truck1"));
        Assert.DoesNotContain("selectbtn1", Do("show"));
    }

    [Fact]
    public void Traffic_ends_nothing_at_speed_45_nor_after_a_win()
    {
        Stage(2);
        // Caps the speed at 45 before accelerating, so the crash below comes at that speed.
        Truck.Maxspeed = 45;
        Do("tap tild", "hold acclarationbtn", "wait 2");
        Hit(Truck.trafic[0], Truck.gameObject, 1);
        Assert.False(Truck.gameover);

        Stage(1);
        Do("tap tild", "hold acclarationbtn", "wait 2");
        KillEnemy();
        // The crash comes after the win, so the win panel must show and neither the fail panel nor
        // the broken glass.
        Hit(Truck.trafic[0], Truck.gameObject, 1);
        Assert.Contains("next_btn", Do("wait 3", "show"));
        Assert.Null(Find("Panal_levelfaild"));
        Assert.False(Any("broken_glass").activeSelf);
    }

    [Fact]
    public void The_sixth_civilian_ends_the_run_the_fifth_does_not()
    {
        Stage(2);
        Transform rocketShot = Truck.GetComponent<blutfire>().rocketShot;
        for (int civilian = 1; civilian <= 6; civilian++)
        {
            // Checked before each civilian, so the warning must be absent through the fifth and
            // appear only after the sixth.
            Assert.Null(Find("tomanycivilindestory"));
            Transform car = Object.Instantiate(Truck.trafic[0], new Vector3(-5.5f, 0, 100), Quaternion.identity);
            Do("wait 0.05");
            Hit(rocketShot, car.gameObject, 1);
        }
        Assert.NotNull(Find("tomanycivilindestory"));
        // The fail panel is expected once 2.1 seconds have passed after the warning.
        Do("wait 2.1");
        Assert.NotNull(Find("Panal_levelfaild"));
    }

    [Fact]
    public void The_enemy_falls_on_the_21st_bullet_or_2nd_rocket_and_traffic_on_the_11th_or_1st()
    {
        Stage(5);
        blutfire gun = Truck.GetComponent<blutfire>();
        Transform enemy = Object.Instantiate(Truck.EnemyCar[0], new Vector3(-5, 0, 100), Quaternion.identity);
        Transform other = Object.Instantiate(Truck.EnemyCar[0], new Vector3(5, 0, 100), Quaternion.identity);
        Transform car = Object.Instantiate(Truck.trafic[0], new Vector3(-5.5f, 0, 50), Quaternion.identity);
        Do("wait 0.05");
        // Each count is one short of the test's name: 20 bullets, 1 rocket, 10 bullets, so all
        // three stay active.
        Hit(gun.bullet, enemy.gameObject, 20);
        Hit(gun.rocketShot, other.gameObject, 1);
        Hit(gun.bullet, car.gameObject, 10);
        Assert.True(enemy.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy && car.gameObject.activeInHierarchy);
        Assert.Contains(Host.Objects, o => o.name == "spark" && o.activeInHierarchy);

        // One more of each reaches 21 bullets, 2 rockets and 11 bullets.
        Hit(gun.bullet, enemy.gameObject, 1);
        Hit(gun.rocketShot, other.gameObject, 1);
        Hit(gun.bullet, car.gameObject, 1);
        Do("wait 0.05");
        Assert.DoesNotContain(enemy.gameObject, Host.Objects);
        Assert.DoesNotContain(other.gameObject, Host.Objects);
        Assert.DoesNotContain(car.gameObject, Host.Objects);

        // A fresh traffic car, falling to a single rocket.
        car = Object.Instantiate(Truck.trafic[0], new Vector3(-5.5f, 0, 50), Quaternion.identity);
        Do("wait 0.05");
        Hit(gun.rocketShot, car.gameObject, 1);
        Do("wait 0.05");
        Assert.DoesNotContain(car.gameObject, Host.Objects);

        // A hit drifts the enemy sideways; past the road's edge, before the wall, it turns back.
        Transform drifting = Object.Instantiate(Truck.EnemyCar[0], new Vector3(6, 0, 100), Quaternion.identity);
        Do("wait 0.05");
        Hit(gun.bullet, drifting.gameObject, 1);
        Do("wait 0.7");
        Assert.InRange(drifting.position.x, -6f, 6.4f);
    }

    [Fact]
    public void Pause_stops_time_and_Resume_gives_back_the_speed()
    {
        Stage(5);
        Do("tap tild", "hold acclarationbtn", "wait 1");
        float speed = Truck.speed;
        Do("tap pause");
        float z = Truck.transform.position.z;
        Do("wait 2");
        // An unchanged z over two seconds shows that time stopped while paused.
        Assert.Equal(z, Truck.transform.position.z);
        Do("release acclarationbtn", "tap Resume");
        Assert.Equal(speed, Truck.speed);
    }

    [Fact]
    public void The_back_key_does_nothing_while_loading_or_on_a_result_panel()
    {
        Stage(1);
        // Escape opens the pause panel and Restart reloads. After a second of loading, escape must
        // open the pause panel again.
        Do("key escape", "tap Restart", "wait 1", "key escape");
        Assert.NotNull(Find("panal_pause"));

        Stage(1);
        KillEnemy();
        // Escape on the win panel must not open the pause panel.
        Do("wait 3", "key escape");
        Assert.Null(Find("panal_pause"));

        Stage(1);
        Do("tap tild", "hold acclarationbtn", "wait 2");
        Hit(Truck.trafic[0], Truck.gameObject, 1);
        // 2.1 seconds after the crash the fail panel is up, and escape must not open the pause
        // panel.
        Do("wait 2.1", "key escape");
        Assert.Null(Find("panal_pause"));
    }

    [Fact]
    public void The_finish_line_is_never_placed_on_the_last_level()
    {
        Stage(10);
        // Thirty seconds of driving on level 10 must spawn no finish line copy.
        Do("tap tild", "hold acclarationbtn", "wait 30");
        Assert.Null(Find("finish line(Clone)"));
    }
}
