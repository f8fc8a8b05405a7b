/*
 * Drives a timing bar: while action is on and no power attack is running, FixedUpdate advances
 * counter by barSpeed and shows sprite Actions[(int)counter], wrapping to zero at maxCount. A
 * relayed attack sends the current counter to the object named Dale and restarts the bar.
 * powerAttack freezes the bar on one frame until endPowerAttack restarts it from zero.
 */
using UnityEngine;

public class ActionBar : MonoBehaviour {

public Sprite[] Actions;
private SpriteRenderer spriteRenderer;
public float maxCount = 42f;
public float barSpeed = .1f;
private bool action;
private bool power;
private float counter;
public GameObject spawnPoint;
public GameObject PU1;


	void Start () {
		action = false;
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
		spriteRenderer.sprite = Actions[0];
	}

	void hide(){
		Renderer[] renders = GetComponentsInChildren<Renderer> ();
		foreach (Renderer r in renders) {
			r.enabled = false;
		}
		spriteRenderer.enabled = false;
	}

	void show(){
		Renderer[] renders = GetComponentsInChildren<Renderer> ();
		foreach (Renderer r in renders) {
			r.enabled = true;
		}
		spriteRenderer.enabled = true;
	}

	void spawnPwrUp(){
		Instantiate (PU1, spawnPoint.transform.position, Quaternion.identity);
	}
		
	/// <summary>
	/// Adds to the current speed rather than replacing it, so repeated calls accumulate.
	/// </summary>
	void rSpeed(float s){
		barSpeed += s;
		Debug.Log ("bar speed: " + barSpeed);
	}

	void toggleAction(){
		if (action) {
			action = false;
		} else {
			action = true;
		}
		Debug.Log ("toggleAction called");
	}

	void actionOn(){
		counter = 0;
		action = true;
	}

	void actionOff(){
		action = false;
		counter = 0;
	}

	void attack(){
		GameObject.Find ("Dale").SendMessage ("sendAtkToEnemy", counter);
		counter = 0; 
	}

	void powerAttack(){
		power = true;
		actionOff ();
		// Actions must hold at least 39 sprites for this index.
		spriteRenderer.sprite = Actions[38];
	}

	void endPowerAttack(){
		power = false;	
		actionOn ();
	}

	void FixedUpdate () {
	
		if(action && !power){
			int val = (int)counter;

			// With maxCount 42 and barSpeed 0.1, val runs 0 to 41, so Actions needs at least 42
			// sprites; one full sweep takes 420 fixed steps before the counter wraps.
			if(val < maxCount){
				spriteRenderer.sprite = Actions[val];
				counter += barSpeed;
			}else{
				counter = 0;
			}

		}
	}
}
