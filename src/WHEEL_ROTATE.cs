using UnityEngine;

public class WHEEL_ROTATE : MonoBehaviour {

	// Use this for initialization
	void Start () {
      
	}
	
	// Update is called once per frame
	void Update () {
	
       
		// Spins 10 degrees about x per frame, so the speed depends on frame rate.
		transform.Rotate (10, 0, 0);
	}
}
