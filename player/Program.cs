/*
 * Drives the game from the console. Main optionally reads a --server value into
 * FetchScript.domain, opens the Menu through Start, then reads commands until input ends or the
 * command is quit. Each line runs through Command, which delegates to Run and adds a frame after a
 * scene change; Tap and Swipe find objects by path and feed pointer events frame by frame. A
 * Snapshot of active Text contents and button states is taken before and after each command, and
 * PrintChanges prints only the differences unless most of the screen changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
	/// <summary>
	/// The start: does the host's (Unity's) part. Loads Menu, runs frames and takes typed commands:
	/// show, tap PATH, swipe PATH PATH..., type PATH TEXT, wait SECONDS, quit.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// One frame lasts 1/30 s, about 0.033 s, and every step in this class uses it.
		/// </summary>
		public const float Frame = 1f / 30f;

		public static void Main(string[] args)
		{
			int server = Array.IndexOf(args, "--server");
			// Trailing slashes are trimmed and one is added back, so abc// becomes abc/; a
			// --server flag with nothing after it is ignored.
			if (server >= 0 && server + 1 < args.Length) FetchScript.domain = args[server + 1].TrimEnd('/') + "/";
			Start();
			Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name + " (commands: show, tap, swipe, type, wait, quit)");
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				var before = Snapshot();
				string error = Command(line);
				if (error != null) Console.WriteLine(error);
				if (line.Trim() == "show") Show();
				else PrintChanges(before, Snapshot());
			}
		}

		/// <summary>Registers the scenes and prefabs and opens the Menu.</summary>
		public static void Start()
		{
			Scenes.Register();
			SceneManager.LoadScene("Menu");
			UnityHost.Step(Frame);
			UnityHost.Step(Frame);
		}

		/// <summary>Runs one command; returns an error line, or null. After a scene load (a new
		/// Canvas) one more frame runs, so the new scene's scripts have started.</summary>
		public static string Command(string line)
		{
			var canvas = GameObject.Find("Canvas");
			string error = Run(line);
			// The check compares references, so a newly loaded scene's Canvas counts as a change
			// even though it has the same name.
			if (canvas == null || GameObject.Find("Canvas") != canvas) UnityHost.Step(Frame);
			return error;
		}

		static string Run(string line)
		{
			var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return null;
			switch (words[0])
			{
				case "show":
					UnityHost.Step(Frame);
					return null;
				case "tap":
					return words.Length == 2 ? Tap(words[1]) : "usage: tap PATH";
				case "swipe":
					return words.Length >= 2 ? Swipe(words.Skip(1).ToArray()) : "usage: swipe PATH PATH ...";
				case "type":
					if (words.Length < 2) return "usage: type PATH TEXT";
					var field = GameObject.Find(words[1])?.GetComponent<InputField>();
					if (field == null) return "no active input field at " + words[1];
					// Words after the path are joined with single spaces, so extra spacing is
					// lost, and type PATH on its own sets an empty text.
					field.text = string.Join(" ", words.Skip(2));
					UnityHost.Step(Frame);
					return null;
				case "wait":
					// The invariant culture means 0.5 parses the same whatever the system locale.
					if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return "usage: wait SECONDS";
					// At least one frame runs, so wait 0 still steps once.
					UnityHost.Run(Math.Max(seconds, Frame), Frame);
					return null;
				default:
					return "unknown command: " + words[0];
			}
		}

		/// <summary>Pointer down, up and click on the object at the path.</summary>
		public static string Tap(string path)
		{
			var go = GameObject.Find(path);
			if (go == null) return "no active object at " + path;
			UnityHost.SetMouse(true, go.transform.position);
			UnityHost.PointerDown(go);
			UnityHost.Step(Frame);
			UnityHost.SetMouse(false, go.transform.position);
			UnityHost.PointerUp(go);
			UnityHost.PointerClick(go);
			UnityHost.Step(Frame);
			return null;
		}

		/// <summary>Press on the first object, drag over the others in order, release.</summary>
		public static string Swipe(params string[] paths)
		{
			var objects = paths.Select(GameObject.Find).ToList();
			// If several paths are missing, the first one is reported.
			int missing = objects.FindIndex(o => o == null);
			if (missing >= 0) return "no active object at " + paths[missing];
			var positions = objects.Select(o => o.transform.position).ToList();
			UnityHost.SetMouse(true, positions[0]);
			UnityHost.PointerDown(objects[0]);
			UnityHost.Step(Frame);
			for (int i = 1; i < objects.Count; i++)
			{
				UnityHost.SetMouse(true, positions[i]);
				UnityHost.PointerEnter(objects[i]);
				UnityHost.Step(Frame);
			}
			// With four paths the swipe takes five frames: press, three enters, release. A single
			// path presses and releases the same object.
			UnityHost.SetMouse(false, positions.Last());
			UnityHost.PointerUp(objects.Last());
			UnityHost.Step(Frame);
			return null;
		}

		/// <summary>Each active Text (path: text) and Button (path, interactable).</summary>
		public static Dictionary<string, string> Snapshot()
		{
			var items = new Dictionary<string, string>();
			foreach (var root in UnityHost.Roots())
			{
				foreach (var text in root.GetComponentsInChildren<Text>())
					if (text.enabled) Put(items, UnityHost.PathOf(text.gameObject) + ": ", text.text.Replace("\n", "\\n"));
				foreach (var button in root.GetComponentsInChildren<Button>())
					Put(items, UnityHost.PathOf(button.gameObject) + " [button] ", button.interactable ? "interactable" : "not interactable");
			}
			return items;
		}

		static void Put(Dictionary<string, string> items, string key, string value)
		{
			string k = key;
			// Repeated keys get a counter: a second "Canvas/X: " becomes "Canvas/X: #2 " and a
			// third gets #3, numbered in hierarchy order.
			for (int i = 2; items.ContainsKey(k); i++) k = key + "#" + i + " ";
			items[k] = value;
		}

		public static void Show()
		{
			Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
			foreach (var item in Snapshot()) Console.WriteLine("  " + item.Key + item.Value);
		}

		static void PrintChanges(Dictionary<string, string> before, Dictionary<string, string> after)
		{
			// With 10 entries before and only 4 still present, 4 < 10 / 2, so the whole screen is
			// printed; with 3 entries, integer division gives 1, so only losing all three
			// reprints.
			if (!before.Keys.Any() || before.Keys.Count(after.ContainsKey) < before.Count / 2)
			{
				Show();
				return;
			}
			foreach (var item in after)
				if (!before.TryGetValue(item.Key, out var old) || old != item.Value) Console.WriteLine("  " + item.Key + item.Value);
			// Trailing spaces and colons are trimmed, so "Canvas/A: " prints as Canvas/A.
			foreach (var key in before.Keys.Where(k => !after.ContainsKey(k))) Console.WriteLine("  (gone) " + key.TrimEnd(' ', ':'));
		}
	}
}
