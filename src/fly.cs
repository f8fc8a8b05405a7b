/*
 * Runs the life of one coin: it is pushed once with a random force, cycles its sprite frames by
 * time, and after dTime flies to DalePos. On arrival it credits brains with one coin, plays the
 * coin sound 0.3 s later, and destroys itself just before the sweep ends.
 */
using UnityEngine;

public class fly : MonoBehaviour {
	public float x;
    public float sweepTime = .5f;
    public float y;
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    public float dTime = 2;
    public Transform t; 
    public Sprite[] sprites;
    public float fps;
    private SpriteRenderer spriteRenderer;

    public AudioClip coinClip;

    // Use this for initialization
    void Start () {
        spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;

        // The force components are drawn once per coin, within the inspector ranges.
        x = UnityEngine.Random.Range(minX, maxX);
        y = UnityEngine.Random.Range(minY, maxY);
        GetComponent<Rigidbody>().AddForce(x, y, 0);
        t = GameObject.Find("DalePos").transform;
        Invoke("destroy", dTime);
	}

    void destroy(){
        iTween.MoveTo(gameObject, t.position, sweepTime);

        // Destruction comes 0.1 s before the sweep ends (0.4 s with the default 0.5). The 0.3 s
        // sound Invoke runs only if sweepTime - 0.1 is more than 0.3, because destroying the
        // object cancels pending Invokes.
        Destroy(gameObject, sweepTime - .1f);
        // Money is credited when the sweep starts, not when the coin arrives.
        GameObject.Find("brains").SendMessage("addCoin");
        Invoke("playDelay", .3f);
    }

    void playDelay()
    {
        GameObject.Find("Camera").SendMessage("playCoin");
    }
	
	// Update is called once per frame
	void Update () {
        // Frames follow the time since level load; for example fps 10 at 1.25 s gives frame 12
        // modulo the sprite count.
        int index = (int)(Time.timeSinceLevelLoad * fps) % sprites.Length;
        spriteRenderer.sprite = sprites[index];
	}
}
