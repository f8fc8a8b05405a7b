using UnityEngine;

/// <summary>
/// Sound player for the upgrade menu; brains calls playCoin after each purchase.
/// </summary>
public class UpgradeCamera : MonoBehaviour {
    public AudioClip buy;
    public AudioClip cant;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void playCoin(){
        GetComponent<AudioSource>().clip = buy;
        GetComponent<AudioSource>().Play();
    }

    void playCant(){
    }
}
