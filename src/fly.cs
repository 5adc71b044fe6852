/*
 * Lifts a Rigidbody upward while a press flag is set, and drains a 300-point fuel slider by 3 per
 * second of holding. When the slider reaches zero, it plays a sound, shows the failure object,
 * turns off steering and freezes time. The pointer and button handlers only set or clear the flag,
 * and Update does the physics.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class fly : MonoBehaviour {

    float force = 150;
    bool PressFly;
    bool FuelRunning;
    bool FuelOut;
    public GameObject Fuel_faild;
    public AudioClip sound;
    public Slider life;



    void Start()
    {
        // Restores normal time, which the freeze in Fuel_finish may have left at zero.
        Time.timeScale = 1;
        PressFly = false;
        life.maxValue = 300f;
        life.minValue = 0f;
        life.value = life.maxValue;

    }

    void Update()

        {

        if (PressFly)
        {


            // FuelOut makes this start only once; from 300 at 3 per second, zero comes after 100
            // seconds held.
            if (life.value == 0 && !FuelOut)
            {

                StartCoroutine(Fuel_finish());
            }


            GetComponent<Rigidbody>().AddForce(Vector3.up * force, ForceMode.Impulse);
            GetComponent<Rigidbody>().useGravity = false;

            // FuelRunning lets one drain run at a time, so fuel drops 3 per second rather than per
            // frame.
            if (!FuelRunning)
            {
                StartCoroutine(Fuel());
            }
        } else
            {

                GetComponent<Rigidbody>().useGravity = true;
            // When not flying, gravity returns and the Vertical axis pushes along world forward.
            GetComponent<Rigidbody>().AddForce(Vector3.forward * Input.GetAxis("Vertical") * force, ForceMode.Impulse);


        }




        }
    public void OnPointerDown(PointerEventData data)
    {
        PressFly = true;
    }


    public void OnPointerUp(PointerEventData data)
    {
        PressFly = false;
    }
    public void Fly()
    {
        PressFly = true;
    }
    public void Fly2()
    {
        PressFly = false;
    }

    IEnumerator Fuel()
    {
        FuelRunning = true;
        yield return new WaitForSeconds(1);
        life.value = life.value - 3;
        FuelRunning = false;

    }

    IEnumerator Fuel_finish()
    {
        FuelOut = true;
        AudioSource.PlayClipAtPoint(sound, this.transform.position);
        // Waits one second of scaled time, so it still runs before timeScale is set to zero.
        yield return new WaitForSeconds(1);

        Fuel_faild.SetActive(true);
        RCCCarControllerV2.steering = false;
        Time.timeScale = 0;
    }






}
