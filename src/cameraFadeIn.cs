/*
 * Acts as a camera-side audio and effects hub driven by SendMessage: one-shot clips at the main
 * camera, background music, volume fades, zooms, shakes and scene changes. On start it fades in
 * from black, plays a gong, and starts the music 1.3 s later. Coin sounds are throttled by a frame
 * counter shared by Update and playCoin, and the mult value picks the single or multiple coin
 * clip. The scene exits (fadeOut and dead) fade to black first, then load the next scene after the
 * same duration.
 */
using UnityEngine;
using System.Collections;

public class cameraFadeIn : MonoBehaviour {
    public AudioClip BossPU;
    public AudioClip BossMusic;
    public AudioClip[] Lightning1;
    public AudioClip Lightning2;
    public AudioClip[] Text1;
    public AudioClip gong;
    public AudioClip music;     //enterprise theme
    public AudioClip coinClip;     //single coin
    public AudioClip multCoinClip; //multiple coin
    public AudioClip powerUp;      //powerup
    public AudioClip[] miss;       //missed atk
    public AudioClip[] hitSmall;   //small ttack
    public AudioClip[] hitBig;     //big attack
    public AudioClip chimes;
    public AudioClip cymbal;
    public float textVolume = 0.8f;
    public float audioFade = 1.5f;
    public float musicVolume = 2f;
    public float zoomUp = 0.3f;   
    public float zoomZ = -1f;     
    public float zoomTime = 1.1f; 
    public float shakeAmount = .1f; 
    public float shakeTime = .1f; 

    //length of time before multiple coins can hit - usually
    public float coinWait = 2f;
    //volumes for everything
    public float gongVol = .5f;
    public float multCoinVol = .8f;
    public float bigHitVol = .8f;
    public float singleCoinVol = .8f;
    public float missVol = .7f;
    public float smallHitVol = .8f;
    public float yellVol = .8f;
    public float powerUpVol = .8f;


    //timer and multiplier
    /// <summary>
    /// Counts frames, not seconds, since Update adds 1; coinWait of 2 means two frames.
    /// </summary>
    private float timer;
    private int mult;

    // Use this for initialization
    void Start () {      
        //set fade back
        iTween.CameraFadeAdd();
        // The view starts fully black and clears over 1.3 s, the same delay used before the music
        // starts.
        iTween.CameraFadeFrom(1f, 1.3f);
        // A zero-delay Invoke runs PlayMusic on a later frame instead of inside Start.
        Invoke("PlayMusic", 0f);
	}
	
	// Update is called once per frame
	void Update () {
        timer++;
	}

    void PlayMusic() {
        AudioSource.PlayClipAtPoint(gong, Camera.main.transform.position, gongVol);
        GetComponent<AudioSource>().clip = music;
        // The gong plays at once, and the music clip waits 1.3 s.
        GetComponent<AudioSource>().PlayDelayed(1.3f);
    }

    void PlayCymbal(){
        AudioSource.PlayClipAtPoint(cymbal, Camera.main.transform.position);
    }
    void PlayLightning1(){
        // Only the first Lightning1 clip is ever played.
        AudioSource.PlayClipAtPoint(Lightning1[0], Camera.main.transform.position);
    }

    void PlayLightning2()
    {
        AudioSource.PlayClipAtPoint(Lightning2, Camera.main.transform.position);
    }

    void PlayBossPU(){
        AudioSource.PlayClipAtPoint(BossPU, Camera.main.transform.position, .7f);
    }

