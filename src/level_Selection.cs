/*
 * Runs the level menu. On start it hides the first N lock images, where N is the saved "count"
 * preference. Each level_k button stores k in the static level_no, shows the loading panel, plays
 * a click and loads scene k+1. Back loads scene 1 and calls show and destroy methods on the shared
 * AdsManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class level_Selection : MonoBehaviour
{


    /// <summary>
    /// Static, so it survives the scene load and holds the number of the chosen level, from 1 to
    /// 10.
    /// </summary>
    public static int level_no;
    public AudioClip btn_click;
    public GameObject[] lockImages;

    public GameObject loading_panel;


    // Use this for initialization
    void Start () {

        // A missing key reads as 0, so every lock stays shown. With count 3, locks 0 to 2 are
        // hidden, and count must not exceed lockImages.Length.
        int lastlevel=PlayerPrefs.GetInt("count");


    
        for (int i = 0; i < lastlevel; i++)
        {
            lockImages[i].SetActive(false);
        }
     
    }
	
	// Update is called once per frame
	void Update() {
		
	}


	public void level_1()
	{
        // This writes 0 only when GetInt already gives 0, which stores the key if it was absent.
        if (PlayerPrefs.GetInt("count") == 0)
        {

            PlayerPrefs.SetInt("count", 0);
        }
        level_no = 1;

        StartCoroutine(loading());

        // Level 1 is scene index 2, and each later level k is scene k+1.
        Application.LoadLevel(2);
        // PlayClipAtPoint plays from its own temporary object, not from this menu's object.
        AudioSource.PlayClipAtPoint(btn_click, this.transform.position);
    }


	public void level_2()
	{
        level_no = 2;

        StartCoroutine(loading());

        Application.LoadLevel(3);
        AudioSource.PlayClipAtPoint(btn_click, this.transform.position);

    }

    public void level_3()
    {
        level_no=3;
       
        StartCoroutine(loading());
        AudioSource.PlayClipAtPoint(btn_click, this.transform.position);

        Application.LoadLevel(4);
    }

    public void level_4()
    {
        level_no = 4;
        StartCoroutine(loading());

        AudioSource.PlayClipAtPoint(btn_click, this.transform.position);

        Application.LoadLevel(5);
    }

    public void level_5()
    {
        level_no = 5;
     
        StartCoroutine(loading());
        AudioSource.PlayClipAtPoint(btn_click, this.transform.position);

        Application.LoadLevel(6);
    }


    public void level_6()
    {
        level_no = 6;
       
        StartCoroutine(loading());
        AudioSource.PlayClipAtPoint(btn_click, this.transform.position);

        Application.LoadLevel(7);
    }

    public void level_7()
    {
        level_no = 7;

        StartCoroutine(loading());
        AudioSource.PlayClipAtPoint(btn_click, this.transform.position);

        Application.LoadLevel(8);
    }


    public void level_8()
    {
        level_no = 8;

        StartCoroutine(loading());
        AudioSource.PlayClipAtPoint(btn_click, this.transform.position);

        Application.LoadLevel(9);
    }

    public void level_9()
    {
        level_no = 9;

        StartCoroutine(loading());
        AudioSource.PlayClipAtPoint(btn_click, this.transform.position);

        Application.LoadLevel(10);
    }

    public void level_10()
    {
        level_no = 10;

        StartCoroutine(loading());
        AudioSource.PlayClipAtPoint(btn_click, this.transform.position);

        Application.LoadLevel(11);
    }



    public void Back()
    {

        AudioSource.PlayClipAtPoint(btn_click, this.transform.position);

        // Scene 1 is the screen before this menu; the ad calls follow the load request in the same
        // frame.
        Application.LoadLevel(1);
        AdsManager.Instance.ShowAppLovin();
        AdsManager.Instance.DestroyNativeSmallTopRight();
        AdsManager.Instance.DestroyNativeSmallTopLeft();
          AdsManager.Instance.DestroyNativeSmallTopCentre();
        AdsManager.Instance.DestroyNativeLargeTopRight();
        AdsManager.Instance.ShownativeaddLargeTopLeft();

    }

    /// <summary>
    /// Shows loading_panel, then hides it after two seconds of scaled time.
    /// </summary>
    IEnumerator loading()
    {
        loading_panel.SetActive(true);

        yield return new WaitForSeconds(2);
        loading_panel.SetActive(false);
    }
}
