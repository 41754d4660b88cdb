/*
 * Creates GameObjects in code and attaches components to them: Obj makes a named object,
 * optionally parented and inactive, and Text, Image and Button add their components on top of it.
 * Common creates the objects that each scene shares, leaves all of them except the Canvas at the
 * scene root, and returns the Canvas transform for the scene builders to parent their UI under.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
	/// <summary>Small helpers for building scene and prefab objects in code.</summary>
	public static class Build
	{
		public static GameObject Obj(string name, Transform parent, bool active = true)
		{
			var go = new GameObject(name);
			// Passing false keeps the object's local position, rotation and scale as they are,
			// instead of adjusting them to preserve its world pose; a null parent leaves the
			// object at the scene root.
			if (parent != null) go.transform.SetParent(parent, false);
			// The object is deactivated before Obj<T> adds its component, so in Unity that
			// component's Awake waits until the object is activated.
			if (!active) go.SetActive(false);
			return go;
		}

		public static T Obj<T>(string name, Transform parent, bool active = true) where T : Component, new()
		{
			return Obj(name, parent, active).AddComponent<T>();
		}

		public static Text Text(string name, Transform parent, string text = "", bool active = true)
		{
			var t = Obj<Text>(name, parent, active);
			t.text = text;
			return t;
		}

		public static Image Image(string name, Transform parent, bool active = true)
		{
			return Obj<Image>(name, parent, active);
		}

		/// <summary>A button with an Image, its click handler, and a child Text named "Text" when a label is given.</summary>
		public static Button Button(string name, Transform parent, UnityAction onClick, string label = null, bool active = true)
		{
			var go = Obj(name, parent, active);
			go.AddComponent<Image>();
			var b = go.AddComponent<Button>();
			if (onClick != null) b.onClick.AddListener(onClick);
			// The label child is named "Text", which is the name callers pass to transform.Find to
			// reach it.
			if (label != null) Text("Text", go.transform, label);
			return b;
		}

		public static Animator Animator(GameObject go)
		{
			return go.AddComponent<Animator>();
		}

		public static Sprite[] Sprites(string prefix, int count)
		{
			var sprites = new Sprite[count];
			// Names count up from the prefix plus 0, so Sprites("Badge", 2) gives Badge0 and
			// Badge1.
			for (int i = 0; i < count; i++) sprites[i] = new Sprite(prefix + i);
			return sprites;
		}

		static readonly string[] soundNames = {
			"Click", "GameStart", "BackButton", "WrongWord", "Win",
			"Touch1", "Touch2", "Touch3", "Touch4", "Touch5", "Touch6", "Touch7", "Touch8", "Touch9",
			"Touch10", "Touch11", "Touch12", "Touch13", "Touch14", "Touch15", "Touch16", "Touch17", "Touch18",
			"DuplicateWord", "FoundWord", "LevelsScreenOpening", "GameLost", "LevelsFromMenu", "WinAward", "Refill" };

		/// <summary>What every scene holds: the SoundManager with its 30 AudioSources, the analytics
		/// object, the EventSystem and the Canvas (with AddFontScript).</summary>
		public static Transform Common()
		{
			var sound = Obj("SoundManager", null);
			// Each name gets one AudioSource, added in list order, and SoundManager is added only
			// after all 30 sources are on the object.
			foreach (var n in soundNames) sound.AddComponent<AudioSource>().clip = new AudioClip(n);
			sound.AddComponent<SoundManager>();
			var analytics = Obj("GoogleAnalytics", null);
			analytics.AddComponent<GoogleAnalyticsScript>().gav4 = analytics.AddComponent<GoogleAnalyticsV4>();
			Obj<EventSystem>("EventSystem", null);
			var canvas = Obj("Canvas", null);
			canvas.AddComponent<AddFontScript>();
			return canvas.transform;
		}
	}
}
