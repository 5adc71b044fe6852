/*
 * Asks the shared AdsManager singleton for an ad each time this object becomes enabled.
 */
using UnityEngine;
using DG.Tweening;
public class Complete_add : MonoBehaviour {

    void OnEnable()
    {
       AdsManager.Instance.ShowUnityAdmobApplovinStartapp();

    
    }

    void OnDisable()
    {
    
    }
}
