using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the host's part: loads the start page, then reads one command a line (click [NAME],
/// hover NAME, key NAME, wait SECONDS, look) until the input ends or the game quits.
/// </summary>
public static class Program {

	public static void Main() {
		Engine.Launch(Scenes.all);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	public static void Do(string line) {
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : null;
		GameObject target = arg == null ? null : GameObject.Find(arg);
		if (arg != null && !target && (words[0] == "click" || words[0] == "hover")) {
			Console.WriteLine("nothing named " + arg);
			return;
		}
		switch (words[0]) {
		case "click":
			Engine.Click(target);
			break;
		case "hover":
			Engine.Hover(target);
			break;
		case "key":
			if (Enum.TryParse(arg, out KeyCode key))
				Engine.Key(key);
			else
				Console.WriteLine("keys: " + string.Join(", ", Enum.GetNames<KeyCode>()));
			break;
		case "wait":
			if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				Engine.Wait(seconds);
			else
				Console.WriteLine("wait SECONDS");
			break;
		case "look":
			Look();
			break;
		case "":
			break;
		default:
			Console.WriteLine("commands: click [NAME], hover NAME, key NAME, wait SECONDS, look");
			break;
		}
	}

	/// <summary>Each camera and shown object, where it is when not at the origin, its scale when not
	/// 1, its sprite, its children's sprites in brackets; then the GUI text.</summary>
	static void Look() {
		foreach (GameObject go in Engine.Objects.Where(o => o.transform.parent == null)) {
			SpriteRenderer[] renderers = go.GetComponentsInChildren<SpriteRenderer>();
			string own = string.Concat(renderers.Where(r => r.gameObject == go).Select(Shown));
			string children = string.Concat(renderers.Where(r => r.gameObject != go).Select(Shown));
			Transform t = go.transform;
			string place = (t.position.Equals(new Vector3()) ? "" : " at " + t.position) +
				(t.localScale.Equals(new Vector3(1, 1, 1)) ? "" : " scale " + t.localScale);
			if (own != "" || children != "" || go.GetComponent<Camera>() != null)
				Console.WriteLine(go.name + place + ":" + (own == "" ? "" : " " + own) + (children == "" ? "" : " [" + children + "]"));
		}
		foreach (string text in Engine.GuiText)
			Console.WriteLine("text: " + text);
	}

	static string Shown(SpriteRenderer r) {
		if (!r.enabled || r.sprite == null)
			return "";
		return r.sprite.name + (r.color.Equals(Color.white) ? "" : " " + r.color);
	}
}
