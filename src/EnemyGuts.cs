/*
 * Tracks one enemy's health and attacks. FixedUpdate adds atkSPD to atkCounter while canAtk, and
 * at 45 sends attack to this object and hitGuts with atkPWR to Dale. subHealth lowers cHealth and
 * forwards the fraction to a health bar chosen by object name. Once cHealth reaches zero or below,
 * Update starts a scroll or the ending, flips Dale's attack flag, drops coins and destroys the
 * object.
 */
using UnityEngine;

public class EnemyGuts : MonoBehaviour {

public bool secondToLast;
public bool isLastBoss;
public bool fridge;
public float health = 100;
private float cHealth;
public float atkSPD = 1;
public float atkPWR = 3;
public float atkCounter;
public bool canAtk;
public int dcoins;
public GameObject Coin;
public float up  = .4f;

void Start () {
	cHealth = health;
}

void Update () {
	// Destroy takes effect after this frame, so this block runs once.
	if (cHealth <= 0) {

		if(secondToLast){
			GameObject.Find("Space1").SendMessage("startEndScroll");
			GameObject.Find("Camera").SendMessage("stopMusic");
			GameObject.Find("HUD").SendMessage("hide");
			GameObject.Find("MoneyCounter").SendMessage("hide");
		}else if(isLastBoss && fridge){
			
		}else{
			GameObject.Find("Space1").SendMessage("startScroll");
		}

		// Flips rather than sets Dale's flag.
		GameObject.Find ("Dale").SendMessage ("toggleCanAtk");
		if (!isLastBoss) {
			// Only non-final enemies advance Dale's target; both paths drop coins and destroy.
			GameObject.Find ("Dale").SendMessage ("nextEnemy");
			deathCoins (dcoins);
			Destroy (gameObject);
		} else {
			deathCoins(dcoins);
			Destroy(gameObject);
		}
	
	}
}

void deathCoins(int c){
	GameObject.Find ("brains").SendMessage ("addEnemyKilled");
	if (!isLastBoss) {
		// Regular enemies drop dcoins coins at their position; the last boss drops exactly one,
		// raised by up.
		for(int t = 0; t < c; t++){
			Instantiate (Coin, transform.position, Quaternion.identity);
		}
	} else {
		Instantiate (Coin, new Vector3 (transform.position.x, transform.position.y+up, transform.position.z), Quaternion.identity);
	}
	
}

void subHealth(float h){
	cHealth -= h;
	// An unlisted name lowers health without updating any bar; Fridge(Clone) matches an
	// instantiated Fridge prefab.
	if (gameObject.name == "Number10") {
		GameObject.Find ("N10Health").SendMessage ("updateHealth", cHealth / health);
	}

	if (gameObject.name == "Number9") {
		GameObject.Find ("N9Health").SendMessage ("updateHealth", cHealth / health);
	}

	if (gameObject.name == "Number8") {
		GameObject.Find ("N8Health").SendMessage ("updateHealth", cHealth / health);
	}

	if (gameObject.name == "Number7") {
		GameObject.Find ("N7Health").SendMessage ("updateHealth", cHealth / health);
	}

	if (gameObject.name == "Number6") {
		GameObject.Find ("N6Health").SendMessage ("updateHealth", cHealth / health);
	}

	if (gameObject.name == "Number5") {
		GameObject.Find ("N5Health").SendMessage ("updateHealth", cHealth / health);
	}

	if (gameObject.name == "Number4") {
		GameObject.Find ("N4Health").SendMessage("updateHealth", cHealth/health);
	}

	if (gameObject.name == "Rip") {
		GameObject.Find ("ripHealth").SendMessage ("updateHealth", cHealth/health);
	}

	if (gameObject.name == "Number2") {
		GameObject.Find ("N2Health").SendMessage ("updateHealth", cHealth/health);
	}

	if (gameObject.name == "Number1") {
		GameObject.Find ("N1Health").SendMessage ("updateHealth", cHealth/health);
	}

	if (gameObject.name == "Fridge(Clone)") {
		GameObject.Find ("FridgeHealth").SendMessage ("updateHealth", cHealth/health);
	}
}

void toggleCanAtk(){
	if (canAtk) {
		canAtk = false;
	} else {
		canAtk = true;
	}
}

void FixedUpdate () {
	// Example: atkSPD 1 reaches 45 after 45 steps and attacks on the 46th, so it hits every 46
	// fixed steps.
	if(atkCounter >= 45 && canAtk){
		SendMessage("attack");
		GameObject.Find("Dale").SendMessage("hitGuts", atkPWR);
		atkCounter = 0;
	}else if(canAtk){
		atkCounter += atkSPD;
	}
	
}

}
