// Stand-in for the Unity engine's player loop: lifecycle calls, coroutines, simulated time, scene
// loading, physics triggers and destroys. The start program (example/) drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds of game time one frame plays.</summary>
		public const float FrameTime = 1f / 60f;
		/// <summary>Builds the named scene's objects, as Unity would load them from the scene file.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Script execution order by class name (lower first; the rest are 0).</summary>
		public static Dictionary<string, int> ExecutionOrder = new Dictionary<string, int>();
		/// <summary>What the stand-ins showed (dialogs, pages, leaderboards) and what GUI.Label drew this frame.</summary>
		public static readonly List<string> Shown = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static readonly List<string> GuiLabels = new List<string>();
		public static bool QuitRequested;
		public static string LoadedScene;
		public static int frameCount;

		internal static double time, unscaledTime;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The objects of the loaded scenes, in the order they were made (no prefabs).</summary>
		public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(g => !g.destroyed && !g.isAsset).ToArray(); } }
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<BoxCollider> colliders = new List<BoxCollider>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> loadQueue = new List<MonoBehaviour>();
		static readonly List<Action> posted = new List<Action>();
		static readonly Dictionary<BoxCollider, HashSet<BoxCollider>> touching = new Dictionary<BoxCollider, HashSet<BoxCollider>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool loading;
		static int nextId;
		static string pendingScene;
		static AsyncOperation pendingOperation;

		/// <summary>Clears everything and loads the first scene, as the player does at launch.</summary>
		public static void Start(string firstScene)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components) Kill(c);
				go.destroyed = true;
			}
			objects.Clear(); behaviours.Clear(); colliders.Clear(); touching.Clear(); posted.Clear();
			destroyQueue.Clear(); Shown.Clear(); Errors.Clear(); GuiLabels.Clear();
			QuitRequested = false; time = unscaledTime = 0; frameCount = 0; Time.timeScale = 1;
			Input.Clear();
			Plugins.Reset();
			PlayerPrefs.Load();
			Load(firstScene);
		}

		/// <summary>Plays one frame. The input action runs first, as NGUI delivers the frame's taps.</summary>
		public static void Step(Action input = null)
		{
			frameCount++;
			unscaledTime += FrameTime;
			time += FrameTime * Time.timeScale;
			// Each frame's deltaTime is the fixed 1/60 s times timeScale in this stub, unlike
			// Unity, where it follows how long the last frame really took.
			Time.deltaTime = Time.smoothDeltaTime = FrameTime * Time.timeScale;

			if (input != null) Guard(input);
			Action[] callbacks = posted.ToArray();
			posted.Clear();
			foreach (Action a in callbacks) Guard(a);

			// Triggers are tested once per frame here; Unity steps physics on a fixed timestep,
			// which can run zero or several times in one frame.
			Triggers();

			foreach (MonoBehaviour mb in Live())
			{
				if (mb.started || !Runs(mb)) continue;
				mb.started = true;
				CallNamed(mb, "Start");
			}
			foreach (MonoBehaviour mb in Live())
				if (mb.started && Runs(mb)) CallNamed(mb, "Update");

			foreach (MonoBehaviour mb in Live())
			{
				if (mb.destroyed || !mb.go.activeInHierarchy) continue;
				foreach (Coroutine c in mb.routines.ToArray())
					if (!c.stopped && !c.endOfFrame && Ready(c)) Resume(mb, c);
				for (int i = 0; i < mb.invokes.Count; i++)
				{
					var inv = mb.invokes[i];
					if (time + 1e-9 < inv.next) continue;
					mb.invokes[i] = (inv.method, inv.next + inv.rate, inv.rate);
					CallNamed(mb, inv.method);
				}
			}

			GuiLabels.Clear();
			foreach (MonoBehaviour mb in Live())
				if (mb.started && Runs(mb)) CallNamed(mb, "OnGUI");

			foreach (MonoBehaviour mb in Live())
				foreach (Coroutine c in mb.routines.ToArray())
					if (c.endOfFrame && !c.stopped) { c.endOfFrame = false; Resume(mb, c); }

			Object[] doomed = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in doomed) DestroyNow(o);
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(g => g.destroyed);

			Input.Clear();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				Load(scene);
			}
		}

		/// <summary>Plays the given game seconds, stopping early if the program quits.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++) Step();
		}

		/// <summary>Runs an action at the start of the next frame, as a plugin answers from Java.</summary>
		public static void Post(Action action) { posted.Add(action); }

		public static void Show(string text)
		{
			Shown.Add(text);
			Console.Error.WriteLine("[shown] " + text);
		}

		internal static void RequestLoad(string scene, AsyncOperation operation)
		{
			pendingScene = scene;
			pendingOperation = operation;
		}

		static void Load(string scene)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad && !go.destroyed) DestroyNow(go);
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(g => g.destroyed);
			loading = true;
			try { SceneBuilder?.Invoke(scene); }
			finally { loading = false; }
			LoadedScene = scene;
			MonoBehaviour[] queued = loadQueue.ToArray();
			loadQueue.Clear();
			foreach (MonoBehaviour mb in queued.OrderBy(b => b.order).ThenBy(b => b.id))
			{
				if (mb.destroyed || mb.go.isAsset || !mb.go.activeInHierarchy) continue;
				Wake(mb);
			}
			if (pendingOperation != null) { pendingOperation.isDone = true; pendingOperation = null; }
		}

		/// <summary>Marks a tree as a prefab: an asset outside the scene whose scripts never run.</summary>
		public static void MakePrefab(GameObject go)
		{
			go.isAsset = true;
			foreach (Transform t in go.transform.children) MakePrefab(t.gameObject);
		}

		// ---- lifecycle ----

		static IEnumerable<MonoBehaviour> Live() { return behaviours.ToArray(); }

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && !mb.go.isAsset && mb.go.activeInHierarchy;
		}

		internal static void Attached(Component c, bool fresh)
		{
			// Only BoxCollider is tracked for triggers in this stub, while Unity also checks its
			// other collider shapes.
			if (c is BoxCollider box) colliders.Add(box);
			if (!(c is MonoBehaviour mb)) return;
			mb.id = nextId++;
			ExecutionOrder.TryGetValue(mb.GetType().Name, out mb.order);
			int at = behaviours.FindLastIndex(b => b.order <= mb.order) + 1;
			behaviours.Insert(at, mb);
			if (fresh) FillDefaults(mb);
			if (loading) loadQueue.Add(mb);
			else if (fresh && !mb.go.isAsset && mb.go.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; CallNamed(mb, "Awake"); }
			if (mb.enabled && !mb.destroyed) CallNamed(mb, "OnEnable");
		}

		internal static void Activate(GameObject go, bool active)
		{
			if (loading || go.isAsset) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				if (active) Wake(mb);
				else
				{
					if (mb.enabled && mb.awoken) CallNamed(mb, "OnDisable");
					mb.StopAll();
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Activate(child.gameObject, active);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				if (go.activeInHierarchy && !go.isAsset)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb && mb.enabled && mb.awoken) CallNamed(mb, "OnDisable");
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				go.transform.parent?.children.Remove(go.transform);
				foreach (Component c in go.components) Kill(c);
				go.destroyed = true;
			}
			else if (o is Component comp)
			{
				comp.gameObject.components.Remove(comp);
				Kill(comp);
			}
			else o.destroyed = true;
		}

		static void Kill(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb) mb.StopAll();
			if (c is BoxCollider box) { colliders.Remove(box); touching.Remove(box); }
		}

		/// <summary>Unity's deserialisation leaves no serialized array, list, string or plain
		/// [Serializable] class field null.</summary>
		static void FillDefaults(MonoBehaviour mb)
		{
			for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!IsSerialized(f) || f.GetValue(mb) != null) continue;
					Type ft = f.FieldType;
					if (ft.IsArray) f.SetValue(mb, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft == typeof(string)) f.SetValue(mb, "");
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(mb, Activator.CreateInstance(ft));
					else if (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(mb, Activator.CreateInstance(ft));
				}
			}
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField)))
				&& !typeof(Delegate).IsAssignableFrom(f.FieldType);
		}

		// ---- calls ----

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			if (methods.TryGetValue((type, name, parameters), out MethodInfo cached)) return cached;
			MethodInfo found = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			methods[(type, name, parameters)] = found;
			return found;
		}

		internal static void CallNamed(MonoBehaviour mb, string name, object argument = null)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, argument == null ? 0 : 1);
			if (m != null) Call(mb, m, argument == null ? null : new[] { argument });
		}

		internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator e) mb.Begin(null, e);
			}
			catch (TargetInvocationException ex) { Report(ex.InnerException); }
			catch (ArgumentException ex) { Report(ex); }
		}

		static void Guard(Action action)
		{
			try { action(); }
			catch (TargetInvocationException ex) { Report(ex.InnerException); }
			catch (Exception ex) { Report(ex); }
		}

		/// <summary>Logs an exception from a script as Unity's console does; the frame goes on.</summary>
		public static void Report(Exception ex)
		{
			Report(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace);
		}

		internal static void Report(string error)
		{
			Errors.Add(error);
			Console.Error.WriteLine(error);
		}

		// ---- coroutines ----

		static bool Ready(Coroutine c)
		{
			if (c.operation != null) return c.operation.isDone;
			return frameCount >= c.resumeFrame && time + 1e-9 >= c.resumeAt;
		}

		internal static void Resume(MonoBehaviour mb, Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { mb.routines.Remove(c); return; }
			}
			catch (Exception ex)
			{
				mb.routines.Remove(c);
				Report(ex);
				return;
			}
			if (c.stopped) { mb.routines.Remove(c); return; }
			object wait = c.routine.Current;
			c.operation = wait as AsyncOperation;
			c.endOfFrame = wait is WaitForEndOfFrame;
			c.resumeAt = wait is WaitForSeconds w ? time + w.seconds : 0;
			c.resumeFrame = frameCount + 1;
		}

		// ---- physics ----

		static void Triggers()
		{
			foreach (BoxCollider mover in colliders.ToArray())
			{
				if (mover.destroyed || mover.gameObject.GetComponent<Rigidbody>() == null) continue;
				HashSet<BoxCollider> now = new HashSet<BoxCollider>();
				if (Physics.Usable(mover))
					foreach (BoxCollider other in colliders)
						if (other != mover && Physics.Usable(other) && (mover.isTrigger || other.isTrigger) && Physics.Overlap(mover, other))
							now.Add(other);
				touching.TryGetValue(mover, out HashSet<BoxCollider> before);
				touching[mover] = now;
				foreach (BoxCollider other in now)
				{
					if (before != null && before.Contains(other)) continue;
					// Only OnTriggerEnter is ever sent in this stub; Unity also sends
					// OnTriggerStay while an overlap lasts and OnTriggerExit when it ends.
					SendTrigger(mover.gameObject, other);
					SendTrigger(other.gameObject, mover);
				}
			}
		}

		static void SendTrigger(GameObject go, Collider other)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && Runs(mb)) CallNamed(mb, "OnTriggerEnter", other);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
