/*
 * Tracks the player's progress through an ordered list of checkpoints, counts laps and works out
 * the race place against three AI cars. Start reads the checkpoint list from the children of the
 * object named Checkpoints. Trigger entries then advance currentCheckpoint only in that order, and
 * the finish closes a lap. Each pass rebuilds the live place from the AI scripts' laps and
 * checkpoints. Reaching LapsToWin counts the AI cars already on that lap to pick the result screen
 * and reward, and falling into water or touching terrain puts the car back at a checkpoint.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An example script to show how you can check race position of vehicle by Next Checkpoint and Lap.
/// </summary>
public class CheckpointReached : MonoBehaviour
{

    /// <summary>
    /// Checkpoint names in child order; a trigger counts only if its parent's name matches the
    /// entry at currentCheckpoint.
    /// </summary>
    private string[] names;
    /// <summary>
    /// Index of the next checkpoint to reach, from 0 to the last index, reset to 0 when the finish
    /// completes a lap.
    /// </summary>
    public int currentCheckpoint;
    public int laps;
    public GameObject strelka;
    public Text lapsLabel;
    public Transform[] Targets;
    public float RotationSpeed;
    bool win = false;
    Quaternion _lookRotation;
    Vector3 _direction;
    /// <summary>
    /// Compared for equality with the integer laps, so it ends the race only when it holds a whole
    /// number.
    /// </summary>
    public float LapsToWin;
    public tgGame tG;

    public GameObject aicar;
    public GameObject aicar1;
    public GameObject aicar2;

    /// <summary>
    /// Starts from its set value and gains one for each AI car that has at least the player's laps
    /// at the finish, so 0 means first place.
    /// </summary>
    public int YouFuckingPlace;
    public Text WinOrLoseText;
    public Text Honey;
    public float money;
    public Text TimeWin;
    public Text TimeLose;
    public Text loser;
    public Text PlaceText;
    public int YourPlace = 4;
    public GameObject upravlenie;

    public RCCCarControllerV2 Eto;

    public AICheckpointReached AIOLOLO1;
    public AICheckpointReached AIOLOLO2;
    public AICheckpointReached AIOLOLO3;

    public GameObject RccUprav;

	void Start () {
        currentCheckpoint = 0;
        laps = 0;
        // The 0 in the format takes the number, so a place of 2 reads Place: 2/4.
        PlaceText.text = YourPlace.ToString("Place: 0/4");
        names = new string[GameObject.Find("Checkpoints").transform.childCount];
        Targets = new Transform[GameObject.Find("Checkpoints").transform.childCount];
        
        // Both arrays follow child order, so the hierarchy order of the Checkpoints children is
        // the race order.
        for (int i = 0; i < GameObject.Find("Checkpoints").transform.childCount; i++) {
            names[i] = GameObject.Find("Checkpoints").transform.GetChild(i).gameObject.name;
           
            Targets[i] = GameObject.Find("Checkpoints").transform.GetChild(i).transform;
        }

    }
	
	void Update () {
        if(win)
        {
            // Set every frame once won, so the game stays frozen behind the result.
            Time.timeScale = 0;
        }
        lapsLabel.text = "Laps:" + laps + "/" + LapsToWin;
        // The arrow turns toward the next checkpoint still to reach.
        _direction = Targets[currentCheckpoint].position;
        strelka.transform.LookAt(_direction);
    }

    void OnCollisionEnter(Collision collider)
    {
        if(collider.gameObject.tag == "Water")
        {
            // This respawns the car at the last checkpoint passed; at checkpoint 0 that is the
            // last in the list, the finish.
            transform.position = Targets[(currentCheckpoint + Targets.Length - 1) % Targets.Length].position;
            // Uses the same checkpoint as the position so the car faces along the track.
            transform.rotation = Targets[(currentCheckpoint + Targets.Length - 1) % Targets.Length].rotation;
            GameObject.Find("CanvasGame").GetComponent<AwakeInst>().OnOfCar();
        }
    }

    void OnTriggerEnter(Collider col) {
        if(col.gameObject.tag == "Terrain")
        {
            // At checkpoint 0 no checkpoint of this lap has been passed yet, so a fixed start
            // position is used; otherwise the car goes to the one just passed, so with
            // currentCheckpoint 3 it goes to Targets[2].
            switch(currentCheckpoint)
            {
                case 0:
                    transform.position = new Vector3(241.9605f,18.38f,717.0368f);
                    break;
                default:
                    transform.position = Targets[currentCheckpoint - 1].position;
                    break;

            }
            
        }
        // A lap counts only when the finish is the checkpoint now expected, that is after every
        // other checkpoint in order; touching it earlier does not add a lap.
        if (col.transform.parent.gameObject.name == "finish" && currentCheckpoint == names.Length - 1) {
            laps++;
            currentCheckpoint = 0;
            // The win flag keeps the result from running more than once.
            if (laps == LapsToWin && win == false)
            {
                win = true;
                // For example, if two AI cars report CurrentLaps() of at least laps, the count is
                // 2 and the third-place branch runs.
                if (aicar.GetComponent<AICheckpointReached>().CurrentLaps() >= laps)
                {
                    YouFuckingPlace++;
                }
                if (aicar1.GetComponent<AICheckpointReached>().CurrentLaps() >= laps)
                {
                    YouFuckingPlace++;
                }
                if (aicar2.GetComponent<AICheckpointReached>().CurrentLaps() >= laps)
                {
                    YouFuckingPlace++;
                }
                // Values 0, 1 and 2 add 1000, 500 and 250 to the saved Score and set 3, 2 and 1
                // stars before tG.Win, while 3 shows the fourth-place text and calls tG.Lose. Only
                // the first-place branch also disables Eto and upravlenie.
                if (YouFuckingPlace <= 0)
                {
                    WinOrLoseText.text = "First Place!";
                    Honey.text = "1000$";
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1000);
                    tG.stars = 3;
                    RccUprav.SetActive(false);
                    TimeWin.text = GameObject.Find("CanvasGame").GetComponent<Timer>().timer;
                    Eto.enabled = false;
                    upravlenie.SetActive(false);
                    tG.Win();
                    
                }
                if (YouFuckingPlace == 1)
                {
                    WinOrLoseText.text = "Second Place!";
                    Honey.text = "500$";
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 500);
                    TimeWin.text = GameObject.Find("CanvasGame").GetComponent<Timer>().timer;
                    RccUprav.SetActive(false);
                    tG.stars = 2;
                    tG.Win();
                }
                if (YouFuckingPlace == 2)
                {
                    WinOrLoseText.text = "Third Place!";
                    Honey.text = "250$";
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 250);
                    TimeWin.text = GameObject.Find("CanvasGame").GetComponent<Timer>().timer;
                    RccUprav.SetActive(false);
                    tG.stars = 1;
                    tG.Win();
                }
                if (YouFuckingPlace == 3)
                {
                    RccUprav.SetActive(false);
                    TimeLose.text = GameObject.Find("CanvasGame").GetComponent<Timer>().timer;
                    loser.text = "Fourth Place!";
                    tG.Lose();
                }
            }
        }
        else if (names[currentCheckpoint] == col.transform.parent.gameObject.name) {
            // Passing the expected checkpoint advances the index, then the place is rebuilt from
            // 1, adding one for each AI car that is ahead.
            currentCheckpoint++;
            YourPlace = 1;
            // An AI car is ahead if it has more laps, or the same laps and a checkpoint index at
            // least the player's, so a tie at the same index counts it ahead. With the player on
            // lap 1 at index 4, AI cars on lap 1 at 5 or on lap 2 at 0 are ahead, and one on lap 0
            // is not.
            if (AIOLOLO1.laps >= laps)
            {
                if(AIOLOLO1.currentCheckpoint >= currentCheckpoint)
                {
                    YourPlace++;
                }
                else if(AIOLOLO1.laps > laps)
                {
                    YourPlace++;
                }
            }
            if (AIOLOLO2.laps >= laps)
            {
                if (AIOLOLO2.currentCheckpoint >= currentCheckpoint)
                {
                    YourPlace++;
                }
                else if (AIOLOLO2.laps > laps)
                {
                    YourPlace++;
                }
            }
            if (AIOLOLO3.laps >= laps)
            {
                if (AIOLOLO3.currentCheckpoint >= currentCheckpoint)
                {
                    YourPlace++;
                }
                else if (AIOLOLO3.laps > laps)
                {
                    YourPlace++;
                }
            }
            PlaceText.text = YourPlace.ToString("Place: 0/4");
        }
    }
}
