/*
 * Loops the current sprite set by time since level load, switching between standing and walking
 * sets on message, and plays iTween punches for attacks and hits.
 */
using UnityEngine;

public class DaleAnim : MonoBehaviour {

public float hitAmount = 10f;
public float attackTime = 2f;
public float hitTime = .75f;
public float fps;
private Sprite[] sprites;
public Sprite[] sSprites;
public Sprite[] wSprites;
private SpriteRenderer spriteRenderer;


void Start () {
		sprites = sSprites;
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
}

void Update () {
	// Example: fps 12 at 2.5 s gives index 30, which wraps to 0 for a 10-sprite set; the set must
	// not be empty.
	int index = (int)(Time.timeSinceLevelLoad * fps);
	index = index % sprites.Length;
	spriteRenderer.sprite = sprites [index];
}

void walking(){
	sprites = wSprites;
}

void standing(){
	sprites = sSprites;
}

void attack(){
	iTween.PunchPosition (gameObject, new Vector3(hitAmount, 0, 0), attackTime);
}

void hit(float h){
	iTween.PunchScale (gameObject, new Vector3(-hitAmount,-hitAmount,-hitAmount), hitTime); 
}
}