    void PlayText1() {
        // Random.Range with int bounds excludes the upper bound, so this picks index 0 or 1;
        // Text1, miss and hitSmall each need at least two clips.
        AudioSource.PlayClipAtPoint(Text1[UnityEngine.Random.Range(0, 2)], Camera.main.transform.position, textVolume);
    }
    void stopMusic() {
        // AudioTo tweens this object's audio to volume 0 at pitch 1 over audioFade seconds.
        iTween.AudioTo(gameObject, 0, 1, audioFade);
    }
    void stopMusicFast(){
        iTween.AudioTo(gameObject, 0, 1, 0.01f);
    }
    void bossMusic() {
        GetComponent<AudioSource>().clip = BossMusic;
        GetComponent<AudioSource>().Play();
        // The boss clip starts at whatever volume remains, for example 0 after stopMusic, and
        // rises to 1 over audioFade.
        iTween.AudioTo(gameObject, 1, 1, audioFade);
    }
    void fadeOut(){
        iTween.CameraFadeTo(1f, 1.3f);
        StartCoroutine(theEnd());
    }
    IEnumerator theEnd(){
        // The wait matches the 1.3 s fade, so the End scene loads once the screen is black.
        yield return new WaitForSeconds(1.3f);
        Application.LoadLevel("End");
    }
    #region coins
    void rCoin(int m) {
        // The stored multiplier decides the next coin sound in playCoin.
        mult = m;
    }

    void playCoin() {
        // Calls that arrive before timer reaches coinWait play nothing. With coinWait 2, a sound
        // resets timer to 0, and the next coin can sound only two frames later. A mult of 6 or
        // more picks the multiple-coin clip.
        if (timer >= coinWait) {
            if (mult > 5) {
                AudioSource.PlayClipAtPoint(multCoinClip, Camera.main.transform.position, multCoinVol);
                timer = 0;
            }
            else {
                AudioSource.PlayClipAtPoint(coinClip, Camera.main.transform.position, singleCoinVol);
                timer = 0;
            }
        }
    }
    void playMiss(){
        AudioSource.PlayClipAtPoint(miss[UnityEngine.Random.Range(0,2)], Camera.main.transform.position, missVol);
    }
    void playHitSmall(){
        AudioSource.PlayClipAtPoint(hitSmall[UnityEngine.Random.Range(0,2)], Camera.main.transform.position, smallHitVol);
    }
    void playHitBig(){
        AudioSource.PlayClipAtPoint(hitBig[0], Camera.main.transform.position, bigHitVol);
        // Range(0, 4) yields 0 to 3, so about one big hit in four also plays the yell and shakes
        // the camera.
        if (UnityEngine.Random.Range(0, 4) == 3) {
            AudioSource.PlayClipAtPoint(hitBig[1], Camera.main.transform.position, yellVol);
            iTween.ShakePosition(gameObject, new Vector3(shakeAmount, shakeAmount, 0), shakeTime);
        }
    }
    void zoomOut() {
        // Offsets are taken from the position at call time. With the defaults, zoomOut then zoomIn
        // nets x -2, y -0.3 and z +1 once both tweens complete.
        iTween.MoveTo(gameObject, new Vector3(gameObject.transform.position.x + 1, gameObject.transform.position.y + zoomUp, gameObject.transform.position.z + zoomZ), zoomTime);
    }

    void zoomIn() {
        iTween.MoveTo(gameObject, new Vector3(gameObject.transform.position.x - 3, gameObject.transform.position.y - 2*zoomUp, gameObject.transform.position.z - 2*zoomZ), zoomTime);
        AudioSource.PlayClipAtPoint(chimes, Camera.main.transform.position);
    }

    void playPowerUp(){
        AudioSource.PlayClipAtPoint(powerUp, Camera.main.transform.position, powerUpVol);
        // The power-up sound is layered with the same yell clip that big hits use.
        AudioSource.PlayClipAtPoint(hitBig[1], Camera.main.transform.position, bigHitVol);
    }
    #endregion

    void goToMenu() {
        Application.LoadLevel("UpgradeMenu");
    }
    void dead(){
        // The fade and the delayed menu load both use 1.5 s, so the scene changes once the screen
        // is black.
        iTween.CameraFadeTo(1f, 1.5f);
        Invoke("goToMenu", 1.5f);
    }
}
