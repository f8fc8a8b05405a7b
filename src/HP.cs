/*
 * Shows a health bar by picking one of 80 sprites from the fraction passed to updateHealth.
 */
using UnityEngine;

public class HP : MonoBehaviour {

public Sprite[] healths;
private float maxHealth;
private Sprite currentHealth;
private SpriteRenderer spriteRenderer;

void Start () {
	spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
}

void Update () {

}

void show(){
	gameObject.GetComponent<Renderer>().enabled = true;
}

void updateHealth(float h){
	// Example: h 0.25 gives filled 20 and sprite 60, h 1 gives sprite 0, and zero or below shows
	// sprite 79.
	int filled = (int)(h * 80f);
	if (filled > 0) {
		spriteRenderer.sprite = healths [80-filled];
	} else {
		spriteRenderer.sprite = healths [79];
	}
}
}
