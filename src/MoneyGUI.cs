/*
 * Shows an integer across size digit objects: setMoney splits the value into decimal digits and
 * sends one to each mDigits entry through display.
 */
using UnityEngine;

public class MoneyGUI : MonoBehaviour {

public GameObject[] mDigits;
private int[] digits;
public int size;
private int[] temp;

void setMoney(int i){
	digits = new int[size];
	temp = new int[size];
	// Fills from the right, so digits is most significant first and zero-padded; digits beyond
	// size are dropped.
	for (int t = size-1; t >= 0; t--) {
		digits[t] = i % 10;
		i /= 10;
	}
	int a = 0;
	// Reverses into temp, so mDigits[0] gets the units digit: size 4 and 123 send 3, 2, 1, 0.
	for (int t = size-1; t >= 0; t--) {
		temp[a] = digits[t];
		a++;
	}
	for (int t = 0; t <= size-1; t++){
		mDigits [t].SendMessage ("display", temp [t]);
	}


}

void show(){
	Renderer[] renders = GetComponentsInChildren<Renderer> ();
	foreach (Renderer r in renders) {
		r.enabled = true;
	}
}

void hide(){
	Renderer[] renders = GetComponentsInChildren<Renderer> ();
	foreach (Renderer r in renders) {
		r.enabled = false;
	}
}

void Start () {

}

void Update () {
	
}
}
