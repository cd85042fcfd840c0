// Stand-ins for WaterBase and PlanarReflection, the water renderer of an outside package. Nothing is
// rendered: each keeps the tile and the camera last handed to it.
using UnityEngine;

public class WaterBase : MonoBehaviour
{
	public Material sharedMaterial;
	public Transform tile;
	public Camera tileCamera;

	public void WaterTileBeingRendered(Transform tr, Camera currentCam)
	{
		tile = tr;
		tileCamera = currentCam;
	}
}

public class PlanarReflection : MonoBehaviour
{
	public Transform tile;
	public Camera tileCamera;

	public void WaterTileBeingRendered(Transform tr, Camera currentCam)
	{
		tile = tr;
		tileCamera = currentCam;
	}
}
