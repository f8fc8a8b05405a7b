// Stand-in for the iTween tween library: not iTween itself, only the calls that the game's scripts
// make, each landing in its end state at once. A punch, a shake or a ...From ends where it began;
// the camera fade is an object named CameraFade whose black sprite is shown at the fade's level.
using System.Collections;
using UnityEngine;

public class iTween {
	public enum LoopType { loop }

	static GameObject cameraFade;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) => target.transform.position = position;
	public static void ScaleTo(GameObject target, Vector3 scale, float time) => target.transform.localScale = scale;
	public static void ScaleFrom(GameObject target, Vector3 scale, float time) { }
	public static void ColorTo(GameObject target, Color color, float time) => target.GetComponent<SpriteRenderer>().color = color;
	public static void ColorFrom(GameObject target, Color color, float time) { }
	public static void AudioTo(GameObject target, float volume, float pitch, float time) => target.GetComponent<AudioSource>().volume = volume;
	public static void PunchPosition(GameObject target, Vector3 amount, float time) { }
	public static void PunchScale(GameObject target, Vector3 amount, float time) { }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { }
	/// <summary>Whole turns on z, looped: each ends where it began.</summary>
	public static void RotateBy(GameObject target, Hashtable args) { }

	public static void CameraFadeAdd() {
		cameraFade = new GameObject("CameraFade");
		cameraFade.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "fade" };
		Fade(0);
	}

	public static void CameraFadeFrom(float amount, float time) => Fade(0);
	public static void CameraFadeTo(float amount, float time) => Fade(amount);

	static void Fade(float amount) {
		if (!cameraFade)
			return;
		SpriteRenderer r = cameraFade.GetComponent<SpriteRenderer>();
		r.color = new Color(0, 0, 0, amount);
		r.enabled = amount > 0;
	}
}
