/*
 * Menu button whose click depends on its flags. With isGoToStart it loads StartPage; otherwise a
 * new-game button loads Action, or UpgradeMenu when isEnd, and a continue button calls
 * Save.LoadGame. A continue button is active only when a save exists, and dim turns it off.
 * Inactive buttons ignore hover and clicks.
 */
using UnityEngine;

public class NewGame : MonoBehaviour {

	public Texture hover;
	public Texture normal;
	public bool isNewGame;
	public bool isActive;
	public bool isEnd;
	public bool isGoToStart;
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	public float buttonScale = 1.1f;
	private Vector3 iScale;
	
	void Start () {
		spriteRenderer = GetComponent<Renderer> () as SpriteRenderer;
		iScale = gameObject.transform.localScale;
		if (!isNewGame) {
			if (Save.SaveExists ()) {
				// Starts on the hover sprite and shows sprites[0] only after the pointer first
				// leaves.
				spriteRenderer.sprite = sprites [1];
				isActive = true;
			} else {
				spriteRenderer.sprite = sprites [2];
				isActive = false;
			}
		} else {
			// A new-game button keeps its scene sprite until hovered.
			isActive = true;
		}
	}

	void dim(){
		isActive = false;
		spriteRenderer.sprite = sprites [2];
	}
	
	void OnMouseEnter(){
		if (isActive) {
			iTween.ScaleTo (gameObject, new Vector3 (buttonScale, buttonScale, 0), .1f);
			spriteRenderer.sprite = sprites [1];
		}
	}
	
	void OnMouseExit(){
		if (isActive) {
			iTween.ScaleTo (gameObject, iScale, .1f);
			spriteRenderer.sprite = sprites [0];
		}
	}
	
	void OnMouseDown(){
		if (isActive) {
			if(!isGoToStart){
				if (isNewGame && isEnd == false) {
						Application.LoadLevel ("Action");
				}
			if(isNewGame && isEnd == true){
				Application.LoadLevel("UpgradeMenu");
			}
			if (isNewGame == false) {
				Save.LoadGame();
				}
			}else{
				Application.LoadLevel("StartPage");
			}
		}
	}
}
