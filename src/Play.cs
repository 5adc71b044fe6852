/*
 * Drives level events on the player vehicle. Awake requests an interstitial and Start keeps only
 * the top-centre native ad. Entering a "flycube" trigger reveals the fly button. Hitting
 * "Gameover" freezes the game at once, while "Levelcomplete" shows its panel after a delay, saves
 * progress and then freezes.
 */
using UnityEngine;
using System.Collections;

public class Play : MonoBehaviour

{
    public GameObject Fly_button;
    public GameObject Gameover;
    public GameObject Levelcomplete;
    // Use this for initialization
    void Awake()
    {
       AdsManager.Instance.ShowInterstitial();
    
	}
	
	void Start () {
        AdsManager.Instance.DestroyNativeLargeTopLeft();
        AdsManager.Instance.DestroyNativeLargeTopRight();
        AdsManager.Instance.DestroyNativeSmallTopRight();
        AdsManager.Instance.DestroyNativeSmallTopLeft();
        AdsManager.Instance.ShownativeaddsmallTopCentre();

    }
    void Update()
    {
    
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "flycube")
        {
            Fly_button.SetActive(true);
        }

   }


 
  void  OnCollisionEnter(Collision col)
      {
        if (col.gameObject.tag == "Levelcomplete")
        {
          
            StartCoroutine(Wait());
        }
         
         if(col.gameObject.tag == "Gameover")
         {
            Gameover.SetActive(true);
            RCCCarControllerV2.steering = false;
            Time.timeScale = 0f;
        }
         

      }

    IEnumerator Wait() {
		// Counts scaled time, so if a Gameover hit freezes time during these 1.5 s, the completion
		// panel never appears.
		yield return new WaitForSeconds(1.5f);
		Levelcomplete.SetActive (true);
        RCCCarControllerV2.steering = false;
        // GetInt returns 0 when the key is unset. The count rises only when the current scene
        // index exceeds it, so with count 3, finishing scene 4 saves 4, while replaying scene 2
        // leaves 3.
        int count = PlayerPrefs.GetInt("count");
        if (Application.loadedLevel > count)
        {
            count++;

        }
        PlayerPrefs.SetInt("count", count);
        Time.timeScale = 0f;
    }


 
}
