/*
 * Scrolls this object sideways in FixedUpdate for a counted number of physics steps, in two modes
 * that share movTimer. The normal scroll runs between fights and hands control back when it ends:
 * Dale stands and actions and attacks are re-enabled. The end scroll darkens Space2, flashes three
 * lightning bolts at fixed steps, and finishes by showing the text box. Both modes begin by
 * turning off HUD actions, setting Dale walking without attacks, and starting the camera move.
 */
using UnityEngine;

public class Scroll : MonoBehaviour {

	//for testing
	public  bool endScroll = false;
	public bool scroll = false;
	public Sprite space2;

	public float zoomUp = 0.3f;         //how far camera moves up
	public float zoomZ = -1f;          //how far camera moves back
	public float zoomTime = 1.1f;         //length of time camera moves

	public int scrollTime = 150; // how long to wait
	public int endScrollTime = 400;
	public float endScrollSpd = -0.32f;// how fast to move
	public float scrlSpd = -0.5f; // how fast to move

	public float spawnSecondBackground = -1000f;
	private GameObject go1;
	public float offset = 1000f;
	private int movTimer = 0; // counts down to spawn

	// Use this for initialization
	void Start () {
		// Normal scrolling begins 2 seconds after the scene starts.
		Invoke("startScroll", 2);
	}
	
	void startScroll(){
		scroll = true;

		GameObject.Find("HUD").SendMessage("actionOff");
		GameObject.Find("Dale").SendMessage("walking");
		GameObject.Find("Dale").SendMessage("canAtkNo");
		GameObject.Find("Camera").SendMessage("moveCamera");
	}

	/// <summary>
	/// Besides starting the end scroll, this is re-invoked on every step of it, so the fade to
	/// black and the messages are sent again each step.
	/// </summary>
	void startEndScroll(){
		endScroll = true;

		iTween.ColorTo(GameObject.Find("Space2"), Color.black, 1.5f);


		GameObject.Find("HUD").SendMessage("actionOff");
		GameObject.Find("Dale").SendMessage("walking");
		GameObject.Find("Dale").SendMessage("canAtkNo");
		GameObject.Find("Camera").SendMessage("moveCamera");
	}

	/// <summary>
	/// The object is placed one unit behind v, and v.z seeds the step counter; for example v.z =
	/// 100 with scrollTime 150 leaves 51 scroll steps (100 to 150).
	/// </summary>
	void spawn(Vector3 v){
		transform.position = v + new Vector3(0, 0, 1);
		movTimer = (int)v.z;
	}

	void Update(){
		if(scroll){

		}

		if(Input.GetMouseButtonUp(0)){
		}
		if(Input.GetMouseButtonUp(1)){
		}


	}

	void FixedUpdate(){
		if(scroll){
			// Starting from 0, this runs 151 steps. In FixedUpdate Time.deltaTime is the fixed
			// step, so at 0.02 s the object moves about 151 × 0.02 × -0.5 ≈ -1.5 units.
			if(movTimer <= scrollTime){

				// A zero-delay Invoke re-runs startScroll every step, repeating the HUD, Dale and
				// camera messages for the whole scroll.
				Invoke("startScroll", 0);
				gameObject.transform.Translate(new Vector3(scrlSpd, 0, 0) * Time.deltaTime);
				movTimer ++;
			}
			else{

				scroll = false;
				// The counter is reset so that a later end scroll counts its lightning steps from
				// 0.
				movTimer = 0;
				GameObject.Find("Dale").SendMessage("standing");
				GameObject.Find("HUD").SendMessage("actionOn");
				GameObject.Find("Dale").SendMessage("canAtkYes");

			}
		}

		if(endScroll){
			// Lightning fires on exact counter values. At 0.02 s per step, step 130 is about 2.6 s
			// in; bolts 1 and 2 stay visible for 2 steps and bolt 3 for 6.
			if(movTimer == 130){
				iTween.ColorFrom(GameObject.Find("Space2"), Color.white, .15f);
				GameObject.Find("LightningBolt1").GetComponent<Renderer>().enabled = true;
				GameObject.Find("Camera").SendMessage("PlayLightning1");
			}
			if(movTimer == 132)
				GameObject.Find("LightningBolt1").GetComponent<Renderer>().enabled = false;
			
			if(movTimer == 181){
				iTween.ColorFrom(GameObject.Find("Space2"), Color.white, .15f);
				GameObject.Find("LightningBolt2").GetComponent<Renderer>().enabled = true;
				GameObject.Find("Camera").SendMessage("PlayLightning1");
			}
			if(movTimer == 183)
				GameObject.Find("LightningBolt2").GetComponent<Renderer>().enabled = false;
			
			if(movTimer == 252){
				iTween.ColorFrom(GameObject.Find("Space2"), Color.white, .3f);
				GameObject.Find("LightningBolt3").GetComponent<Renderer>().enabled = true;
				GameObject.Find("Camera").SendMessage("PlayLightning2");
			}
			if(movTimer == 258)
				GameObject.Find("LightningBolt3").GetComponent<Renderer>().enabled = false;


			// With endScrollTime 400 the end scroll lasts 401 steps. Pressing C logs the current
			// step, for comparison with the lightning step numbers.
			if(movTimer <= endScrollTime){
				if(Input.GetKeyUp(KeyCode.C))
					Debug.Log("timer:" + movTimer);

				Invoke("startEndScroll", 0);
				gameObject.transform.Translate(new Vector3(endScrollSpd, 0, 0) * Time.deltaTime);
				movTimer ++;
			}
			else{

				// When the end scroll stops, movTimer is left above endScrollTime and is not
				// reset.
				endScroll = false;
				GameObject.Find("Dale").SendMessage("standing");
				Debug.Log ("before showbox, dale is standing");
				GameObject.Find("TextBox").SendMessage("showBox");
			}
		}
	}
}
