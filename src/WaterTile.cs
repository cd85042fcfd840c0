/*
 * Finds a PlanarReflection and a WaterBase, on the parent if there is one and otherwise on this
 * object. It notifies both whenever a camera is about to render this tile.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WaterTile : MonoBehaviour {
	public PlanarReflection reflection;
	public WaterBase waterBase;
	
	public void Start () {
		AcquireComponents();
	}
	
	void AcquireComponents() {
		// A value already assigned in the Inspector is kept; only missing references are looked
		// up.
		if (!reflection) {
			if (transform.parent) {
				reflection = transform.parent.GetComponent<PlanarReflection>();
			}
			else {
				reflection = transform.GetComponent<PlanarReflection>();
			}
		}
		if (!waterBase) {
			if (transform.parent) {
				waterBase = transform.parent.GetComponent<WaterBase>();
			}
			else {
				waterBase = transform.GetComponent<WaterBase>();
			}
		}
	}
	
	public void OnWillRenderObject() {
		// Either component may be absent, so each one is checked on its own and is passed the
		// camera that is rendering.
		if (reflection) {
			reflection.WaterTileBeingRendered (transform, Camera.current);
		}
		if (waterBase) {
			waterBase.WaterTileBeingRendered (transform, Camera.current);
		}
	}
}
