using UnityEngine;

/// <summary>
/// Shows one digit sprite; display sets which index, and it must be below digits.Length.
/// </summary>
public class digit : MonoBehaviour {

    public Sprite[] digits;
    private int idx;
    private SpriteRenderer spriteRenderer;
    public Sprite test;
    // Use this for initialization
    void Start () {
        spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
    }
	
	
	// Update is called once per frame
	void Update () {
        spriteRenderer.sprite = digits[idx];
	}

    void display(int i){
        idx = i;

    }
}
