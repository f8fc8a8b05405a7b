// Stand-in for the rest of the Unity engine API that the game's scripts call: components, assets,
// math types, time, input, application, GUI. Not Unity: there is no renderer, physics or audio
// device, so sounds print the clip's name and the screenshot is a blank image.
using System;
using System.IO;

namespace UnityEngine {

public class Renderer : Component {
	public bool enabled = true;
}

public class SpriteRenderer : Renderer {
	public Sprite sprite;
	public Color color = Color.white;
}

public class Sprite : Object { }
public class Texture : Object { }
public class AudioClip : Object { }

public class GUISkin : Object {
	public GUIStyle textArea = new GUIStyle();
}

public class GUIStyle { }

/// <summary>No physics: a push has no effect.</summary>
public class Rigidbody : Component {
	public void AddForce(float x, float y, float z) { }
}

public class Camera : Component {
	public static Camera main => Object.FindObjectOfType<Camera>();
}

public class AudioSource : Component {
	public AudioClip clip;
	public float volume = 1;
	public void Play() => Debug.Log("sound: " + clip.name);
	public void PlayDelayed(float delay) => Debug.Log("sound: " + clip.name + " after " + delay + " s");
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("sound: " + clip.name);
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Debug.Log("sound: " + clip.name);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion {
	public static Quaternion identity => new Quaternion();
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white => new Color(1, 1, 1, 1);
	public static Color black => new Color(0, 0, 0, 1);
	public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public enum KeyCode { C, W, Escape }

public static class Time {
	public static float deltaTime => Engine.step;
	public static float timeSinceLevelLoad => (float)(Engine.time - Engine.loadTime);
}

public static class Input {
	public static bool GetMouseButtonUp(int button) => button == 0 && Engine.mouseUp;
	public static bool GetKeyUp(KeyCode key) => Engine.keysUp.Contains(key);
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Random {
	static readonly System.Random rng = new System.Random();
	/// <summary>max is excluded.</summary>
	public static int Range(int min, int max) => rng.Next(min, max);
	public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
}

public static class Screen {
	public static int width => 800;
}

public static class GUI {
	public static string TextArea(Rect position, string text, GUIStyle style) {
		Engine.guiText.Add(text);
		return text;
	}
}

public static class Application {
	static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d");

	public static int loadedLevel { get; internal set; }

	/// <summary>A real folder, created when first asked for.</summary>
	public static string persistentDataPath {
		get => Directory.CreateDirectory(dataPath).FullName;
		set => dataPath = value;
	}

	/// <summary>Takes effect at the end of the frame.</summary>
	public static void LoadLevel(string name) => Engine.pendingLevel = name;

	/// <summary>The web page that would answer the call is not here, so the call is printed.</summary>
	public static void ExternalCall(string functionName, params object[] args) =>
		Debug.Log("external call: " + functionName + "(" + string.Join(", ", args) + ")");

	/// <summary>No renderer: writes a blank 1x1 placeholder PNG of that name.</summary>
	public static void CaptureScreenshot(string filename) {
		File.WriteAllBytes(filename, Convert.FromHexString("89504E470D0A1A0A0000000D49484452000000010000000108060000001F15C4890000000B49444154789C6360000200000500017A5EAB3F0000000049454E44AE426082"));
		Debug.Log("screenshot: " + Path.GetFullPath(filename));
	}

	public static void Quit() {
		Engine.quit = true;
		Debug.Log("quit");
	}
}
}
