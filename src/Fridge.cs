/*
 * Fridge enemy. On Awake it is pushed by force (x, y) and, 1.5 s later, sets Dale standing, turns
 * on the HUD bar and enables Dale's attacks. On Start it becomes Dale's target and stops the
 * music. hit punches its scale and passes the damage to subHealth on its own components.
 */
using UnityEngine;
using System.Collections;

public class Fridge : MonoBehaviour {

public float x;
public float y;
public float hitAmount = 2.2f;
public float hitTime = .75f;

void Start () {
	GameObject.Find("Dale").SendMessage("targetFridge", gameObject);
	GameObject.Find ("Camera").SendMessage ("stopMusic");
}

void hit(float h){
	iTween.PunchScale (gameObject, new Vector3(-hitAmount,-hitAmount,-hitAmount), hitTime); 
	SendMessage ("subHealth", h);
}

void Awake(){
	GetComponent<Rigidbody> ().AddForce (x, y, 0);
	StartCoroutine (fridgeBattle());
}

IEnumerator fridgeBattle(){
	Debug.Log ("enum fridgebattle() called");
	yield return new WaitForSeconds (1.5f);
	GameObject.Find ("Dale").SendMessage ("standing");
	GameObject.Find ("HUD").SendMessage ("actionOn");
	GameObject.Find ("Dale").SendMessage ("canAtkYes");
}

void Update () {

}
}
