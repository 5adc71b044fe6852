/*
 * Pause-menu and level-navigation button handlers. Pausing shows the panel, clears the shared
 * static steering flag and freezes time, and resume undoes all three in the same order.
 */
using UnityEngine;

public class CanvesScripts : MonoBehaviour
{

    public GameObject pause_panel;
    void Start()
    {
        // Time.timeScale is global and survives scene loads, so this resets it after arriving from
        // a paused or frozen scene.
        Time.timeScale = 1f;
    }
    void Update()
    {

    }


    public void pause()
    {
        pause_panel.SetActive(true);
        RCCCarControllerV2.steering = false;
        Time.timeScale = 0f;

    }
    public void resume()
    {
        pause_panel.SetActive(false);
        RCCCarControllerV2.steering = true;
        Time.timeScale = 1f;
    }

    public void menu()
    {
        Application.LoadLevel(0);
    }

    public void Restart()
    {
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1f;
    }

    public void next()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
        Time.timeScale = 1f;

    }

}
