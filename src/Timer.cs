using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A race clock. Its text is read by CheckpointReached when the race ends.
/// </summary>
public class Timer : MonoBehaviour {

    public string timer;
    public Text timerLeft;

    private float milsec;
    private float sec;
    private int min;
    public bool OnOffCar;

	// Use this for initialization
	void Start () {
        milsec = 0;
        sec = 0;
        min = 0;
	}
	
	// Update is called once per frame
	void Update () {
        milsec += Time.deltaTime;
        // A second is counted at 0.99 seconds of elapsed time, and the leftover time is dropped.
        // So the clock runs slightly fast and depends on frame rate.
        if (milsec >= 0.99f)
        {
            milsec = 0;
            sec++;
           }
        if (sec >= 60)
        {
            sec = 0;
            min++;
        }

        // For example, 1 minute, 5 seconds and 0.42 gives "01.05.42". The ".00" format adds the
        // fractional digits after a dot.
        timer = min.ToString("00") + "." + sec.ToString("00") + milsec.ToString(".00");
        timerLeft.text = timer;
	}
}
