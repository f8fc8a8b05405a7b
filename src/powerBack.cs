/*
 * Plays a looping sprite animation that starts hidden. The visable and invisible messages only
 * toggle the renderer. Frames keep advancing from level load time, so showing the object resumes
 * mid-cycle.
 */
using UnityEngine;

public class powerBack : MonoBehaviour
{
	public Sprite[] sprites;
	public float fps;
	private SpriteRenderer spriteRenderer;
	
	// Use this for initialization
	void Start ()
	{	
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
		
		spriteRenderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		int index = (int)(Time.timeSinceLevelLoad 
		                  * fps) % sprites.Length;
		// Frames advance while the object is hidden too, since only the renderer is turned off.
		spriteRenderer.sprite = sprites[index];
	}

	void visable(){
		spriteRenderer.enabled = true;
	}

	void invisible(){
		spriteRenderer.enabled = false;
	}
}
