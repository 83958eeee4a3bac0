/*
 * Fills a slider from 0 to 1 over loadingTime seconds of scaled time, then loads the "menue"
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class LoadingBar : MonoBehaviour
{
    public float loadingTime;
    public Slider loadingBar;
    float time;
    bool ads1;
    bool ads2;
    void Start()
    {
        loadingBar.value = 0;

        time = loadingTime;

    }

    // Update is called once per frame
    void Update()
    {

        if (loadingBar.value <= 1)
        {
            loadingBar.value = loadingBar.value + 1 / loadingTime * Time.deltaTime;
            if (loadingBar.value == 1)
            {
                Application.LoadLevel("menue");
            }

        }

    }
}
