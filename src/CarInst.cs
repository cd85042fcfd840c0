/*
 * Spawns one of Cars[0] to Cars[4], picked at random, at Target's position and rotation whenever a
 * Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class CarInst : MonoBehaviour {
	public GameObject[] Cars;
	public Transform Target;
	void Start () {
		
	}
	public void OnTriggerEnter(Collider col) {
			
			if (col.CompareTag("Player")) {
			Debug.Log ("LOLO");
			Instantiate (Cars [Random.Range (0, 5)], Target.position, Target.rotation);

			}
		


	}
	void Update () {
	
	}
}
