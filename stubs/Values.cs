// Stand-in for the Unity engine (UnityEngine): values, time, input, screen, application, player
// prefs, physics, camera, textures, GUI and the placeholders for art and sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public void Normalize() { float m = magnitude; this = m > 1e-5f ? this / m : zero; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 left { get { return new Vector2(-1, 0); } }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// This has no components at all, so identity is an empty value and rotations carry
		/// nothing, unlike Unity's identity of (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		/// <summary>
		/// The upper bound is never returned here, since NextDouble stays below 1, whereas Unity's
		/// float Range can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.magnitude > 1);
				return v;
			}
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly List<Touch> current = new List<Touch>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static int touchCount { get { return current.Count; } }
		public static Touch[] touches { get { return current.ToArray(); } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static Vector3 mousePosition { get; private set; } = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		/// <summary>For the start program: a touch during the next frame (the mouse follows it).</summary>
		public static void SetTouch(float x, float y, TouchPhase phase)
		{
			current.Add(new Touch { position = new Vector2(x, y), phase = phase });
			mousePosition = new Vector3(x, y, 0);
		}
		/// <summary>For the start program: a key held during the next frame.</summary>
		public static void SetKey(KeyCode key) { keys.Add(key); }
		internal static void Clear() { current.Clear(); keys.Clear(); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 whatever the window, where Unity reports the device's
		/// screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public enum RuntimePlatform { Android }

	public class AsyncOperation { public bool isDone { get; internal set; } }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool runInBackground { get; set; }
		/// <summary>The app's data folder: here the working folder.</summary>
		public static string persistentDataPath { get { return System.IO.Directory.GetCurrentDirectory(); } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLoad(name, op);
			return op;
		}
		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.QuitRequested = true;
		}
		public static void OpenURL(string url) { Engine.Show("OpenURL " + url); }
	}

	/// <summary>Kept in a JSON file, so a saved game is there at the next start.</summary>
	public static class PlayerPrefs
	{
		/// <summary>Where the prefs are kept; the start program and tests choose it.</summary>
		public static string FilePath = "PlayerPrefs.json";
		static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();

		internal static void Load()
		{
			values = File.Exists(FilePath)
				? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
				: new Dictionary<string, JsonElement>();
		}
		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : 0;
		}
		public static string GetString(string key)
		{
			return values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";
		}
		public static void SetInt(string key, int value) { values[key] = JsonSerializer.SerializeToElement(value); }
		public static void SetString(string key, string value) { values[key] = JsonSerializer.SerializeToElement(value); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(values)); }
	}

	public static class Debug
	{
		public static readonly List<string> Lines = new List<string>();
		/// <summary>
		/// Messages are only kept in Lines, in order, while Unity writes them to its console and
		/// log.
		/// </summary>
		public static void Log(object message) { Lines.Add(message?.ToString()); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	// ---- physics: boxes; an orthographic ray runs along +z ----

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position + Vector3.Scale(transform.lossyScale, center);
			Vector3 s = Vector3.Scale(transform.lossyScale, size);
			Vector3 half = new Vector3(Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, Math.Abs(s.z) / 2);
			min = c - half;
			max = c + half;
		}
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		/// <summary>No physics simulation here: bodies stay where the scripts put them.</summary>
		public void AddForce(Vector3 force) { }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			BoxCollider best = null;
			float bestZ = float.MaxValue;
			foreach (BoxCollider c in Engine.colliders)
			{
				if (!Usable(c)) continue;
				c.Bounds(out Vector3 min, out Vector3 max);
				if (ray.origin.x < min.x || ray.origin.x > max.x || ray.origin.y < min.y || ray.origin.y > max.y) continue;
				// A box the ray starts inside still counts, because only max.z must be at or
				// beyond the origin, and the hit point is then clamped to the origin's z. Unity's
				// Raycast does not report a collider that contains the ray's origin.
				if (max.z < ray.origin.z || min.z - ray.origin.z > maxDistance || min.z > bestZ) continue;
				best = c;
				bestZ = min.z;
			}
			if (best == null) return false;
			hit.collider = best;
			hit.point = new Vector3(ray.origin.x, ray.origin.y, Math.Max(bestZ, ray.origin.z));
			return true;
		}

		internal static bool Usable(BoxCollider c)
		{
			return !c.destroyed && c.enabled && !c.gameObject.isAsset && c.gameObject.activeInHierarchy;
		}

		internal static bool Overlap(BoxCollider a, BoxCollider b)
		{
			a.Bounds(out Vector3 amin, out Vector3 amax);
			b.Bounds(out Vector3 bmin, out Vector3 bmax);
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}
	}

	/// <summary>Orthographic: the screen's height spans 2 × orthographicSize world units.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// These defaults differ from Unity's, which are an orthographicSize of 5 and a
		/// nearClipPlane of 0.3.
		/// </summary>
		public float orthographicSize = 1;
		public float nearClipPlane = -10;
		public RenderTexture targetTexture;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float k = 2 * orthographicSize / Screen.height;
			// Camera rotation is ignored and the view is taken as looking along +z. With
			// orthographicSize 1, each screen pixel spans 2 / 720 world units, so the top edge
			// (p.y 720, 360 pixels above the centre) maps to c.y + 1.
			return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), Vector3.forward);
		}
		/// <summary>No renderer here: a render leaves its target blank.</summary>
		public void Render() { }
	}

	// ---- textures: real PNG files of the right size, blank pixels ----

	public enum TextureFormat { ARGB32 }

	public class Texture : Object
	{
		public int width, height;
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		/// <summary>
		/// This copies nothing from RenderTexture.active, unlike Unity, so EncodeToPNG below writes
		/// zeroed rows whatever was rendered.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }

		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			MemoryStream header = new MemoryStream();
			WriteInt(header, width); WriteInt(header, height);
			header.Write(new byte[] { 8, 6, 0, 0, 0 });
			Chunk(png, "IHDR", header.ToArray());
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++) z.Write(row);
			}
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteInt(Stream s, int v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }); }

		static void Chunk(Stream s, string type, byte[] data)
		{
			WriteInt(s, data.Length);
			byte[] body = new byte[4 + data.Length];
			System.Text.Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			s.Write(body);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteInt(s, (int)~crc);
		}
	}

	// ---- immediate GUI: what is drawn is kept for the start program to show ----

	public enum TextAnchor { UpperLeft }
	public class GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}
	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.GuiLabels.Add(string.Format("{0} (at {1},{2}, size {3})", text, position.x, position.y, style.fontSize));
		}
	}

	// ---- art and sound placeholders: a sprite or clip is just its name ----

	public class Sprite : Object { public Sprite(string name) { this.name = name; } }
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class Animator : Behaviour { }
	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}
	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true until Stop, since no clip ever finishes here, while in Unity it
		/// turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
