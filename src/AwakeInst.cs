/*
 * Sets up a race from saved preferences. Awake activates the selected player car, stops every
 * engine and enables the level object that matches the saved current level for the saved location.
 * For levels 2 to 6 it also moves the player and three AI cars onto fixed entries of Targets.
 * Start pauses time until a control scheme is chosen, and the Upravlenie methods store that
 * choice. Update counts down TimerRace, keeps every engine off while it is positive, then starts
 * them and enables Allracetim.
 */
using UnityEngine;
using UnityEngine.UI;
public class AwakeInst : MonoBehaviour {
	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	/// <summary>
	/// Awake repositions only entries 0 to 2, so levels 2 to 6 need at least three AI cars here.
	/// </summary>
	public GameObject [] CarsAI;
	public RCCCarControllerV2[] CarsAIRCC;
	/// <summary>
	/// Spawn points indexed by level: the player uses 6, 7, 8, 12 and 16 for levels 2 to 6, and the
	/// AI cars use 0-2, 3-5, 9-11, 13-15 and 17-19, so at least 20 entries are needed.
	/// </summary>
	public GameObject[] Targets;
	public GameObject[] Cars;
	public RCCCarControllerV2[] CarsRCC;
	public tgGame TG;
	public float TimerRace;
	public Text Obratniy;
	public GameObject ObratniyPodlozhka;
	public Timer Allracetim;
	public GameObject VyborUprav;
	void Awake (){
		// Global.TrainSelect indexes both Cars and CarsRCC, so the two arrays must list the same
		// cars in the same order.
		Cars[Global.TrainSelect].SetActive (true);
        // Restores normal time before Start can pause it again at 0 when no control scheme is
        // saved.
        Time.timeScale = 1;
        for (int i =0;i < CarsAIRCC.Length;i++){
			CarsAIRCC[i].engineRunning = false;
		}
		CarsRCC[Global.TrainSelect].engineRunning = false;

		// The key is "LevelCurrent" followed by the saved Location number, so Location 2 reads
		// "LevelCurrent2". Level 1 leaves every car at its scene position.
		if (PlayerPrefs.GetInt ("LevelCurrent" + PlayerPrefs.GetInt ("Location")) == 1) {

			Level1.SetActive (true);
		

		}

		if (PlayerPrefs.GetInt ("LevelCurrent" + PlayerPrefs.GetInt ("Location")) == 2) {
			
			Level2.SetActive (true);
		
			Cars [Global.TrainSelect].transform.position = Targets[6].transform.position;
			Cars [Global.TrainSelect].transform.rotation = Targets[6].transform.rotation;
			CarsAI [0].transform.position = Targets[0].transform.position;
			CarsAI [0].transform.rotation = Targets[0].transform.rotation;
			CarsAI [1].transform.position = Targets[1].transform.position;
			CarsAI [1].transform.rotation = Targets[1].transform.rotation;
			CarsAI [2].transform.position = Targets[2].transform.position;
			CarsAI [2].transform.rotation = Targets[2].transform.rotation;

		}

		if (PlayerPrefs.GetInt ("LevelCurrent" + PlayerPrefs.GetInt ("Location")) == 3) {
			
			Level3.SetActive (true);
		
			Cars [Global.TrainSelect].transform.position = Targets [7].transform.position;
			Cars [Global.TrainSelect].transform.rotation = Targets [7].transform.rotation;
			CarsAI [0].transform.position = Targets [3].transform.position;
			CarsAI [0].transform.rotation = Targets [3].transform.rotation;
			CarsAI [1].transform.position = Targets [4].transform.position;
			CarsAI [1].transform.rotation = Targets [4].transform.rotation;
			CarsAI [2].transform.position = Targets [5].transform.position;
			CarsAI [2].transform.rotation = Targets [5].transform.rotation;
		}
		if (PlayerPrefs.GetInt ("LevelCurrent" + PlayerPrefs.GetInt ("Location")) == 4) {
			
			Level4.SetActive (true);

			Cars [Global.TrainSelect].transform.position = Targets[8].transform.position;
			Cars [Global.TrainSelect].transform.rotation = Targets[8].transform.rotation;
			CarsAI [0].transform.position = Targets [9].transform.position;
			CarsAI [0].transform.rotation = Targets [9].transform.rotation;
			CarsAI [1].transform.position = Targets [10].transform.position;
			CarsAI [1].transform.rotation = Targets [10].transform.rotation;
			CarsAI [2].transform.position = Targets [11].transform.position;
			CarsAI [2].transform.rotation = Targets [11].transform.rotation;
		}
		if (PlayerPrefs.GetInt ("LevelCurrent" + PlayerPrefs.GetInt ("Location")) == 5) {
			
			Level5.SetActive (true);

			Cars [Global.TrainSelect].transform.position = Targets[12].transform.position;
			Cars [Global.TrainSelect].transform.rotation = Targets[12].transform.rotation;
			CarsAI [0].transform.position = Targets [13].transform.position;
			CarsAI [0].transform.rotation = Targets [13].transform.rotation;
			CarsAI [1].transform.position = Targets [14].transform.position;
			CarsAI [1].transform.rotation = Targets [14].transform.rotation;
			CarsAI [2].transform.position = Targets [15].transform.position;
			CarsAI [2].transform.rotation = Targets [15].transform.rotation;
		}
		if (PlayerPrefs.GetInt ("LevelCurrent" + PlayerPrefs.GetInt ("Location")) == 6) {
			
			Level6.SetActive (true);

			Cars [Global.TrainSelect].transform.position = Targets[16].transform.position;
			Cars [Global.TrainSelect].transform.rotation = Targets[16].transform.rotation;
			CarsAI [0].transform.position = Targets [17].transform.position;
			CarsAI [0].transform.rotation = Targets [17].transform.rotation;
			CarsAI [1].transform.position = Targets [18].transform.position;
			CarsAI [1].transform.rotation = Targets [18].transform.rotation;
			CarsAI [2].transform.position = Targets [19].transform.position;
			CarsAI [2].transform.rotation = Targets [19].transform.rotation;
		}
	}
	public void Start (){
		// A value of 0, which is also returned when the key was never saved, shows the VyborUprav
		// panel and freezes time until UpravlenieVybrano sets timeScale back to 1.
		if (PlayerPrefs.GetInt ("Upravlene") == 0) {
			VyborUprav.SetActive (true);
			Time.timeScale = 0;
		}
	}
	/// <summary>
	/// These three methods store the scheme as 1, 2 or 3, and none of them resumes time by itself.
	/// </summary>
	public void UpravlenieVybranoWheel(){
		PlayerPrefs.SetInt ("Upravlene", 1);
	}
	public void UpravlenieVybranoStrelki(){
		PlayerPrefs.SetInt ("Upravlene", 2);
	}
	public void UpravlenieVybranoAccel(){
		PlayerPrefs.SetInt ("Upravlene", 3);
	}
	public void UpravlenieVybrano (){
		Time.timeScale = 1;
	}
	public void OnOfCar (){
		
		// Deactivating and then reactivating the car makes its components run their OnDisable and
		// OnEnable handlers again.
		Cars[Global.TrainSelect].SetActive (false);
		Cars[Global.TrainSelect].SetActive (true);
		
	}

	void Update () {
		// The countdown uses scaled time, so it stops while the control panel holds timeScale at
		// 0. For example, a value of 3.4 is shown as "3".
		TimerRace -= Time.deltaTime;
		if (TimerRace >= 0) {
			Obratniy.text = TimerRace.ToString ("0");
			CarsRCC [Global.TrainSelect].engineRunning = false;
				for (int i =0;i < CarsAIRCC.Length;i++){
				CarsAIRCC[i].engineRunning = false;
			}
        }
		// At exactly 0 both branches run in the same frame. After that the engines are switched on
		// again every frame and the label stays hidden.
		if (TimerRace<=0){
			Obratniy.enabled=false;

			for (int i =0;i < CarsAIRCC.Length;i++){
				CarsAIRCC[i].engineRunning = true;
			}
			CarsRCC [Global.TrainSelect].engineRunning = true;
			Allracetim.enabled=true;
		}

	}
}
