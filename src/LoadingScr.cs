/*
 * Loading screen that swaps the small native ad slots for the large ones, then waits before
 * loading scene 1 and requesting an interstitial.
 */
using UnityEngine;
using System.Collections;

public class LoadingScr : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        StartCoroutine(LoadWait());

        AdsManager.Instance.DestroyNativeSmallTopRight();
        AdsManager.Instance.DestroyNativeSmallTopLeft();
        AdsManager.Instance.DestroyNativeSmallTopCentre();

        AdsManager.Instance.ShownativeaddLargeTopLeft();
        AdsManager.Instance.ShownativeaddLargeTopRight();
    }

    // Update is called once per frame
    void Update()
    {


    }

    IEnumerator LoadWait()
    {
        // WaitForSeconds counts scaled time, so a timeScale of 0 left over from another scene
        // would stall this load.
        yield return new WaitForSeconds(15);
        Application.LoadLevel(1);
        AdsManager.Instance.ShowInterstitial();

    }
}
