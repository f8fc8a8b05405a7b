using UnityEngine;

public class Spin : MonoBehaviour {

	public float speed = 1.5f;

	// Use this for initialization
	void Start () {
		// Loops forever, one full turn on z each cycle; a higher speed spins faster.
		iTween.RotateBy(gameObject, iTween.Hash("amount", new Vector3(0,0,1), "speed", speed, "looptype", iTween.LoopType.loop));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
