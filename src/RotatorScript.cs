/*
 * Speed works as an angle: each frame it drops by one, wraps from -360 to 0, and becomes the X
 * rotation.
 */
using UnityEngine;
 
public class RotatorScript : MonoBehaviour
{
    public float Speed = 1;
    public Vector3 RotateVector = new Vector3(0, 1, 0);
 
    public bool BoundsCenterMode = false;
    
    void Start ()
    {
    }
	

    void Update()
    {
        Speed--;

        if(Speed <= -360)
        {
            Speed = 0;
        }

        transform.localRotation = Quaternion.Euler(Speed, 0, 0);
    }
}
