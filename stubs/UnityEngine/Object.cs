// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): not Unity itself, only the members that the game's scripts call, behaving as
// they expect. The frame loop that drives these objects is in Engine.cs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	// A destroyed object compares equal to null, as in Unity.
	public static bool operator ==(Object a, Object b) {
		bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
		return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
	}
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static implicit operator bool(Object o) => o != null;
	public override bool Equals(object other) => other is Object o && this == o;
	public override int GetHashCode() => base.GetHashCode();

	/// <summary>A live copy of a GameObject and its children; the copy's root is named NAME(Clone).</summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject copy = Engine.Clone((GameObject)original, original.name + "(Clone)", null);
		copy.transform.position = position;
		foreach (Component c in copy.GetComponentsInChildren<Component>())
			Engine.Wake(c);
		return copy;
	}

	public static void Destroy(Object obj) => Engine.doomed.Add(Engine.Owner(obj));
	public static void Destroy(Object obj, float t) => Engine.After(obj, t, () => Destroy(obj));
	public static void DontDestroyOnLoad(Object target) => Engine.Owner(target).kept = true;

	public static T FindObjectOfType<T>() where T : Object {
		foreach (GameObject go in Engine.objects)
			foreach (Component c in go.components)
				if (c is T t)
					return t;
		return null;
	}
}

public sealed class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	internal bool kept;
	public Transform transform { get; }

	public GameObject(string name) : this(name, true) { }

	internal GameObject(string name, bool inScene) {
		this.name = name;
		transform = Attach(new Transform());
		if (inScene)
			Engine.objects.Add(this);
	}

	internal T Attach<T>(T c) where T : Component {
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public T AddComponent<T>() where T : Component, new() {
		T c = Attach(new T());
		if (Engine.objects.Contains(this))
			Engine.Wake(c);
		return c;
	}

	/// <summary>The first live object of that name in the scene, or null.</summary>
	public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

	public T GetComponent<T>() {
		foreach (Component c in components)
			if (c is T t)
				return t;
		return default;
	}

	/// <summary>The components of type T on this object and on all its children.</summary>
	public T[] GetComponentsInChildren<T>() {
		List<T> found = new List<T>();
		Collect(transform, found);
		return found.ToArray();
	}

	static void Collect<T>(Transform t, List<T> found) {
		foreach (Component c in t.gameObject.components)
			if (c is T match)
				found.Add(match);
		foreach (Transform child in t.children)
			Collect(child, found);
	}

	public void SendMessage(string methodName) => SendMessage(methodName, null);

	/// <summary>Calls the method of that name on every component, private ones too.</summary>
	public void SendMessage(string methodName, object value) {
		bool received = false;
		foreach (Component c in components.ToArray())
			received |= Engine.Call(c, methodName, value);
		if (!received)
			Debug.Log("SendMessage " + methodName + " has no receiver!");
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
	public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	internal Component Copy() => (Component)MemberwiseClone();
}

/// <summary>Position relative to the parent (no rotation), so children move with it.</summary>
public class Transform : Component {
	Vector3 local;
	Transform up;
	internal readonly List<Transform> children = new List<Transform>();
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Vector3 position {
		get => up == null ? local : up.position + local;
		set => local = up == null ? value : value - up.position;
	}

	public Transform parent {
		get => up;
		set {
			Vector3 p = position;
			up?.children.Remove(this);
			up = value;
			up?.children.Add(this);
			position = p;
		}
	}

	public void Translate(Vector3 translation) => position += translation;
}

public class MonoBehaviour : Component {
	internal bool started;

	/// <summary>Runs the routine at once up to its first yield; WaitForSeconds resumes it later.</summary>
	public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

	public void Invoke(string methodName, float time) => Engine.After(this, time, () => Engine.Call(this, methodName, null));
}

public sealed class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
}
