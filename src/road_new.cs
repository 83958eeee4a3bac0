/*
 * Extends the road without end: when an object with one of four road tags enters this trigger, it
 * is destroyed and a random segment from the array for that tag is placed at target_road's current
 * z.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class road_new : MonoBehaviour {
	public Transform[] road;
    public Transform[] road_beach,road_desert,road_night;
	public Transform target_road;
	int i;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	if ( target_road == null ) {
                print("kuch to ha");
        }
	}

    /// <summary>
    /// Only the entering object's tag decides which array supplies the next piece; e.g. an object
    /// tagged NewRoadDesert always brings a road_desert segment.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "NewRoad")
        {
            i = Random.Range(0, road.Length);
            Destroy(other.gameObject);
            // New segments sit on the centreline at x 0 and y 0, at whatever z target_road has at
            // this moment.
            Instantiate(road[i], new Vector3( 0, 0, target_road.position.z ), Quaternion.identity);
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "NewRoadBeach")
        {
            i = Random.Range(0, road_beach.Length);
            Destroy(other.gameObject);
            Instantiate(road_beach[i], new Vector3(0, 0, target_road.position.z), Quaternion.identity);
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "NewRoadDesert")
        {
            i = Random.Range(0, road_desert.Length);
            Destroy(other.gameObject);
            Instantiate(road_desert[i], new Vector3(0, 0, target_road.position.z), Quaternion.identity);
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "NewRoadNight")
        {
            i = Random.Range(0, road_night.Length);
            Destroy(other.gameObject);
            Instantiate(road_night[i], new Vector3(0, 0, target_road.position.z), Quaternion.identity);
            Destroy(other.gameObject);
        }
    }

	IEnumerator newCoin(float sec){
		yield return new WaitForSeconds (sec);
	}

}
