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
        // A second is counted at each full second of elapsed time, and the leftover time is kept.
        if (milsec >= 1f)
        {
            milsec -= 1f;
            sec++;
           }
        if (sec >= 60)
        {
            sec = 0;
            min++;
        }

        // For example, 1 minute, 5 seconds and 0.42 gives "01.05.42". The hundredths are cut, not
        // rounded, so 0.999 shows as ".99" and never as "1.00".
        timer = min.ToString("00") + "." + sec.ToString("00") + "." + ((int)(milsec * 100)).ToString("00");
        timerLeft.text = timer;
	}
}
