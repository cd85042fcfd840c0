/*
 * Runs a vehicle shop screen that shows one of trains at a time with its stats from Global.ships
 * and lets owned vehicles be upgraded through sliders. Ownership is kept in PlayerPrefs keys store
 * plus the index, upgrade levels in Svalue plus the vehicle index plus the slider index, and money
 * in Score. play() is the refresh step: it reloads ownership, sets the buy and play buttons,
 * restores slider levels and prices the next upgrades. Start, Next, Prev and BuyShip all end in
 * it, and Start must fill Global.ships through loadShip before anything reads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TrainSelect : MonoBehaviour
{
	/// <summary>
	/// Holds the saved Score once Start has run; the set value is replaced there.
	/// </summary>
	public int scoreadd = 1000000;
    public Text Score;
	public GameObject[] trains;
	public GameObject[] panels;
	public GameObject[] title;
	public GameObject buttonNext,buttonPrev,Play,Buy;
	public Text nameTrain;
    public Text spent;
	/// <summary>
	/// Ownership flags by vehicle index, 1 meaning owned, filled by LoadData.
	/// </summary>
	public int[] trainmass;

    public Slider[] sliders;
    public Text[] money;
    /// <summary>
    /// Price of the pending upgrade for each slider, set by PriceNextLevels or ValueChangeCheck and
    /// charged by buyUP.
    /// </summary>
    public float[] cost;
    public GameObject[] buybutton;

    public int shipspent;

    public Slider Health;
    public Slider Speed;
    public Slider CountGun;
    public Slider Agility;

  
	/// <summary>
	/// Index of the vehicle on show; Next and Prev move it and copy it to Global.TrainSelect.
	/// </summary>
	private int indexTrain;

    public void Start()
    {
        for (int i = 0; i < trains.Length; i++)
        {
            trains[i].SetActive(false);
        }

        // Global.ships must be filled before the stat sliders read it below.
        loadShip();

        cost = new float[money.Length];
		// Allocated before play, since LoadData writes into it.
		trainmass = new int[trains.Length];
		scoreadd = PlayerPrefs.GetInt("Score",0);
		Score.text = scoreadd.ToString();

        for (int i = 0; i < sliders.Length; i++)
        {
            // Any slider change reprices its upgrade through ValueChangeCheck, and setting a
            // slider's value from code fires this too.
            sliders[i].onValueChanged.AddListener(delegate { ValueChangeCheck(); });
        }

        Health.value = Global.ships[0].health;
        Speed.value = Global.ships[0].speed;
        Agility.value = Global.ships[0].rotationspeed;
        CountGun.value = Global.ships[0].canon;
		trains[0].SetActive(true);
		play();
	}

    /// <summary>
    /// Reads and does not write: for every ship it copies the saved levels of sliders 0 to 3 into
    /// boom, damage, range and bullettime, with 0 for a missing key. The key joins the numbers as
    /// text, so ship 2, slider 1 reads Svalue21.
    /// </summary>
    public void SaveLocalData()
    {
        for(int i = 0; i < Global.ships.Length; i++)
        {
            Global.ships[i].boom = PlayerPrefs.GetFloat("Svalue" + i + 0, 0);
            Global.ships[i].damage = PlayerPrefs.GetFloat("Svalue" + i + 1, 0);
            Global.ships[i].range = PlayerPrefs.GetFloat("Svalue" + i + 2, 0);
            Global.ships[i].bullettime = PlayerPrefs.GetFloat("Svalue" + i + 3, 0);
        }
    }
	void LoadData()
	{
		// Starts at 1 because the first vehicle is owned without a purchase; its flag is set to 1
		// after the loop.
		for (int i = 1; i < trainmass.Length; i++)
		{
			trainmass[i] = PlayerPrefs.GetInt("store" + i,0);
		}

		trainmass [0] = 1;
	}

    void loadShip()
    {
        // Sets fixed stats for all seven entries; spent is the purchase price that BuyShip checks.
        Global.ships[0].name = "Crown";
        Global.ships[0].spent = 0;
        Global.ships[0].health = 4;
        Global.ships[0].speed = 2;
        Global.ships[0].rotationspeed = 1;
        Global.ships[0].canon = 1;
        Global.ships[0].damage = 1;
        Global.ships[0].range = 1;
        Global.ships[0].boom = 1;
        Global.ships[0].accuracy = 1;
        
        Global.ships[1].name = "Premier";
        Global.ships[1].spent = 5000;
        Global.ships[1].health = 3;
        Global.ships[1].speed = 3;
        Global.ships[1].rotationspeed = 2;
        Global.ships[1].damage = 1;
        Global.ships[1].range = 1;
        Global.ships[1].boom = 1;
        Global.ships[1].accuracy = 2;
        Global.ships[1].canon = 2;

        Global.ships[2].name = "Comet";
        Global.ships[2].spent = 20000;
        Global.ships[2].health = 4;
        Global.ships[2].speed = 5;
        Global.ships[2].rotationspeed = 4;
        Global.ships[2].damage = 10;
        Global.ships[2].range = 40;
        Global.ships[2].boom = 1.2f;
        Global.ships[2].accuracy = 20;
        Global.ships[2].canon = 5;


        Global.ships[3].name = "Super GT";
        Global.ships[3].spent = 60000;
        Global.ships[3].health = 6;
        Global.ships[3].speed = 7;
        Global.ships[3].rotationspeed = 6;
        Global.ships[3].damage = 10;
        Global.ships[3].range = 40;
        Global.ships[3].boom = 1.2f;
        Global.ships[3].accuracy = 20;
        Global.ships[3].canon = 5;


        Global.ships[4].name = "Starfish";
        Global.ships[4].spent = 10000;
        Global.ships[4].health = 700;
        Global.ships[4].speed = 7;
        Global.ships[4].rotationspeed = 5;
        Global.ships[4].damage = 10;
        Global.ships[4].range = 40;
        Global.ships[4].boom = 1.2f;
        Global.ships[4].accuracy = 20;
        Global.ships[4].canon = 10;


        Global.ships[5].name = "Victoria";
        Global.ships[5].spent = 50000;
        Global.ships[5].health = 900;
        Global.ships[5].speed = 9;
        Global.ships[5].rotationspeed = 8;
        Global.ships[5].damage = 10;
        Global.ships[5].range = 40;
        Global.ships[5].boom = 1.2f;
        Global.ships[5].accuracy = 20;
        Global.ships[5].canon = 18;

        Global.ships[6].name = "Pride";
        Global.ships[6].spent = 100000;
        Global.ships[6].health = 1000;
        Global.ships[6].speed = 10;
        Global.ships[6].rotationspeed = 10;
        Global.ships[6].damage = 10;
        Global.ships[6].range = 40;
        Global.ships[6].boom = 1.2f;
        Global.ships[6].accuracy = 20;
        Global.ships[6].canon = 18;

    }

    public void BuyShip()
    {
        // Buys at the selected vehicle's price: with a Score of 6000 and Premier at 5000, Score
        // drops to 1000 and store1 becomes 1, then play shows the Play button.
        if (PlayerPrefs.GetInt("Score",0) >= Global.ships[Global.TrainSelect].spent)
        {
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - (int)Global.ships[Global.TrainSelect].spent);
            scoreadd = PlayerPrefs.GetInt("Score",0);
            Score.text = scoreadd.ToString();
            PlayerPrefs.SetInt("store" + Global.TrainSelect, 1);
            play();
        }
    }
	public void play()
	{
        // Ownership is reloaded first so that a purchase just made counts.
        LoadData();
		
        // Only the selected vehicle's entry changes the buttons: Play if it is owned, Buy if not.
        for (int i = 0; i < trains.Length; i++)
		{
			if (trainmass [i] == 1) 
			{
				if (i == Global.TrainSelect)
				{
					Buy.SetActive(false);
					Play.SetActive(true);
				}
            }
			else if(i == Global.TrainSelect)
			{
				Buy.SetActive(true);
				Play.SetActive(false);
			}
		}

        for (int i = 0; i < sliders.Length; i++)
        {
            // Restores each slider's saved upgrade level for the selected vehicle, 0 when none is
            // saved.
            sliders[i].value = PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0);
        }
        
        
		// Upgrades are available only on owned vehicles, each button priced for the next level. For
		// vehicles not owned, the price label is shown instead.
		if (trainmass[Global.TrainSelect] == 1) 
		{
            this.spent.enabled = false;
            for (int i = 0; i < sliders.Length; i++)
            {
                sliders[i].interactable = true;
                buybutton[i].SetActive(true);
            }
            PriceNextLevels();
		}
		else
		{
            for (int i = 0; i < sliders.Length; i++)
            {
                sliders[i].interactable = false;
                buybutton[i].SetActive(false);
            }
			
            spent.enabled = true;
		}

	}

	public void Next () 
	{
		indexTrain ++ ;
		buttonPrev.SetActive(true);
		// Next is hidden at the last vehicle, and Prev is shown again since a lower index now
		// exists.
		if (indexTrain == trains.Length-1)
		{

			buttonNext.SetActive(false);
		}
        for (int i = 0; i < trains.Length; i++)
		{
			trains[i].SetActive(false);
		}

        trains[indexTrain].SetActive(true);
        nameTrain.text = Global.ships[indexTrain].name;
        spent.text = Global.ships[indexTrain].spent.ToString();
        Health.value = Global.ships[indexTrain].health;
        Speed.value = Global.ships[indexTrain].speed;
        Agility.value = Global.ships[indexTrain].rotationspeed;
        // Integer division halves the cannon count, so 5 cannons show as 2.
        CountGun.value = Global.ships[indexTrain].canon / 2;

        // Buy is shown by default, and play then switches to Play if the vehicle is owned.
        Play.SetActive(false);
        Buy.SetActive(true);
        Global.TrainSelect = indexTrain;
		Debug.Log (Global.TrainSelect);
        play();
    }

   
    public void buyUP(int i)
    {
        // The price comes from PriceNextLevels for one level, or from ValueChangeCheck for the
        // levels the slider was dragged over. With saved level 0 and the slider at 2, 750 is
        // charged, level 2 is saved, and the next level then costs 750.
        int price = (int)cost[i];
        if (PlayerPrefs.GetInt("Score", 0) >= price)
        {
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) - price);
            // The saved level becomes the slider's value when it was moved past the saved level,
            // else the next level, as priced.
            float saved = PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0);
            PlayerPrefs.SetFloat("Svalue" + Global.TrainSelect + i, sliders[i].value > saved ? sliders[i].value : saved + 1);
            scoreadd = PlayerPrefs.GetInt("Score", 0);
            Score.text = scoreadd.ToString();
            PriceNextLevels();

            // At the slider's maximum there is nothing more to buy.
            if(sliders[i].value == sliders[i].maxValue)
            {
                buybutton[i].SetActive(false);
            }
        }
    }
	public void Prev () 
	{
		indexTrain --;
		buttonNext.SetActive(true);
		// Mirrors Next: Prev is hidden at index 0.
		if (indexTrain == 0)
		{
			
			buttonPrev.SetActive(false);
		}
		for (int i = 0; i < trains.Length; i++)
		{
			trains[i].SetActive(false);
		}
		
		trains[indexTrain].SetActive(true);
        nameTrain.text = Global.ships[indexTrain].name;
        spent.text = Global.ships[indexTrain].spent.ToString();

        Health.value = Global.ships[indexTrain].health;
        Speed.value = Global.ships[indexTrain].speed;
        Agility.value = Global.ships[indexTrain].rotationspeed;
        CountGun.value = Global.ships[indexTrain].canon / 2;

        Play.SetActive(false);
		Buy.SetActive(true);
		Global.TrainSelect = indexTrain;
        Debug.Log(Global.TrainSelect);
		if (PlayerPrefs.GetInt("store",0) >= 0) 
		{
			play ();
		}
	}

	void Update ()
	{
	}

	private void PriceNextLevels()
    {
        for(int i = 0; i < sliders.Length; i++)
        {
            // Sliders are never left below the saved level. Raising one fires ValueChangeCheck
            // through the listener, which can zero costs and hide buttons; the second loop then
            // overwrites the cost and button of every slider.
            if (sliders[i].value < PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0))
            {
                sliders[i].value = PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0);
            }
        }
        
        for (int i = 0; i < money.Length; i++)
        {
            // The price depends on the saved level, not on the slider position.
            int nextLevel = (int)PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0) + 1;
            // The next upgrade costs 250 times the next level, so after level 2 it costs 750.
            float cost = nextLevel * 250;
            this.cost[i] = cost;
            if (cost != 0)
            {
                buybutton[i].SetActive(true);
                money[i].text = cost.ToString();
            }
        }
	}

    public void ValueChangeCheck()
    {
        // Same clamp as in PriceNextLevels, so a slider cannot be dragged below what was bought.
        for (int i = 0; i < sliders.Length; i++)
        {
            if (sliders[i].value < PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0))
            {
                sliders[i].value = PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0);
            }
        }

        // sliders, buybutton, money and cost are indexed by the same i, so they must be the same
        // length.
        for (int i = 0; i < money.Length; i++)
        {
            float cost = 0;
            
            // When a slider is past its saved level, the price shown is the sum of 250 × j for each
            // level j past the saved one up to the slider value. From 1 to 3 that is 500 + 750 = 1250.
            if (sliders[i].value - PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0) != 0)
            {
                for (int j = (int)PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + i, 0) + 1; j <= sliders[i].value; j++)
                {
                    cost += j * 250;
                }
                this.cost[i] = cost;
                if (cost != 0)
                {
                    buybutton[i].SetActive(true);
                    money[i].text = cost.ToString();
                }
                else
                {
                    buybutton[i].SetActive(false);
                }
            }
            else
            {
                // With the slider at the saved level there is nothing to buy, so the price and
                // button are cleared.
                this.cost[i] = 0;
                buybutton[i].SetActive(false);
                money[i].text = null;
            }
        }
    }
}
