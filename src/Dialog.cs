/*
 * Runs a four-page dialog box. showBox reveals and scales in the box, then each showD coroutine
 * hides the previous page's pieces and reveals the next page's objects one at a time, with a sound
 * per piece. Update advances a page on mouse release only when dialogDone is set and page matches.
 * The last click hides the box and starts powerUp, which lets FixedUpdate fill ripHealth over 80
 * steps and then turns on the HUD, money counter and Dale's attacks.
 */
using UnityEngine;
using System.Collections;

public class Dialog : MonoBehaviour {
private bool action;
private bool dialogDone;
private int page;
private float fillStep;
public GameObject[] dialog1;
public GameObject[] dialog2;
public GameObject[] dialog3;
public GameObject[] dialog4;
public float boxScaleTime = .2f;
public float waitBetweenDialog;
private float waitBetweenLetters = .09f;
public int startD1Time;
public int startD2Time;
public int startD3Time;
public int startD4Time;
public float yShake = 2f;

void Start () {
		dialogDone = false;
		// Nothing shows until showBox is received.
		gameObject.GetComponent<Renderer>().enabled = false;
		foreach (GameObject d in dialog1) {
			d.GetComponent<Renderer>().enabled = false;
		}
		foreach (GameObject d in dialog2) {
			d.GetComponent<Renderer>().enabled = false;
		}
		foreach (GameObject d in dialog3) {
			d.GetComponent<Renderer>().enabled = false;
		}
		foreach (GameObject d in dialog4) {
			d.GetComponent<Renderer>().enabled = false;
		}

}

void showBox(){
	gameObject.GetComponent<Renderer>().enabled = true;
	// Grows the box from zero to its current scale over boxScaleTime.
	iTween.ScaleFrom (gameObject, new Vector3(0,0,0), boxScaleTime);
	StartCoroutine(showD1 ());
}

IEnumerator showD1(){
	page = 1;
	yield return new WaitForSeconds(.3f);
	foreach(GameObject d in dialog1){
		d.GetComponent<Renderer>().enabled = true;
			GameObject.Find("Camera").SendMessage("PlayText1");
			yield return new WaitForSeconds(waitBetweenLetters);
	}
	// Set only after every piece is shown, so clicks during the reveal are ignored.
	dialogDone = true;
}

IEnumerator showD2(){
	page = 2;
	foreach(GameObject d in dialog1){
		d.GetComponent<Renderer>().enabled = false;
	}
	yield return new WaitForSeconds(.2f);
	foreach(GameObject d in dialog2){
		d.GetComponent<Renderer>().enabled = true;
		GameObject.Find("Camera").SendMessage("PlayText1");
		yield return new WaitForSeconds(waitBetweenLetters);
	}
	dialogDone = true;
}

IEnumerator showD3(){
	page = 3;
	foreach(GameObject d in dialog2){
		d.GetComponent<Renderer>().enabled = false;
	}	
	yield return new WaitForSeconds(.2f);
	foreach(GameObject d in dialog3){
		d.GetComponent<Renderer>().enabled = true;
		GameObject.Find("Camera").SendMessage("PlayText1");
		yield return new WaitForSeconds(waitBetweenLetters);
	}
	dialogDone = true;
}

IEnumerator showD4(){
	page = 4;
	foreach(GameObject d in dialog3){
		d.GetComponent<Renderer>().enabled = false;
	}
	yield return new WaitForSeconds(.2f);
	foreach(GameObject d in dialog4){
		d.GetComponent<Renderer>().enabled = true;
		GameObject.Find("Camera").SendMessage("PlayText1");
		yield return new WaitForSeconds(waitBetweenLetters);
	}
	dialogDone = true;
}

IEnumerator powerUp(){
	GameObject.Find ("Camera").SendMessage ("PlayBossPU");
	GameObject.Find ("ripHealth").SendMessage ("updateHealth", 0f);
	GameObject.Find ("ripHealth").SendMessage ("show");
	action = true;
	// The battle starts 2.7 s after the bar fill begins.
	yield return new WaitForSeconds (2.7f);
	GameObject.Find ("Camera").SendMessage ("bossMusic");
	GameObject.Find ("HUD").SendMessage ("actionOn");
	GameObject.Find ("HUD").SendMessage ("show");
	GameObject.Find ("MoneyCounter").SendMessage ("show");
	GameObject.Find ("Dale").SendMessage ("canAtkYes");
	iTween.ColorTo (GameObject.Find("Space2"), Color.white, 1.5f);
}

void FixedUpdate () {
	if (action) {
		// fillStep runs 0 to 79, sending 0 up to 79/80; step 40 sends 0.5.
		if (fillStep < 80) {
			GameObject.Find("ripHealth").SendMessage("updateHealth", fillStep/80);
			fillStep++;
		} else {
			action = false;
		}
	}
}

void Update () {

	if(dialogDone && page == 1 && Input.GetMouseButtonUp(0)){
		StartCoroutine(showD2());
		// showD2 sets page to 2 before its first yield, so dialogDone must be cleared before the next
		// check or one click would skip a page.
		dialogDone = false;
	}
	if(dialogDone && page == 2 && Input.GetMouseButtonUp(0)){
		StartCoroutine(showD3());
		dialogDone = false;
	}
	if(dialogDone && page == 3 && Input.GetMouseButtonUp(0)){
		StartCoroutine(showD4());
		dialogDone = false;
	}
	// The last page has no next coroutine; its click closes the box instead.
	if (dialogDone && page == 4 && Input.GetMouseButtonUp (0)) {

		dialogDone = false;	
		foreach(GameObject d in dialog4){
			d.GetComponent<Renderer>().enabled = false;
		}
		gameObject.GetComponent<Renderer>().enabled = false;
		StartCoroutine(powerUp());
	}
}
}
