/*
 * Holds the game state that survives scene loads: money, round count, six upgrade levels and
 * trophy counters, kept in one persistent instance. Other objects reach it by SendMessage. Coins
 * call addCoin, upgrade buttons call the u methods, and Save calls save and load to copy stats to
 * and from Save.saveGame. Scene loads are handled by build index: the upgrade menu (2) prices the
 * buttons and saves, the scroll scene (1) counts a round, and the end scene (3) shows the round
 * total.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

public class brains : MonoBehaviour {
    //instance
    private static brains _instance;
    
    //public variables
    public int rounds = 0;
    public int money = 0;
    public int health = 1;
    public int atkPWR = 1;
    public int atkSPD = 1;
    public int defense = 1;
    public int moneyMult = 1;
    public int hits = 1;
    //trophy stats
    private int totalCoins = 0;
    private int enemiesKilled = 0;

    //obtain a property saved previously
    public static brains instance
    {
        // The scene is searched only when Awake has not registered an instance yet, and the object
        // found is also kept across scene loads.
        get {
            if (_instance == null)
            {
                _instance = FindObjectOfType<brains>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }
    //local vars
    private bool moMoney = true;

    //public
    public int coinAmt = 10;

    //arrays for cost of upgrade, current level determines based on idx
    private int[] healthM = {  100, 400, 600, 800,1000,1200,1400,1600,1800,2000,0 };
    /// <summary>
    /// Every cost table is indexed by the current level, so at level 1 the next upgrade costs entry
    /// 1 (400 here) and at level 9 it costs 2000. At level 10 the index reaches the trailing 0.
    /// </summary>
    private int[] atkPwrM = {  100, 400, 600, 800,1000,1200,1400,1600,1800,2000,0 };
    private int[] atkSpdM = {  100, 400, 600, 800,1000,1200,1400,1600,1800,2000,0 };
    private int[] defenseM = { 100, 400, 600, 800,1000,1200,1400,1600,1800,2000,0 };
    /// <summary>
    /// Money multiplier upgrades cost twice the other stats at each level, for example 800 at level
    /// 1.
    /// </summary>
    private int[] moneyMultM={ 200, 800,1200,1600,2000,2400,2800,3200,3600,4000,0 };
    private int[] hitsM = {    100, 400, 600, 800,1000,1200,1400,1600,1800,2000,0 };
    
    /// <summary>
    /// The object persists, so Start runs once; the trophy counters then keep adding up across
    /// every round.
    /// </summary>
    void Start(){
        moMoney = true;
        //reset trophy variables to 0
        totalCoins = 0;
        enemiesKilled = 0;
        
    }

    /// <summary>
    /// The first instance registers itself and persists; a copy arriving with a reloaded scene
    /// destroys its whole game object.
    /// </summary>
    void Awake()
    {
        //save brains
        if(_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if(this != _instance)
        {
            Destroy(gameObject);
        }

        // Starting money is set after the check, so the first instance begins with 1500.
        money = 1500;
    }

	void OnLevelWasLoaded(){
        //if upgrade menu
        if (Application.loadedLevel == 2)
        {
            // Prices and button sprites are refreshed from the current levels each time the
            // upgrade menu opens.
            setCosts();             //set upgrade prices
            GameObject.Find("MoneyCounter").SendMessage("setMoney", money);
            // The coin and kill totals go to the hosting page's JavaScript through ExternalCall.
            Application.ExternalCall("kongregate.stats.submit", "CoinsCollected", totalCoins);
            Application.ExternalCall("kongregate.stats.submit", "EnemiesKilled", enemiesKilled);
            
            // Saving here calls back into save, so the file holds the stats as they stand on
            // entering the menu.
            Save.SaveGame();
        }
        //if scroll screen
        if (Application.loadedLevel == 1)
        {
            // Each load of scene 1 counts one round; RoundCounter shows the number through its
            // setMoney handler.
            rounds++;                                           //increment roundcounter
            GameObject.Find("RoundCounter").SendMessage("setMoney", rounds);
        }
        if (Application.loadedLevel == 3) {
            GameObject.Find("EndDayCounter").SendMessage("setMoney", rounds);
            Application.ExternalCall("kongregate.stats.submit", "RoundsToWin", rounds);
            Application.ExternalCall("kongregate.stats.submit", "GameWon", 1);
        }
    }
	// Update is called once per frame
	void Update () {
        // Pressing W saves a screenshot.
        if(Input.GetKeyUp(KeyCode.W))
            Application.CaptureScreenshot("Screenshot1.png"); 
        //testing things in
        if (moMoney)
        {
            //if in game, update money
            if (GameObject.Find("MoneyCounter"))
            {
                // moMoney batches refreshes: addCoin and rMoney only raise the flag, and the
                // counter gets at most one update per frame, and only in scenes that have a
                // MoneyCounter.
                GameObject.Find("MoneyCounter").SendMessage("setMoney", money);
            }
            moMoney = false;
        }
	}

    //multiply coins and spawn
    void coinMult(GameObject go) 
    {
        //send in gameobject so this script can spawn gameobjects without a prefab assignment
        go.SendMessage("spawnCoins", moneyMult);
    }


    //tracking trophies
    void addCoin(){
        // Every coin adds coinAmt. moneyMult changes how many coins spawn per hit, not their
        // value: at moneyMult 3 one hit spawns 3 coins, worth 30.
        totalCoins++;
        money += coinAmt;
        moMoney = true;
    }

    void addEnemyKilled(){
        enemiesKilled++;
    }

    #region Save Stuff
    //send info to static class
    void save()
    {
        // Eight stats are copied; totalCoins and enemiesKilled are not stored.
        Save.saveGame.setRounds(rounds);
        Save.saveGame.setAtkPWR(atkPWR);
        Save.saveGame.setAtkSPD(atkSPD);
        Save.saveGame.setDefense(defense);
        Save.saveGame.setHealth(health);
        Save.saveGame.setHits(hits);
        Save.saveGame.setMoney(money);
        Save.saveGame.setMoneyMult(moneyMult);
    }           
    void load()
    {
        Debug.Log("load called");
        rounds = Save.saveGame.rounds;
        atkPWR = Save.saveGame.atkPWR;
        atkSPD = Save.saveGame.atkSPD;
        defense = Save.saveGame.defense;
        health = Save.saveGame.health;
        hits = Save.saveGame.hits;
        money = Save.saveGame.money;
        moneyMult = Save.saveGame.moneyMult;
        // After the stats are restored, the game goes straight to the upgrade menu scene.
        Application.LoadLevel("UpgradeMenu");
    }
    #endregion

    //called from Dale script, refresh money only, rounds inrement in scroll
    void rMoney() {
        moMoney = true;
    }
    //called from Dale script
    void rRounds(){
        GameObject.Find("RoundCounter").SendMessage("setMoney", rounds);
    }

	//refresh dale head
	void refreshDale(){
        // This pushes all six stats to Dale in one pass.
        GameObject.Find("Dale").SendMessage("rHealth", health);
        GameObject.Find("Dale").SendMessage("rDefense", defense);
        GameObject.Find("Dale").SendMessage("rPower", atkPWR);
        GameObject.Find("Dale").SendMessage("rSpeed", atkSPD);
        GameObject.Find("Dale").SendMessage("rMoney", moneyMult);
        GameObject.Find("Dale").SendMessage("rHits", hits);
	}

    /// <summary>
    /// Example: health 2 shows healthM[2] = 600 on the Health button, and updateButton(2) selects
    /// its box[1] sprite.
    /// </summary>
    void setCosts(){
        GameObject.Find("Health").SendMessage("setMoney", healthM[health]);
        GameObject.Find("Attack").SendMessage("setMoney", atkPwrM[atkPWR]);
        GameObject.Find("Defense").SendMessage("setMoney", defenseM[defense]);
        GameObject.Find("Hits").SendMessage("setMoney", hitsM[hits]);
        GameObject.Find("MoneyMult").SendMessage("setMoney", moneyMultM[moneyMult]);
        GameObject.Find("Speed").SendMessage("setMoney", atkSpdM[atkSPD]);
        GameObject.Find("Health").SendMessage("updateButton", health);
        GameObject.Find("Attack").SendMessage("updateButton", atkPWR);
        GameObject.Find("Defense").SendMessage("updateButton", defense);
        GameObject.Find("Hits").SendMessage("updateButton", hits);
        GameObject.Find("MoneyMult").SendMessage("updateButton", moneyMult);
        GameObject.Find("Speed").SendMessage("updateButton", atkSPD);
    }

    void uHealth() {
        // A buy needs enough money and a level below 10, and the price is read before the level
        // rises. Example: health 1, money 1500 → pays 400, leaves 1100, health 2, next price 600.
        if (healthM[health] <= money && health < 10) {
            money -= healthM[health];
            GameObject.Find("Camera").SendMessage("playCoin");
            health++;
            rMoney();
            setCosts();
        }
    }

	void uAttack() {
        if (atkPwrM[atkPWR] <= money && atkPWR < 10) {
            money -= atkPwrM[atkPWR];
            GameObject.Find("Camera").SendMessage("playCoin");
            atkPWR++;
			rMoney();
            setCosts();
        }
	}
	void uDefense() {
        if (defenseM[defense] <= money && defense < 10) {
            money -= defenseM[defense];
            GameObject.Find("Camera").SendMessage("playCoin");
            defense++;
			rMoney();
            setCosts();
        }
	}
	void uHits() {
        if (hitsM[hits] <= money && hits < 10) {
            money -= hitsM[hits];
            GameObject.Find("Camera").SendMessage("playCoin");
            hits++;
			rMoney();
            setCosts();
        }
	}
	/// <summary>
	/// This follows the same pattern as uHealth, with the doubled money multiplier prices.
	/// </summary>
	void uMoneyMult() {
        if (moneyMultM[moneyMult] <= money && moneyMult < 10) {
            money -= moneyMultM[moneyMult];
            GameObject.Find("Camera").SendMessage("playCoin");
            moneyMult++;
			rMoney();
            setCosts();
        }
	}
	void uSpeed() {
        if (atkSpdM[atkSPD] <= money && atkSPD < 10) {
            money -= atkSpdM[atkSPD];
            GameObject.Find("Camera").SendMessage("playCoin");
            atkSPD++;
			rMoney();
            setCosts();
        }
	}
}
