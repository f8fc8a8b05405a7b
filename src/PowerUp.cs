using UnityEngine;

/// <summary>
/// The power-up pickup: a click on it powers Dale up and removes it.
/// </summary>
public class PowerUp : MonoBehaviour {

	void OnMouseDown(){
		GameObject.Find("Dale").SendMessage("power");
		Destroy(gameObject);
	}
}
