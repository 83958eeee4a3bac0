/*
 * Runs a vehicle shop screen: the player pages through truck objects and their info panels, buys
 * trucks with the saved totalScore, and selects an owned truck to start play. Score and ownership
 * live in PlayerPrefs, so they persist between sessions, and disablebye rebuilds the buy and
 * select buttons from those keys at start and after each purchase. Selecting stores the truck
 * number under truckSelected and calls play_level on the manager found on the object named
 * GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class truck_selection : MonoBehaviour
{
    public GameObject[] trucks;
    public GameObject[] truckinfo;
    public GameObject bye1, bye2, bye3, bye4, bye5, bye6;
    public GameObject selectbtn1, selectbtn2, selectbtn3, selectbtn4, selectbtn5, selectbtn6;
    /// <summary>
    /// Index of the truck being shown, starting at 0; nextTruck and preTruck hide the entry at i
    /// and show its neighbour.
    /// </summary>
    int i;
    public GameObject btnNext, btnPre;
    public Text ScoreText, priz;
    // Use this for initialization
    void Start()
    {
        ScoreText.text = PlayerPrefs.GetInt("totalScore").ToString();
        disablebye();
    }

    // Update is called once per frame
    void Update()
    {

        // Rechecked every frame, so the previous button hides on the first truck and the next
        // button on the last; e.g. with 6 trucks, next hides at i = 5.
        if (i == 0)
        {
            btnPre.SetActive(false);

        }
        else
        {
            btnPre.SetActive(true);
        }

        if (i == trucks.Length - 1)
        {
            btnNext.SetActive(false);
        }
        else
        {
            btnNext.SetActive(true);

        }


    }

    public void nextTruck()
    {
        if (i < trucks.Length)
        {
            trucks[i].SetActive(false);
            truckinfo[i].SetActive(false);
            trucks[i + 1].SetActive(true);
            truckinfo[i + 1].SetActive(true);
            i = i + 1;
        }
    }

    public void preTruck()
    {
        if (i > -1)
        {
            trucks[i].SetActive(false);
            truckinfo[i].SetActive(false);
            trucks[i - 1].SetActive(true);
            truckinfo[i - 1].SetActive(true);
            i = i - 1;
        }
    }

    /// <summary>
    /// Each buy method checks a threshold, deducts a price from totalScore and marks the truck
    /// owned with the value 1; e.g. btnBuy2 needs at least 1500 and leaves 500 from a score of
    /// exactly 1500.
    /// </summary>
    public void btnBuy1()
    {
        if (PlayerPrefs.GetInt("totalScore") >= 500)
        {
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 200);
            PlayerPrefs.SetInt("truck1", 1);
            disablebye();
        }
    }
    public void btnBuy2()
    {
        if (PlayerPrefs.GetInt("totalScore") >= 1500)
        {
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 1000);
            PlayerPrefs.SetInt("truck2", 1);
            disablebye();
        }
    }

    public void btnBuy3()
    {
        if (PlayerPrefs.GetInt("totalScore") >= 5000)
        {
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 2000);
            PlayerPrefs.SetInt("truck3", 1);
            disablebye();
        }
    }
    public void btnBuy4()
    {
        if (PlayerPrefs.GetInt("totalScore") >= 10000)
        {
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 3000);
            PlayerPrefs.SetInt("truck4", 1);
            disablebye();
        }
    }
    public void btnBuy5()
    {
        if (PlayerPrefs.GetInt("totalScore") >= 5000)
        {
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") - 5000);
            PlayerPrefs.SetInt("truck5", 1);
            disablebye();
        }
    }

    /// <summary>
    /// Only unlocks buttons: a key other than 1, including a missing key read as 0, leaves the buy
    /// and select buttons as the scene set them.
    /// </summary>
    public void disablebye()
    {
        ScoreText.text = PlayerPrefs.GetInt("totalScore").ToString();

        if (PlayerPrefs.GetInt("truck1") == 1)
        {
            bye1.SetActive(false);
            selectbtn1.SetActive(true);
        }
        if (PlayerPrefs.GetInt("truck2") == 1)
        {
            bye2.SetActive(false);
            selectbtn2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("truck3") == 1)
        {
            bye3.SetActive(false);
            selectbtn3.SetActive(true);
        }
        if (PlayerPrefs.GetInt("truck4") == 1)
        {
            bye4.SetActive(false);
            selectbtn4.SetActive(true);
        }
        if (PlayerPrefs.GetInt("truck5") == 1)
        {
            bye5.SetActive(false);
            selectbtn5.SetActive(true);
        }
        if (PlayerPrefs.GetInt("truck6") == 1)
        {
            bye6.SetActive(false);
            selectbtn6.SetActive(true);
        }

    }

    /// <summary>
    /// Each select method stores its 1-based truck number before play, so the choice is already
    /// saved when play_level is called.
    /// </summary>
    public void select1()
    {
        PlayerPrefs.SetInt("truckSelected", 1);
        play();

    }
    public void select2()
    {
        PlayerPrefs.SetInt("truckSelected", 2);
        play();
    }
    public void select3()
    {
        PlayerPrefs.SetInt("truckSelected", 3);
        play();
    }
    public void select4()
    {
        PlayerPrefs.SetInt("truckSelected", 4);
        play();
    }
    public void select5()
    {
        PlayerPrefs.SetInt("truckSelected", 5);
        play();
    }
    public void select6()
    {
        PlayerPrefs.SetInt("truckSelected", 6);
        play();
    }

    public void btnBack()
    {
    }

    void play()
    {
        print("play");
        // Finds the manager by object name on every call; if no object is named GameManager, the
        // GetComponent call throws.
        GameObject.Find("GameManager").GetComponent<ManMenueManager>().play_level();
    }
}
