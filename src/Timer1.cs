/*
 * Counts down a per-level time limit taken from the static level_Selection.level_no. Each frame it
 * shows the remaining whole seconds, and it ends the game once the display reads "00".
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer1 : MonoBehaviour
{
    public GameObject game_over;
    /// <summary>
    /// Stays 0 when level_no is outside 1–10, so the first frame shows "00" and ends the game
    /// immediately.
    /// </summary>
    float my_time;
    public Text time;
    void Start()
    {
        TimeSetting();
    }
    void Update()
    {
        my_time = my_time - Time.deltaTime;
        // The zero section shows a negative value that rounds to zero as "00", not "-00".
        time.text = my_time.ToString("00;-00;00");
        // Rounding makes this true once my_time drops below 0.5, so a 60-second limit ends after
        // about 59.5 seconds.
        if (time.text == "00")
        {
            game_over.SetActive(true);
            RCCCarControllerV2.steering = false;
            // With timeScale at 0, deltaTime is 0, so my_time stops and this branch repeats
            // harmlessly every frame.
            Time.timeScale = 0f;
        }

    }

    void TimeSetting()
    {
        if (level_Selection.level_no == 1)
        {
            my_time = 60;
        }

        if (level_Selection.level_no == 2)
        {
            my_time = 60;
        }
        if (level_Selection.level_no == 3)
        {
            my_time = 80;
        }
        if (level_Selection.level_no == 4)
        {
            my_time = 70;
        }
        if (level_Selection.level_no == 5)
        {
            my_time = 60;
        }
        if (level_Selection.level_no == 6)
        {
            my_time = 60;
        }
        if (level_Selection.level_no == 7)
        {
            my_time = 75;
        }
        if (level_Selection.level_no == 8)
        {
            my_time = 75;
        }
        if (level_Selection.level_no == 9)
        {
            my_time = 80;
        }
        if (level_Selection.level_no == 10)
        {
            my_time = 70;
        }
    }
}
