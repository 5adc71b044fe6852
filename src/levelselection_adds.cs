/*
 * Enable and disable hooks with empty bodies, so they have no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelselection_adds : MonoBehaviour
{
    void OnEnable()
    {
    }

    void OnDisable()
    {
    }
}
