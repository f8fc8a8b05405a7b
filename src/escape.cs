using UnityEngine;

/// <summary>
/// Refreshes the money display on entry; Escape quits standalone builds.
/// </summary>
public class escape : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GameObject.Find("brains").SendMessage("rMoney");
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
            Application.Quit();
	}
}
