/*
 * Switches the global water shader keywords so that vertex displacement is on while this component
 * is enabled and off while it is disabled.
 */
using UnityEngine;

[RequireComponent(typeof(WaterBase))]
[ExecuteInEditMode]
public class Displace : MonoBehaviour {
	
	public void Awake() {
		// Applies the keywords that match the component's starting enabled state.
		if (this.enabled) {
			OnEnable();
		}
		else {
			OnDisable ();
		}
	}


	public void OnEnable() {
		Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
		Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
	}

	public void OnDisable() {
		Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
		Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
	}
}
