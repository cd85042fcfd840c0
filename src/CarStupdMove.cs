/*
 * Moves the object along its local forward axis when Reverse is set, or backward otherwise, each
 * frame while IsMoving is true. It destroys the object once TimerDestroy reaches 3 seconds.
 */
using UnityEngine;

public class CarStupdMove : MonoBehaviour {
	public float SpeedCarX;
	public float TimerDestroy;
	public bool IsMoving;
	public bool Reverse;

	void Start () {
	
		IsMoving = true;
	}

	// Update is called once per frame
	void Update () {
		if (Reverse == true && IsMoving == true) {
			
			transform.Translate (Vector3.forward * SpeedCarX * Time.deltaTime);
		}
		if (Reverse == false && IsMoving == true) {
			transform.Translate (Vector3.back * SpeedCarX * Time.deltaTime);
		}
		if (TimerDestroy >= 3) {
			Destroy (gameObject);
		}
		TimerDestroy += Time.deltaTime;

	}
	void OnCollisionEnter(Collision col){
		if (col.gameObject.CompareTag ("Player")) {
			IsMoving = false;
			// A Player hit stops the movement and restarts the countdown, so the car is removed 3
			// seconds after the last Player hit.
			TimerDestroy = 0;
		}
	}
}
