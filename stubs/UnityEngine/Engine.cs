// Stand-in for the Unity player: the scene list, the frame loop and the input, as a host program
// drives them. Not Unity; it sends the scripts their messages in Unity's order: Awake when an object
// comes alive, OnLevelWasLoaded after a load, Start before the first update, then each frame
// FixedUpdate, mouse messages, Update, due invokes and coroutines, OnGUI; destroys and level loads
// take effect at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
	/// <summary>Seconds per frame; every frame runs one FixedUpdate step of the same length.</summary>
	public const float step = 0.02f;
	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
	static readonly List<(Object owner, double due, Action run)> timers = new List<(Object, double, Action)>();
	static readonly List<(GameObject target, string message)> mouse = new List<(GameObject, string)>();
	static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	static List<Component> sleepers;
	static (string name, Action build)[] scenes;
	static GameObject hovered;
	internal static string pendingLevel;
	internal static long frame;
	internal static double loadTime;
	internal static bool mouseUp;
	internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
	internal static readonly List<string> guiText = new List<string>();
	public static bool quit { get; internal set; }

	internal static double time => frame * (double)step;
	public static IEnumerable<GameObject> Objects => objects;
	public static IEnumerable<string> GuiText => guiText;

	/// <summary>A fresh start: every object goes, kept ones too, and scene 0 of the list loads and
	/// runs its first frame.</summary>
	public static void Launch(params (string name, Action build)[] sceneList) {
		foreach (GameObject go in objects.ToArray())
			Kill(go);
		timers.Clear();
		doomed.Clear();
		mouse.Clear();
		keysUp.Clear();
		hovered = null;
		pendingLevel = null;
		quit = false;
		frame = 0;
		scenes = sceneList;
		Load(0);
		Step();
	}

	/// <summary>An object kept out of the scene, to be copied by Instantiate.</summary>
	public static GameObject Prefab(string name) => new GameObject(name, false);

	public static void Click(GameObject target) {
		if (target)
			mouse.Add((target, "OnMouseDown"));
		mouseUp = true;
		Step();
	}

	public static void Hover(GameObject target) {
		if (hovered)
			mouse.Add((hovered, "OnMouseExit"));
		hovered = target;
		if (target)
			mouse.Add((target, "OnMouseEnter"));
		Step();
	}

	public static void Key(KeyCode key) {
		keysUp.Add(key);
		Step();
	}

	public static void Wait(float seconds) {
		for (long n = (long)Math.Round(seconds / step); n > 0 && !quit; n--)
			Step();
	}

	public static void Step() {
		frame++;
		// Scripts that come alive during the frame wait for the next one, and their Start.
		List<MonoBehaviour> live = Behaviours();
		foreach (MonoBehaviour b in live)
			if (!b.started && b) {
				b.started = true;
				Guard(() => Call(b, "Start", null));
			}
		Broadcast(live, "FixedUpdate");
		foreach ((GameObject target, string message) in mouse.ToArray())
			foreach (Component c in target.components.ToArray())
				Guard(() => Call(c, message, null));
		mouse.Clear();
		Broadcast(live, "Update");
		foreach (var t in timers.ToArray())
			if (t.due <= time + 1e-4) {
				timers.Remove(t);
				if (t.owner)
					Guard(t.run);
			}
		guiText.Clear();
		Broadcast(live, "OnGUI");
		if (pendingLevel != null) {
			int level = Array.FindIndex(scenes, s => s.name == pendingLevel);
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.kept)
					Kill(go);
			Load(level);
			Broadcast(Behaviours(), "OnLevelWasLoaded", level);
		}
		foreach (GameObject go in doomed)
			Kill(go);
		doomed.Clear();
		mouseUp = false;
		keysUp.Clear();
	}

	static void Load(int level) {
		Application.loadedLevel = level;
		loadTime = time;
		guiText.Clear();
		Debug.Log("scene: " + scenes[level].name);
		sleepers = new List<Component>();
		scenes[level].build();
		List<Component> waking = sleepers;
		sleepers = null;
		foreach (Component c in waking)
			Wake(c);
	}

	/// <summary>Awake, or after the scene's builder has set the inspector values.</summary>
	internal static void Wake(Component c) {
		if (sleepers != null)
			sleepers.Add(c);
		else
			Guard(() => Call(c, "Awake", null));
	}

	internal static GameObject Clone(GameObject original, string name, Transform parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = original.transform.position;
		go.transform.localScale = original.transform.localScale;
		foreach (Component c in original.components)
			if (!(c is Transform))
				go.Attach(c.Copy());
		foreach (Transform child in original.transform.children)
			Clone(child.gameObject, child.gameObject.name, go.transform);
		return go;
	}

	internal static GameObject Owner(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;

	static void Kill(GameObject go) {
		go.destroyed = true;
		foreach (Component c in go.components)
			c.destroyed = true;
		objects.Remove(go);
		foreach (Transform child in go.transform.children)
			Kill(child.gameObject);
	}

	static List<MonoBehaviour> Behaviours() {
		List<MonoBehaviour> found = new List<MonoBehaviour>();
		foreach (GameObject go in objects)
			foreach (Component c in go.components)
				if (c is MonoBehaviour b)
					found.Add(b);
		return found;
	}

	static void Broadcast(List<MonoBehaviour> receivers, string message, object value = null) {
		foreach (MonoBehaviour b in receivers)
			if (b)
				Guard(() => Call(b, message, value));
	}

	/// <summary>Calls the component's method of that name, if it has one; a method with no
	/// parameter is called without the value.</summary>
	internal static bool Call(Component c, string name, object value) {
		if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
			methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m == null)
			return false;
		object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
		m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		return true;
	}

	internal static void After(Object owner, float seconds, Action run) => timers.Add((owner, time + seconds, run));

	internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
		if (routine.MoveNext())
			After(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Resume(owner, routine));
	}

	// As in Unity, an exception in one script is printed and the frame goes on.
	static void Guard(Action run) {
		try {
			run();
		} catch (Exception e) {
			Debug.Log(e.GetType().Name + ": " + e.Message);
		}
	}
}
}
