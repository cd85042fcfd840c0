/*
 * Each frame copies four slider values into the RCCCarControllerV2 fields for top speed, steering
 * angles and engine torque, and shows each value in its label, rounded to a whole number.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForFuckingSliders : MonoBehaviour {

    public RCCCarControllerV2 rcc;
    public Slider SpeedSlider;
    public Text SpeedSliderT;
    public Slider MaximSteerAngle;
    public Text MaximSteerAngleT;
    public Slider MaximSteerAngleAtSpeed;
    public Text MaximSteerAngleAtSpeedT;
    public Slider MaximEngineTorque;
    public Text MaximEngineTorqueT;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Because this runs every frame, any change made to these fields elsewhere is replaced by
        // the slider value on the next frame.
        rcc.maxspeed = SpeedSlider.value;
        SpeedSliderT.text = SpeedSlider.value.ToString("MaxSpeed:0");
        rcc.steerAngle = MaximSteerAngle.value;
        MaximSteerAngleT.text = MaximSteerAngle.value.ToString("MaximSteerAngle:0");
        rcc.highspeedsteerAngle = MaximSteerAngleAtSpeed.value;
        MaximSteerAngleAtSpeedT.text = MaximSteerAngleAtSpeed.value.ToString("MaximSteerAngleAtSpeed:0");
        rcc.engineTorque = MaximEngineTorque.value;
        MaximEngineTorqueT.text = MaximEngineTorque.value.ToString("MaximEngineTorque:0");
    }
}
