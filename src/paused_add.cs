/*
 * Asks the shared AdsManager to show an ad each time this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class paused_add : MonoBehaviour
{
    void OnEnable()
    {
        AdsManager.Instance.ShowHeyzapAdmobUnityApplovinStartapp();
    }

    void OnDisable()
    {
    }
}
