// Stand-in for RCCCarControllerV2, the car physics controller of an outside vehicle package. The
// physics is not rebuilt: it holds the settings that the game's scripts write.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool engineRunning;
	public float maxspeed;
	public float steerAngle;
	public float highspeedsteerAngle;
	public float engineTorque;
}
