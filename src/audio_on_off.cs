/*
 * Pauses all audio through the global AudioListener while this object is enabled and resumes it
 * when it is disabled.
 */
using UnityEngine;

public class audio_on_off : MonoBehaviour
{
    void OnEnable()
    {
        AudioListener.pause = true;
    }

    void OnDisable()
    {
        AudioListener.pause = false;
    }
}
