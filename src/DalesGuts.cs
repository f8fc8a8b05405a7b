/*
 * Holds the player's combat state and routes clicks. Under a power-up, each click hits
 * currentEnemy directly while PwrTimer runs toward maxPwrTime. Otherwise a click asks HUD to
 * attack, HUD returns its bar count through sendAtkToEnemy, and spawnTime counts toward a power-up
 * spawn. Targets walk through enemies from last to first, and the r-prefixed messages overwrite
 * stats.
 */
using UnityEngine;
using System.Collections;

public class DalesGuts : MonoBehaviour {

private bool canAtk;
private bool powerUp;
public float health = 1;
private float cHealth;
public float maxPwrTime = 20f;
public float PwrTimer;
public float atkPWR = 1;
public float atkSPD = 1;
public float defense = 1;
public float moneyMult = 1;
public int hits = 1;
public float spawnTime;
/// <summary>
/// Read at hits-1, so hits must be 1 to 10; each entry shortens the 80-second spawn interval.
/// </summary>
private float[] hitsarray = new float[10] { 0f, 2.5f, 5f, 7.5f, 10f, 12.5f, 15f, 17.5f, 20, 25 };

public GameObject[] enemies;
public GameObject spawnPoint;
public GameObject PU1;
public GameObject currentEnemy;
private int enemyIdx;
public float atkMult;
public float defMult;

void Start () {
	// Starts at the last enemy; nextEnemy moves toward index 0.
	enemyIdx = enemies.Length - 1;
	currentEnemy = enemies [enemyIdx];
	cHealth = health;
	powerUp = false;
}

void Update () {

	// Checked before the timer advances, so the power phase ends on the frame after PwrTimer
	// reaches maxPwrTime.
	if (PwrTimer >= maxPwrTime) {
		powerUp = false;
		GameObject.Find ("HUD").SendMessage ("endPowerAttack");
		GameObject.Find ("powerUpBack").SendMessage ("invisible");
		PwrTimer = 0;
	}

	if (canAtk && powerUp) {
		PwrTimer += Time.deltaTime;
		if(Input.GetMouseButtonUp(0)){
			// Power clicks ignore bar timing: atkPWR 5 and atkMult 2 deal 7.
			currentEnemy.SendMessage("hit",(atkPWR*atkMult-3));
			GameObject.Find("Camera").SendMessage("playHitBig");
		}
	}else if(canAtk){
		if(Input.GetMouseButtonUp(0)){
			GameObject.Find("HUD").SendMessage("attack");
		}
		spawnTime += Time.deltaTime;
		// Example: hits 3 reads 5, so a spawn comes after 75 s; canAtkYes seeds spawnTime anywhere
		// in 0 to 100, which can fire the first spawn at once.
		if (spawnTime >= 80-hitsarray[hits-1]) {
			intermediate();
			spawnTime = 0;
		}
	}
}

void intermediate(){
	StartCoroutine(spawnPwrUp ());
}

IEnumerator spawnPwrUp(){
	yield return new WaitForSeconds (.3f);
	Instantiate (PU1, spawnPoint.transform.position, Quaternion.identity);
}

void power(){
	powerUp = true;
	GameObject.Find("HUD").SendMessage ("powerAttack");
	GameObject.Find("Camera").SendMessage ("playPowerUp");
	GameObject.Find ("powerUpBack").SendMessage ("visable");
}

/// <summary>
/// Level 1 also resets rounds; rMoney is sent again below on every load.
/// </summary>
void OnLevelWasLoaded(int level) {
	if (level == 1) {
		GameObject.Find ("brains").SendMessage ("rMoney");
		GameObject.Find ("brains").SendMessage ("rRounds");
	}
	cHealth = health;
	GameObject.Find ("brains").SendMessage ("rMoney");
	GameObject.Find ("brains").SendMessage ("refreshDale");
}

void targetFridge(GameObject g){
	currentEnemy = g;
		Debug.Log ("target fridge called");
}

void nextEnemy(){
	if (enemyIdx > 0) {
		enemyIdx--;
		currentEnemy = enemies [enemyIdx];

	}
	// Zooms out whenever the target index is 1 or 0, including repeat calls at 0.
	if (enemyIdx == 1 || enemyIdx == 0) {
		GameObject.Find ("Camera").SendMessage ("zoomOut");
	}
}

void toggleCanAtk(){
	if (canAtk) {
		canAtk = false;
	} else {
		canAtk = true;
	}
}

void canAtkYes(){
	canAtk = true;
	spawnTime = Random.Range (0f, 100f);
}

void canAtkNo(){
	canAtk = false;
}

void sendAtkToEnemy(float c){

	// Bar count 27 or less misses, over 27 to 35 and over 39 to 43 deal atkPWR*atkMult, over 35 to
	// 39 deals 1.5 times that.
	if (c <= 27) {
		GameObject.Find ("Camera").SendMessage("playMiss");
	}
	if (c > 27 && c <= 35) {
		GameObject.Find("Dale").SendMessage("attack");
		GameObject.Find("Camera").SendMessage("playHitSmall");
		currentEnemy.SendMessage("hit", (atkPWR*atkMult));
	}
	if ( c> 35 && c <= 39) {
		GameObject.Find("Dale").SendMessage("attack");
		GameObject.Find("Camera").SendMessage("playHitBig");
		currentEnemy.SendMessage("hit", (atkPWR * 1.5f*atkMult));
	}
	if (c> 39 && c <= 43) {
		GameObject.Find("Dale").SendMessage("attack");
		GameObject.Find("Camera").SendMessage("playHitSmall");
		currentEnemy.SendMessage("hit", (atkPWR*atkMult));
	}
}

void hitGuts(float h){
	// Example: h 10, defense 1, defMult 2 leaves 8, so cHealth drops by 0.08 and Health receives
	// cHealth/health.
	h -= defense * defMult;
	cHealth -= h / 100;
	GameObject.Find ("Health").SendMessage ("updateHealth", cHealth / health);

	if (cHealth <= 0) {
		canAtk = false;
		GameObject.Find("Camera").SendMessage("dead");
	}

}

void rHealth(float h){
	health = h;
}

void rDefense(float d){
	defense = d;
}

void rPower(float p){
	atkPWR = p;
}

void rSpeed(float s){
	atkSPD = s;
	// HUD adds this to its bar speed, so atkSPD 10 adds 0.85 rather than setting it.
	GameObject.Find ("HUD").SendMessage ("rSpeed", (atkSPD/10) * .85f);
}

void rMoney(int m){
	moneyMult = m;
	GameObject.Find ("Camera").SendMessage ("rCoin", m);
}

void rHits(int h){
	hits = h;
}

}
