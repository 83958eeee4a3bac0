using UnityEngine;
using System.Collections;

/// <summary>
/// The truck's gun: fires a bullet from the muzzle every fireRate seconds by itself until fireOf
/// stops it for good. A rocket pickup sets rocket and rocketlife; while both are set a rocket is
/// fired every rocketRate seconds as well, until rocketTime runs out and clears them.
/// </summary>
public class blutfire : MonoBehaviour
{
    public Transform bullet;
    public Transform rocketShot;
    public Transform muzzle;
    public float fireRate = 0.05f;
    public float rocketRate = 1f;
    public float rocketTime = 10f;
    [HideInInspector]
    public bool rocket;
    [HideInInspector]
    public bool rocketlife;
    bool fireStop;
    bool reload;
    bool rocketReload;
    bool rocketTimer;

    void Update()
    {
        if (fireStop)
        {
            return;
        }
        if (!reload)
        {
            Instantiate(bullet, muzzle.position, muzzle.rotation);
            reload = true;
            StartCoroutine(reload_time());
        }
        if (rocket && rocketlife)
        {
            // The rocket's time starts with the first rocket fired after a pickup.
            if (!rocketTimer)
            {
                rocketTimer = true;
                StartCoroutine(rocket_time());
            }
            if (!rocketReload)
            {
                Instantiate(rocketShot, muzzle.position, muzzle.rotation);
                rocketReload = true;
                StartCoroutine(rocket_reload());
            }
        }
    }

    IEnumerator reload_time()
    {
        yield return new WaitForSeconds(fireRate);
        reload = false;
    }

    IEnumerator rocket_reload()
    {
        yield return new WaitForSeconds(rocketRate);
        rocketReload = false;
    }

    IEnumerator rocket_time()
    {
        yield return new WaitForSeconds(rocketTime);
        rocket = false;
        rocketlife = false;
        rocketTimer = false;
    }

    public void fireOf()
    {
        fireStop = true;
        rocket = false;
        rocketlife = false;
    }
}
