using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Runs the player's scenes in tests: a fresh engine and game state, the Menu opened
/// as the player opens it, and taps, typing and reads by object path.</summary>
public static class Scene
{
	/// <summary>The login goes to a closed port, so the bundled gamedata.json is applied.</summary>
	public static void Open()
	{
		UnityHost.Reset();
		UnityHost.Echo = false;
		GameManager.watchandcontinue = false;
		LevelsController.nextButtonActive = 0;
		LevelsController.levelNumber = 0;
		AdManager.currentCount = 0;
		ShopScript.shopItems = null;
		// A fresh ad plug-in, so no rewarded-video handler of an earlier test's scene is called.
		admob.Admob.Reset();
		MenuManager.loggedIn = false;
		FetchScript.domain = "http://127.0.0.1:9/";
		Program.Start();
		Step(2);
	}

	/// <summary>Loads a scene (as Utils.LoadScene does) and runs its first frames.</summary>
	public static void Load(string name)
	{
		SceneManager.LoadScene(name);
		Step(3);
	}

	public static void Step(int frames = 1)
	{
		for (int i = 0; i < frames; i++) UnityHost.Step(Program.Frame);
	}

	public static void Tap(string path)
	{
		Assert.Null(Program.Tap(path));
		Step();
	}

	public static void Type(string path, string text)
	{
		Assert.Null(Program.Command("type " + path + " " + text));
	}

	/// <summary>The object at a path from a root, active or not.</summary>
	public static GameObject Find(string path)
	{
		var parts = path.Split('/', 2);
		var root = UnityHost.Roots().First(r => r.name == parts[0]).transform;
		return (parts.Length == 1 ? root : root.Find(parts[1])).gameObject;
	}

	public static string Text(string path) { return Find(path).GetComponent<Text>().text; }

	public static bool Active(string path) { return Find(path).activeInHierarchy; }
}
