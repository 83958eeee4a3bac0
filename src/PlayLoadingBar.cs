using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Fills the bar over loadingTime seconds, then loads the stage chosen by stageno.
/// </summary>
public class PlayLoadingBar : MonoBehaviour
{
    public float loadingTime;//LoadingTime for different level
    public Slider loadingBar;//Loading bar value
    public Text percent;//Text to display loading percentage

    float time;
    string stage;
    bool ads, ads_1;
    public int stageno;
    // Use this for initialization
    void Start()
    {
        loadingBar.value = 0;//to set loading value zero
        time = loadingTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (loadingBar.value <= 1)
        {
            loadingBar.value += (1 / loadingTime) * Time.deltaTime;
            // The value is clamped at 1 by the slider, so this exact comparison holds once full
            // and the load call repeats every frame until the scene switches.
            if (loadingBar.value == 1)
            {
                if (stageno == 1)
                {
                    Application.LoadLevel("Stage_1");
                }
                if (stageno == 2)
                {
                    Application.LoadLevel("Stage_2");
                }
                if (stageno == 3)
                {
                    Application.LoadLevel("Stage_3");
                }
            }
            percent.text = loadingBar.value.ToString("0%");
        }
    }
}
