/*
 * Tracks an AI car's progress through the children of the scene object named "Checkpoints",
 * caching their names and transforms in child order in Start. OnTriggerEnter advances
 * currentCheckpoint only when the touched trigger's parent has the expected name, and passing
 * "finish" after the last checkpoint counts a lap. Touching Water puts the car back at the
 * previous checkpoint.
 */
using UnityEngine;

public class AICheckpointReached : MonoBehaviour {
	
	string[] names;
	public int currentCheckpoint;
	public int laps;
	public Transform[]Targets;
	
	public int CurrentLaps () {
		return laps;
	}

	void Start () {
		currentCheckpoint = 0;
		laps = 0;
		names = new string[GameObject.Find("Checkpoints").transform.childCount];
		Targets = new Transform[GameObject.Find("Checkpoints").transform.childCount];
		for (int i =0; i < GameObject.Find("Checkpoints").transform.childCount; i++) {

			names [i] = GameObject.Find ("Checkpoints").transform.GetChild (i).gameObject.name;
			Targets [i] = GameObject.Find ("Checkpoints").transform.GetChild (i).transform;
		}
	}
	void OnCollisionEnter(Collision colliderAI){
		if (colliderAI.gameObject.tag == "Water") {
			// Respawns at the checkpoint last passed; at checkpoint 0 that is the finish.
			transform.position = Targets [(currentCheckpoint + Targets.Length - 1) % Targets.Length].position;
			transform.rotation = Targets [(currentCheckpoint + Targets.Length - 1) % Targets.Length].rotation;
		}
	}
	void Update () {

	}

	void OnTriggerEnter (Collider col) {

		// This check runs before the name check below, so after the reset to 0 that check compares
		// against names[0] in the same call.
		if (col.transform.parent.gameObject.name == "finish" && currentCheckpoint == (names.Length - 1)) {
			currentCheckpoint = 0;
			laps++;
		}

		if (names [currentCheckpoint] == col.transform.parent.gameObject.name) {
			currentCheckpoint++;
		}
	}
}
