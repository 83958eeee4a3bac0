/*
 * Spins a coin 5 degrees per frame around y. Once the coin is behind the player on z it is removed
 * a second later, and past x ±7 it is removed at once. The first trigger contact with the Player
 * plays a sound, hides the coin and adds one point through Gamemanager.
 */
using UnityEngine;
using System.Collections;

public class coinRoutaion : MonoBehaviour {
    AudioSource hit_sound;
    Transform truckB;
    Gamemanager gamemanager;
    bool collision;
	// Use this for initialization
	void Start ()
    {
        hit_sound = GetComponent<AudioSource>();
        gamemanager = GameObject.Find("Game manager").GetComponent<Gamemanager>();
        truckB = GameObject.Find("player").transform;
	}
	
	
	void Update () {
        transform.Rotate(0f, 5f, 0f);
        if (transform.position.z < truckB.position.z)
        {
            StartCoroutine(DestoryCoin(1f));
        }
        if (transform.position.x > 7)
        {
            Destroy(gameObject);
        }
        if (transform.position.x < - 7)
        {
            Destroy(gameObject);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && !collision)
        {
            // The flag makes a coin score only once, even if the trigger fires again.
            collision = true;
            hit_sound.Play();
            // Hiding the renderer instead of destroying keeps this object's AudioSource playing;
            // the behind-player check removes the coin later.
            GetComponent<Renderer>().enabled = false;
            gamemanager.scorAdd();
        }
        if (other.gameObject.tag == "side_block")
        {
            Destroy(gameObject);
        }
    }
    private IEnumerator DestoryCoin(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(this.gameObject);     
    }
}
