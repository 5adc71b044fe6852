/*
 * Walks a passenger to the nearer of two bus doors, then hides it inside the bus. While it walks,
 * the bus's horizontal velocity is held at zero every frame, so the bus cannot move off. Within 2
 * units of the door, the passenger is parented to the bus and deactivated.
 */
using UnityEngine;

public class Passengerscript : MonoBehaviour
{

    public GameObject bus;
    /// <summary>
    /// Needs at least two elements. Null entries are filled from objects named Door1 and Door2, and
    /// these must exist in the scene.
    /// </summary>
    public Transform[] busDoor;
    /// <summary>
    /// Index into busDoor. Start overwrites any inspector value.
    /// </summary>
    public int moveToward;
    public float speedMoving;
    public bool inBus;
    public bool destReached;
    public float disappearAfter;

    public float stopDistance;

    public gender Gender;

    /// <summary>
    /// Seconds accumulated in the idle branch, which are compared against disappearAfter.
    /// </summary>
    float time;

    public enum gender
    {
        Male,
        Female
    }

    // Use this for initialization
    void Start()
    {

        if (bus == null)
        {
            bus = GameObject.FindGameObjectWithTag("Player");
        }
     
        if (busDoor[0] == null)
        {
            busDoor[0] = GameObject.Find("Door1").transform;
        }
      
        if (busDoor[1] == null)
        {
            busDoor[1] = GameObject.Find("Door2").transform;
        }

        // Ties go to door 1 because the comparison is strict. For example, distances of 3 and 3
        // give moveToward 1.
        if (Vector3.Distance(transform.position, busDoor[0].position) < Vector3.Distance(transform.position, busDoor[1].position))
        {
            moveToward = 0;
        }

        else
        {
            moveToward = 1;

        }
               
    }

    // Update is called once per frame
    void Update()
    {
        // The 2-unit threshold must match the check in the next branch, so each frame takes
        // exactly one of the walk or board paths.
        if (Vector3.Distance(transform.position, busDoor[moveToward].position) > 2 && !inBus)
        {

            transform.position = Vector3.MoveTowards(transform.position, busDoor[moveToward].position, Time.deltaTime * speedMoving);
            if (Gender == gender.Female)
            {
                GetComponent<Animation>().Play("walk");
            }
            else
            {
                GetComponent<Animation>().Play("maleWalk");

            }

            transform.LookAt(busDoor[moveToward]);
            // Only x and z are cleared and y is kept, so gravity still acts on the bus while every
            // walking passenger pins it in place.
            Vector3 velocity = bus.GetComponent<Rigidbody>().velocity;
            velocity.z = 0;
			velocity.x = 0;
            bus.GetComponent<Rigidbody>().velocity = velocity;
        }
        else
            if (Vector3.Distance(transform.position, busDoor[moveToward].position) <= 2 && !inBus)
        {
            inBus = true;
            transform.parent = bus.transform;
            // Deactivating stops Update, so the inBus branch below runs only if something
            // re-enables this object.
            gameObject.SetActive(false);

        }
        else if (inBus)
        {
            if (Gender == gender.Female)
            {
                GetComponent<Animation>().Play("walk");
            }
            else
            {
                GetComponent<Animation>().Play("maleWalk");

            }
        }
        else
            if (disappearAfter > time)
        {
            time = time + Time.deltaTime;
            if (Gender == gender.Female)
            {
                GetComponent<Animation>().Play("idle");
            }
            else
            {
                GetComponent<Animation>().Play("maleIdle");

            }
            destReached = true;

        }
        else
        {
            gameObject.SetActive(false);
        }

    }
}
