/*
 * Moves this object right at scrlSpd units per second for moveTime + 1 physics steps after it gets
 * moveCamera.
 */
using UnityEngine;

public class StartCameraMove : MonoBehaviour {
	
	private bool move = false;
	public float scrlSpd = 50f;
	public int moveTime = 25;
	private int time = 0;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate() {
		if (move == true) {
			// move never turns false again, so once started, time keeps rising and later
			// moveCamera calls do not restart the movement.
			if (time <=  moveTime) {
				transform.Translate(new Vector3(scrlSpd, 0, 0) * Time.deltaTime);
			}
			time++;
		}
		else {
			time = 0;
			move = false;
			}
	}
				
		
		void moveCamera(){
			move = true;
		}
	
}
