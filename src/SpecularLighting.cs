/*
 * Each frame, in edit mode as well, copies specularLight's forward direction into the
 * _WorldLightDir vector of the shared water material.
 */
using UnityEngine;

[RequireComponent (typeof(WaterBase))]
[ExecuteInEditMode]
public class SpecularLighting : MonoBehaviour {
	public Transform specularLight;
	private WaterBase waterBase;

	public void Start () {
		waterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
	}
	
	public void Update () {
		// Fetched again whenever it is missing, so this does not depend on the value set in Start.
		if (!waterBase) {
			waterBase = (WaterBase)gameObject.GetComponent(typeof(WaterBase));
		}
		if (specularLight && waterBase.sharedMaterial) {
			waterBase.sharedMaterial.SetVector("_WorldLightDir", specularLight.transform.forward );
		}
	}

}
