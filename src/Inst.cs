using UnityEngine;

/// <summary>
/// Spawns one copy of the All prefab each time this object starts.
/// </summary>
public class Inst : MonoBehaviour {

    public GameObject All;

	// Use this for initialization
	void Start () {
        Instantiate(All);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
