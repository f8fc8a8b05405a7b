/*
 * Plays a short cutscene when this object starts. It hides the HUD and money counter, turns off
 * actions and Dale's attacks, then runs a coroutine on fixed waits: it darkens Space2, plays a
 * cymbal, lifts this object by upHeight, zooms the camera in, carries the object to just above
 * Dale, and finally asks the camera to fade out.
 */
using UnityEngine;
using System.Collections;

public class Sandwich : MonoBehaviour
{
    public Transform up;            //where sandwich goes up, to dale's mouth
    public Transform dale;          //transform, find x,y,z
    public float upTime = 4f;
    public float overTime = 6.5f;
    public float upHeight = 2f;

    // Use this for initialization
    void Start()
    {
        // This overwrites any inspector value; it must run before rise starts, because the second
        // move reads dale.position.
        dale = GameObject.Find("Dale").transform;
        GameObject.Find("HUD").SendMessage("hide");
        GameObject.Find("MoneyCounter").SendMessage("hide");
        GameObject.Find("HUD").SendMessage("actionOff");
        GameObject.Find("Dale").SendMessage("canAtkNo");

        StartCoroutine(rise());
    }

    IEnumerator rise()
    {

        iTween.ColorTo(GameObject.Find("Space2"), Color.black, 12f);
        yield return new WaitForSeconds(.6f);
        GameObject.Find("Camera").SendMessage("PlayCymbal");

        iTween.MoveTo(gameObject, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + upHeight, gameObject.transform.position.z), upTime);

        // The 3-second wait is shorter than upTime (4 s), so the zoom and the move toward Dale
        // start before the lift has run its full time.
        yield return new WaitForSeconds(3f);

        GameObject.Find("Camera").SendMessage("zoomIn");

        // The target is taken once, from Dale's position at this moment, 1.5 units above it; later
        // movement by Dale does not change it.
        iTween.MoveTo(gameObject, new Vector3(dale.position.x, dale.position.y + 1.5f, dale.position.z), overTime);

        // Waiting the full overTime makes the fade begin only once the move toward Dale has had
        // its whole duration.
        yield return new WaitForSeconds(overTime);

        GameObject.Find("Camera").SendMessage("fadeOut");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
