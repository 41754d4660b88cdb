// The host-facing part of the engine stand-in (not Unity's API): registers scenes, prefabs and
// animation clips, steps frames (lifecycle, coroutines, end-of-frame destroys and scene loads),
// delivers pointer events and resets everything between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class UnityHost
	{
		public class Clip
		{
			public float length;
			public string endEvent;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		internal static readonly Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly HashSet<MonoBehaviour> enabledState = new HashSet<MonoBehaviour>();
		static List<Action> later = new List<Action>();
		static readonly List<Object> toDestroy = new List<Object>();
		internal static string pendingScene;
		internal static string activeScene = "";
		static int buildDepth;
		static bool buildingAsset;
		static int frame;

		/// <summary>Exceptions thrown by game callbacks: logged, counted, and the frame goes on.</summary>
		public static int ExceptionCount { get; private set; }
		public static List<string> Exceptions { get; } = new List<string>();
		/// <summary>Every line printed through Debug.Log and the stand-ins.</summary>
		public static List<string> Output { get; } = new List<string>();
		/// <summary>When true, printed lines also go to the console.</summary>
		public static bool Echo { get; set; } = true;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; }

		public static void RegisterClip(string state, float length, string endEvent)
		{
			clips[state] = new Clip { length = length, endEvent = endEvent };
		}

		/// <summary>Runs an action at the start of the next frame.</summary>
		public static void Later(Action action) { later.Add(action); }

		/// <summary>Sets the mouse (button 0) for the next frame.</summary>
		public static void SetMouse(bool held, Vector3 position)
		{
			Input.held = held;
			Input.mousePosition = position;
		}

		public static IEnumerable<GameObject> Roots() { return objects.Where(o => o.transform.parent == null).ToList(); }

		internal static IEnumerable<GameObject> Live() { return objects.ToList(); }

		public static string PathOf(GameObject go)
		{
			return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
		}

		/// <summary>Runs one frame: queued actions, Start, FixedUpdate, Update, coroutines, animation
		/// events, then the end-of-frame destroys and scene load.</summary>
		public static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var actions = later;
			later = new List<Action>();
			foreach (var a in actions) Guard(a);
			for (int round = 0; round < 10; round++)
			{
				var pending = behaviours.Where(b => enabledState.Contains(b) && !b.started).ToList();
				if (pending.Count == 0) break;
				foreach (var b in pending)
				{
					if (!enabledState.Contains(b) || b.started) continue;
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
				}
			}
			// Each frame here runs FixedUpdate exactly once, with Time.deltaTime still the frame's
			// step, and never calls LateUpdate; Unity runs FixedUpdate zero or more times per
			// frame at its fixed step, reports fixedDeltaTime inside it, and calls LateUpdate
			// after Update.
			foreach (var name in new[] { "FixedUpdate", "Update" })
				foreach (var b in behaviours.ToList())
					if (enabledState.Contains(b) && b.started) Call(b, name);
			foreach (var b in behaviours.ToList())
				foreach (var c in b.coroutines.ToList())
					if (!c.done && Ready(c)) Advance(c);
			AnimationEvents(deltaTime);
			EndOfFrame();
			Input.wasHeld = Input.held;
		}

		/// <summary>Runs frames until that much game time has passed.</summary>
		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Step(deltaTime);
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (var b in behaviours.ToList())
				if (enabledState.Contains(b)) Call(b, "OnApplicationPause", paused);
		}

		static readonly List<Animator> playing = new List<Animator>();

		internal static void Playing(Animator a) { if (!playing.Contains(a)) playing.Add(a); }

		static void AnimationEvents(float deltaTime)
		{
			foreach (var a in playing.ToList())
			{
				if (a.destroyed || a.clip == null) { playing.Remove(a); continue; }
				if (!a.gameObject.activeInHierarchy) continue;
				// A state has only one event, sent by name through SendMessage once the clip time
				// reaches the registered length, and then the animator stops playing; in Unity,
				// animation events sit at keyframe times anywhere in a clip and a clip can loop.
				a.clipTime += deltaTime;
				if (a.clipTime < a.clip.length) continue;
				playing.Remove(a);
				var evt = a.clip.endEvent;
				a.clip = null;
				if (!string.IsNullOrEmpty(evt)) a.gameObject.SendMessage(evt);
			}
		}

		// ---- pointer events (delivered only while an EventSystem is on) ----

		public static bool PointerDown(GameObject go) { return Pointer<IPointerDownHandler>(go, (h, d) => h.OnPointerDown(d)); }
		public static bool PointerUp(GameObject go) { return Pointer<IPointerUpHandler>(go, (h, d) => h.OnPointerUp(d)); }
		public static bool PointerEnter(GameObject go) { return Pointer<IPointerEnterHandler>(go, (h, d) => h.OnPointerEnter(d)); }
		public static bool PointerClick(GameObject go) { return Pointer<IPointerClickHandler>(go, (h, d) => h.OnPointerClick(d)); }

		public static bool EventSystemOn() { return behaviours.OfType<EventSystem>().Any(e => e.isActiveAndEnabled); }

		static bool Pointer<T>(GameObject go, Action<T, PointerEventData> call) where T : class
		{
			// Nothing is raycast here: the event goes to the named object whatever covers it and
			// whether or not its Graphic is a raycast target, whereas Unity's EventSystem sends
			// pointer events to what its raycasters hit.
			if (go == null || !go.activeInHierarchy || !EventSystemOn()) return false;
			var data = new PointerEventData(null) { position = go.transform.position };
			for (var t = go.transform; t != null; t = t.parent)
			{
				var handlers = t.gameObject.GetComponents<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToList();
				if (handlers.Count == 0) continue;
				foreach (var h in handlers) Guard(() => call(h, data));
				return true;
			}
			return false;
		}

		// ---- objects and their lifecycle ----

		internal static void Register(GameObject go)
		{
			if (buildingAsset) go.isAsset = true;
			else objects.Add(go);
		}

		internal static void Added(Component c)
		{
			if (c.gameObject.isAsset) return;
			if (c is MonoBehaviour mb) { behaviours.Add(mb); mb.live = true; }
			Refresh(c.gameObject);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeSelfField == value) return;
			go.activeSelfField = value;
			Refresh(go);
		}

		/// <summary>Brings Awake, OnEnable and OnDisable up to date for an object and its children.</summary>
		internal static void Refresh(GameObject go)
		{
			// Nothing runs while a scene or asset is being built, so an object added or
			// instantiated during a scene's build action gets Awake and OnEnable only when the
			// finished scene's roots are refreshed; Unity calls Awake of an active object before
			// AddComponent or Instantiate returns.
			if (buildDepth > 0 || go == null || go.isAsset) return;
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed || !mb.live) continue;
				bool active = go.activeInHierarchy;
				if (active && !mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake");
				}
				bool should = go.activeInHierarchy && mb.enabled && !mb.destroyed;
				if (should && enabledState.Add(mb)) Call(mb, "OnEnable");
				else if (!should && enabledState.Remove(mb)) Call(mb, "OnDisable");
				if (!go.activeInHierarchy) mb.StopAllCoroutines();
			}
			foreach (var child in go.transform.children.ToList()) Refresh(child.gameObject);
		}

		internal static GameObject BuildAsset(Func<GameObject> build)
		{
			bool wasAsset = buildingAsset;
			buildingAsset = true;
			buildDepth++;
			try { return build(); }
			finally { buildDepth--; buildingAsset = wasAsset; }
		}

		internal static Object Instantiate(Object original)
		{
			var src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var copy = Clone(src, map);
			copy.name = src.name + "(Clone)";
			foreach (var c in map.Values.OfType<Component>()) Remap(c, map);
			foreach (var go in map.Values.OfType<GameObject>())
			{
				if (buildingAsset) { go.isAsset = true; continue; }
				objects.Add(go);
				foreach (var mb in go.components.OfType<MonoBehaviour>()) { behaviours.Add(mb); mb.live = true; }
			}
			Refresh(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, true) { activeSelfField = src.activeSelfField };
			map[src] = go;
			foreach (var c in src.components.Where(c => !c.destroyed))
			{
				var cc = (Component)c.CloneShell();
				if (cc is Transform t) { t.children = new List<Transform>(); t.parentField = null; }
				if (cc is MonoBehaviour mb)
				{
					mb.awoken = mb.started = mb.live = false;
					mb.coroutines = new List<Coroutine>();
				}
				if (cc is Animator an) an.clip = null;
				go.AddComponentInternal(cc);
				map[c] = cc;
			}
			foreach (var child in src.transform.children)
			{
				var cg = Clone(child.gameObject, map);
				cg.transform.parentField = go.transform;
				go.transform.children.Add(cg.transform);
			}
			return go;
		}

		/// <summary>Points fields that refer into the copied tree at the copies.</summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (var type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Transform) && type != typeof(Component); type = type.BaseType)
			{
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
					else if (value is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
					{
						var copy = (Array)arr.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var m)) copy.SetValue(m, i);
						f.SetValue(c, copy);
					}
					else if (value is UnityEvent ev)
					{
						var copy = (UnityEvent)Activator.CreateInstance(ev.GetType());
						// Every listener is carried over, including ones added by AddListener;
						// Unity's Instantiate keeps only persistent listeners, so runtime ones are
						// lost in the copy.
						copy.listeners.AddRange(ev.listeners);
						f.SetValue(c, copy);
					}
				}
			}
		}

		internal static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			var go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Destroying an asset is skipped silently here; Unity refuses it too, but logs an
			// error.
			if (go != null && go.isAsset) return;
			if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void EndOfFrame()
		{
			DestroyQueued();
			if (pendingScene == null) return;
			string name = pendingScene;
			pendingScene = null;
			var key = scenes.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			if (key == null)
			{
				Debug.LogError("Scene '" + name + "' is not registered.");
				return;
			}
			foreach (var root in Roots().Where(r => !r.keep)) DestroyNow(root);
			DestroyQueued();
			activeScene = key;
			buildDepth++;
			try { Guard(scenes[key]); }
			finally { buildDepth--; }
			foreach (var root in Roots()) Refresh(root);
		}

		static void DestroyQueued()
		{
			for (int round = 0; round < 100 && toDestroy.Count > 0; round++)
			{
				var batch = toDestroy.ToList();
				toDestroy.Clear();
				foreach (var o in batch) DestroyNow(o);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is Component comp)
			{
				Kill(comp);
				comp.gameObject.components.Remove(comp);
				return;
			}
			var go = (GameObject)obj;
			var tree = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
			foreach (var g in tree)
				foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
					if (enabledState.Remove(mb)) Call(mb, "OnDisable");
			foreach (var g in tree)
				foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
					if (mb.awoken && !mb.destroyed) { mb.awoken = false; Call(mb, "OnDestroy"); }
			foreach (var g in tree)
			{
				foreach (var c in g.components) Kill(c);
				g.destroyed = true;
				objects.Remove(g);
			}
			go.transform.parentField?.children.Remove(go.transform);
		}

		static void Kill(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (enabledState.Remove(mb)) Call(mb, "OnDisable");
				if (mb.awoken) { mb.awoken = false; Call(mb, "OnDestroy"); }
				mb.StopAllCoroutines();
				behaviours.Remove(mb);
			}
			c.destroyed = true;
		}

		// ---- coroutines ----

		static bool Ready(Coroutine c)
		{
			if (c.waitingFor is Coroutine other) return other.done;
			if (c.waitingFor is WaitForSeconds) return Time.time + 1e-4f >= c.resumeAt;
			return frame > c.yieldFrame;
		}

		internal static void Advance(Coroutine c)
		{
			c.yieldFrame = frame;
			while (true)
			{
				if (c.done) return;
				if (c.stack.Count == 0) { Finish(c); return; }
				var top = c.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { LogException(e); Finish(c); return; }
				if (!moved) { c.stack.Pop(); continue; }
				var y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waitingFor = y;
				if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
				return;
			}
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			c.owner.coroutines.Remove(c);
		}

		// ---- calls by name, with exceptions logged and counted ----

		internal static MethodInfo FindMethod(Type type, string name, int parameters = 0)
		{
			if (methods.TryGetValue((type, name, parameters), out var found)) return found;
			for (var t = type; t != null && t != typeof(Component) && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			return methods[(type, name, parameters)] = found;
		}

		static object Call(Component c, string name, params object[] args)
		{
			var m = FindMethod(c.GetType(), name, args.Length);
			return m == null ? null : Call(c, m, args);
		}

		internal static object Call(Component c, MethodInfo m, params object[] args)
		{
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
		}

		static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { LogException(e); }
		}

		static void LogException(Exception e)
		{
			ExceptionCount++;
			Exceptions.Add(e.ToString());
			Print("Exception: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		internal static void Print(string line)
		{
			Output.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		/// <summary>Forgets every object, registration, preference and count.</summary>
		public static void Reset()
		{
			foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
			objects.Clear();
			behaviours.Clear();
			enabledState.Clear();
			scenes.Clear();
			prefabs.Clear();
			clips.Clear();
			playing.Clear();
			later.Clear();
			toDestroy.Clear();
			Resources.cache.Clear();
			PlayerPrefs.DeleteAll();
			pendingScene = null;
			activeScene = "";
			buildDepth = 0;
			buildingAsset = false;
			Time.time = 0;
			Input.held = Input.wasHeld = false;
			ExceptionCount = 0;
			Exceptions.Clear();
			Output.Clear();
			Random.InitState(1);
		}
	}
}
