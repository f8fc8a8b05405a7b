using UnityEngine;

public class enemyAnim : MonoBehaviour {

    private Sprite[] sprites;
    public Sprite[] sSprites;
    public Sprite[] wSprites;
    public float fps;
    private SpriteRenderer spriteRenderer;
    public GameObject Coin;

    public float hitAmount = 10;
    public float attackAmount = 10;

    public float attackTime = 2;
    public float hitTime = 0.75f;
    private bool firstHit = true;
	// Use this for initialization
	void Start () {
        sprites = sSprites;
        spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;

	}
	
	// Update is called once per frame
	void Update () {
        // Frame index comes from time since the level loaded, so every object using this stays in
        // step.
        int index = (int)(Time.timeSinceLevelLoad * fps) % sprites.Length;
        spriteRenderer.sprite = sprites[index];
	}

    void walking(){
        sprites = wSprites;
    }

    void standing(){
        sprites = sSprites;
    }

    //make dale run forward and backwards yes you must
    //with this attack bruh. in a periodic repeat until dale dies
    void attack(){
        // Punches toward -x and springs back; the comment above describes it as repeating, but
        // this method sends a single punch per call.
        iTween.PunchPosition(gameObject, new Vector3(-attackAmount, 0, 0), attackTime);
    }

    //spawn coins from here because this is the last script accessed from player damage
    void spawnCoins(int c){
        for (int i = 0; i < c; i++) {
            Instantiate(Coin, transform.position, Quaternion.identity);
        }
    }

    //when dale hits
    void hit(float h) {
        //knock back enemies visually 
        iTween.PunchScale(gameObject, new Vector3(-hitAmount, -hitAmount, -hitAmount), hitTime);
 
        //subtract health, multiple coins
        SendMessage("subHealth", h);
        // Sends coins on every hit, not only when the enemy is killed.
        GameObject.Find("brains").SendMessage("coinMult", gameObject);
        //tell Dale to start attacking
        if (firstHit) {
            SendMessage("toggleCanAtk");
            firstHit = false;
        }
    }
}
