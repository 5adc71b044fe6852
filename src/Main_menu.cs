/*
 * Main-menu controller. Start unfreezes time and switches to the large native ad layout, and
 * opening level selection switches back to small corner ads. The first Escape press opens the quit
 * panel and requests a rewarded video. Each button plays a click clip before acting, and Sound
 * toggles global volume and swaps the button icon.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main_menu : MonoBehaviour
{

    public GameObject loading_panel;
    public GameObject quit;
    public GameObject Level_selection;
    public AudioClip btn_click;
    public Sprite[] sound_img;
    public GameObject sound_btn;
    /// <summary>
    /// Starts false on every new instance, so the first Sound press mutes even if the global volume
    /// was already 0 from an earlier mute.
    /// </summary>
    bool muted;
    /// <summary>
    /// Latches after the first Escape, so the quit panel and rewarded video fire only once for the
    /// lifetime of this instance.
    /// </summary>
    bool quitAd;
    // Use this for initialization
    void Start()
    {
        // Game scenes set timeScale to 0 on pause, game over and level completion, and the value
        // carries over into this scene.
        Time.timeScale = 1f;

        AdsManager.Instance.DestroyNativeSmallTopRight();
        AdsManager.Instance.DestroyNativeSmallTopLeft();
        AdsManager.Instance.DestroyNativeSmallTopCentre();

        AdsManager.Instance.DestroyNativeLargeTopRight();
        AdsManager.Instance.ShownativeaddLargeTopLeft();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)&& !quitAd)
        {
            quit.SetActive(true);
            quitAd = true;
            AdsManager.Instance.ShowApLovinRewardedVideo();


        }

    }

    public void play()
    {
        // PlayClipAtPoint creates a temporary audio source at this position, so the click plays
        // without an AudioSource on this object.
        AudioSource.PlayClipAtPoint(btn_click,transform.position);
      
           Level_selection.SetActive(true);
        // Level selection uses the small corner ads, so the large slots and the top-centre one are
        // removed first.
        AdsManager.Instance.DestroyNativeLargeTopLeft();
        AdsManager.Instance.DestroyNativeLargeTopRight();
        AdsManager.Instance.DestroyNativeSmallTopCentre();
        AdsManager.Instance.ShownativeaddsmallTopRight();
        AdsManager.Instance.ShownativeaddsmallTopLeft();

    }
    public void more()
    {
        AudioSource.PlayClipAtPoint(btn_click, transform.position);
        Application.OpenURL("https://store.example/developer?id=Example%20Studio&hl=en");
     

    }

    public void Rate_us()
    {
        AudioSource.PlayClipAtPoint(btn_click, transform.position);
        Application.OpenURL("");
    }

    public void Sound()
    {
        AudioSource.PlayClipAtPoint(btn_click, transform.position);
        if (muted == false)
        {
            // sound_img needs at least two entries: index 1 is the muted icon and index 0 the
            // unmuted one.
            sound_btn.GetComponent<Image>().sprite = sound_img[1];
            // AudioListener.volume is global and stays at 0 across scene loads until the next
            // toggle.
            AudioListener.volume = 0;
            muted = true;
        }
        else
        {
            AudioListener.volume = 1;
            sound_btn.GetComponent<Image>().sprite = sound_img[0];
            muted = false;
        }
     
    }

    public void yes()
    {
        AudioSource.PlayClipAtPoint(btn_click, transform.position);
        Application.Quit();
    }

    public void no()
    {
        AudioSource.PlayClipAtPoint(btn_click, transform.position);
        Application.LoadLevel(0);
    }




    IEnumerator loading()
    {
        loading_panel.SetActive(true);
        yield return new WaitForSeconds(3f);
     

        loading_panel.SetActive(false);
    }

}
