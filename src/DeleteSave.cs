/*
 * Erase-save button: it shows sprites[0] when a save exists and sprites[2] when none does. Hover
 * and clicks react only while a save exists; a click erases it and tells ContinueButton to dim.
 */
using UnityEngine;

public class DeleteSave : MonoBehaviour {


	public Texture hover;
	public Texture normal;
	public Sprite[] sprites;
	private SpriteRenderer spriteRenderer;
	public float buttonScale = 1.1f;
	private Vector3 iScale;

	void Start () {
		spriteRenderer = GetComponent<Renderer> () as SpriteRenderer;
		// Kept so OnMouseExit can scale back to the scene-set size.
		iScale = gameObject.transform.localScale;

		if (Save.SaveExists ()) {
			spriteRenderer.sprite = sprites[0];
		}else{
			spriteRenderer.sprite = sprites[2];
		}
	}

	void OnMouseEnter(){
		if (Save.SaveExists ()) {
			// Hover uses sprites[1].
			iTween.ScaleTo(gameObject, new Vector3(buttonScale, buttonScale, 0), .1f);
			spriteRenderer.sprite = sprites[1];
		}
	}

	void OnMouseExit(){
		if (Save.SaveExists ()) {
			iTween.ScaleTo(gameObject, iScale, .1f);
			spriteRenderer.sprite = sprites[0];
		}
	}

	void OnMouseDown(){
		if (Save.SaveExists ()) {

			Save.EraseSave();
			spriteRenderer.sprite = sprites[2];
			GameObject.Find("ContinueButton").SendMessage("dim");
		}
	}
}
