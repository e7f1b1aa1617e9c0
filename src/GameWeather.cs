/*
 * Every 45 seconds, starting 10 seconds after Start, randomly switches among snow, rain or no
 * weather. Both effects are deactivated before one is turned on.
 */
using UnityEngine;
using RENLAVO;
/// <summary>
/// 天气
/// </summary>
public class GameWeather : MonoBehaviour
{
    public GameObject snow;
    public GameObject rain;


    void Start()
    {
        InvokeRepeating("ChangeWeather", 10, 45);
    }


    public void ChangeWeather()
    {

        // The two checks use separate random draws, giving snow 25%, rain 0.75 × 0.5 = 37.5% and
        // clear 37.5%.
        if (Random.value < 0.25f)
        {
            snow.SetActive(false);
            rain.SetActive(false);
            snow.SetActive(true);
        }
        else if (Random.value < 0.5f)
        {
            snow.SetActive(false);
            rain.SetActive(false);
            rain.SetActive(true);
        }
        else
        {
            snow.SetActive(false);
            rain.SetActive(false);
        }
    }

}
