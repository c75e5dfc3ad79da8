// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and MonoBehaviour.
// Only the members that src/ and the start program call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Unity's null check: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			GameObject copy = Cloner.Clone(source);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy) Engine.Activate(copy, true);
			// For a component original, the result is the first live component of that type on the
			// copy. When the object holds two of that type and the second is passed, this gives
			// the first one's clone, while Unity returns the clone of the component passed.
			return original is Component c ? copy.GetComponent(c.GetType()) : copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			Engine.destroyQueue.Add(obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || go.isAsset || !go.activeInHierarchy) continue;
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset, keepOnLoad;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		internal void SetActiveQuiet(bool value) { active = value; }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool before = activeInHierarchy;
			active = value;
			if (before != activeInHierarchy) Engine.Activate(this, activeInHierarchy);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public Component[] GetComponents(Type type) { return components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			Engine.Attached(c, true);
			return c;
		}

		/// <summary>Calls the named method on every script of this object, as Unity does.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour mb)) continue;
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName, value == null ? 0 : 1)
					?? (value == null ? null : Engine.FindMethod(c.GetType(), methodName, 0));
				if (m == null) continue;
				received = true;
				Engine.Call(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received) Engine.Report("SendMessage " + methodName + " has no receiver on " + name + "!");
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool enabledQuiet { set { isEnabled = value; } }
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && go.activeInHierarchy && !go.isAsset && mb.awoken)
					Engine.CallNamed(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public sealed class Coroutine
	{
		internal string name;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
		internal bool endOfFrame, stopped;
		internal AsyncOperation operation;
	}

	public class MonoBehaviour : Behaviour
	{
		internal int order, id;
		internal bool awoken, started;
		internal readonly List<Coroutine> routines = new List<Coroutine>();
		internal readonly List<(string method, double next, float rate)> invokes = new List<(string, double, float)>();

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			if (m == null) { Engine.Report("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			IEnumerator e;
			try { e = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value }); }
			catch (TargetInvocationException ex) { Engine.Report(ex.InnerException); return null; }
			return Begin(methodName, e);
		}
		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(null, routine); }

		internal Coroutine Begin(string routineName, IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				Engine.Report("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { name = routineName, routine = routine };
			routines.Add(c);
			Engine.Resume(this, c);
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in routines.ToArray())
				if (c.name == methodName) { c.stopped = true; routines.Remove(c); }
		}

		internal void StopAll()
		{
			foreach (Coroutine c in routines) c.stopped = true;
			routines.Clear();
			invokes.Clear();
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add((methodName, Engine.time + time, repeatRate));
		}
	}

	public class Transform : Component
	{
		Vector3 local, scale = Vector3.one, euler;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// This is a plain world rotation. It is not combined with parent rotations and has no link
		/// to localEulerAngles, whereas in Unity setting either one changes the other.
		/// </summary>
		public Quaternion rotation;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position, worldScale = lossyScale;
				bool wasActive = go.activeInHierarchy;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
				position = world;
				if (wasActive != go.activeInHierarchy) Engine.Activate(go, go.activeInHierarchy);
			}
		}

		internal void SetParentQuiet(Transform value) { parentTransform = value; value.children.Add(this); }

		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}
		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

		public Vector3 lossyScale { get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); } }

		public Vector3 position
		{
			// Parent rotation plays no part here, unlike Unity, which also rotates the local
			// offset by the parent's rotation. World position is the parent's position plus the
			// local offset scaled axis by axis by the parent's lossyScale. Example: a parent at
			// (1, 0, 0) with lossyScale (2, 2, 2) and local (3, 0, 0) gives (7, 0, 0).
			get { return parentTransform == null ? local : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, local); }
			set
			{
				if (parentTransform == null) { local = value; return; }
				Vector3 ps = parentTransform.lossyScale, d = value - parentTransform.position;
				local = new Vector3(Div(d.x, ps.x), Div(d.y, ps.y), Div(d.z, ps.z));
			}
		}

		public void Translate(Vector3 translation) { position = position + translation; }

		public Transform FindChild(string childName)
		{
			// This matches only a direct child's exact name. Unity's Transform.Find, of which
			// FindChild is the older name, also follows a path such as "a/b" through nested
			// children.
			foreach (Transform t in children) if (t.name == childName && !t.destroyed) return t;
			return null;
		}
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
	}

	/// <summary>Copies a GameObject tree as Unity's Instantiate does: serialized fields are copied and
	/// references into the original tree are pointed at the copy.</summary>
	static class Cloner
	{
		public static GameObject Clone(GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Value is Component c && !(c is Transform)) Engine.Attached(c, false);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActiveQuiet(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.SetParentQuiet(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Engine.IsSerialized(f)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (from is Behaviour b) ((Behaviour)to).enabledQuiet = b.enabled;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Any other reference, such as an instance of a plain serializable class, is handed
			// over as the same object, so original and copy share it. Unity's serializer gives the
			// copy its own instance.
			return value;
		}
	}
}
