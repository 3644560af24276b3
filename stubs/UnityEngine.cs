// A plain stand-in for the Unity engine (4.x API): what src/ and the host in example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized => this * (1 / magnitude);
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	internal N.Vector3 n => new N.Vector3(x, y, z);
	static string F(float v) => (Math.Round(v, 1) + 0.0).ToString("0.0");
	public override string ToString() => "(" + F(x) + ", " + F(y) + ", " + F(z) + ")";
}

public struct Quaternion
{
	N.Quaternion q;
	public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };
	public static Quaternion Euler(float x, float y, float z)
	{
		float r = (float)Math.PI / 180;
		return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r) };
	}
	public static Vector3 operator *(Quaternion rotation, Vector3 point)
	{
		N.Vector3 v = N.Vector3.Transform(point.n, rotation.q);
		return new Vector3(v.X, v.Y, v.Z);
	}
}

public struct Ray
{
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct Rect
{
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public class Object
{
	public string name;
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		// The cast makes a GameObject given as original throw, whereas Unity clones either a
		// GameObject or a component.
		GameObject source = ((Component)original).gameObject, copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
		foreach (Component c in source.components.Skip(1))
		{
			Component k = (Component)c.MemberwiseClone();
			k.gameObject = copy;
			copy.components.Add(k);
		}
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy.GetComponent(original.GetType());
	}
}

public class GameObject : Object
{
	public static List<GameObject> scene = new List<GameObject>();
	internal List<Component> components = new List<Component>();
	public string tag = "Untagged";
	public Transform transform;
	public GameObject(string name) { this.name = name; scene.Add(this); transform = AddComponent<Transform>(); }
	public T AddComponent<T>() where T : Component => (T)Add(typeof(T));
	Component Add(Type type)
	{
		foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			if (GetComponent(r.type) == null) Add(r.type);
		Component c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}
	public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
	public void SendMessage(string methodName) => SendMessage(methodName, null);
	public void SendMessage(string methodName, object value)
	{
		// A method name that no component has is skipped silently, whereas Unity's default
		// SendMessage logs an error.
		foreach (Component c in components.ToArray()) Call(c, methodName, value);
	}
	internal static void Call(Component c, string methodName, object value)
	{
		MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
	public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
	public Component GetComponent(Type type) => gameObject.GetComponent(type);
}

public class Behaviour : Component { }

public class MonoBehaviour : Behaviour
{
	internal static List<(float due, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();
	public void StartCoroutine(IEnumerator routine) => Resume(routine);
	internal static void Resume(IEnumerator routine)
	{
		if (routine.MoveNext()) waiting.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
	}
}

public class WaitForSeconds
{
	public float seconds;
	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
}

public class RequireComponent : Attribute
{
	public Type type;
	public RequireComponent(Type requiredComponent) => type = requiredComponent;
}

public class ExecuteInEditMode : Attribute { }
public class Rigidbody : Component { public Vector3 velocity; }
public class Collider : Component { }
public class SphereCollider : Collider { public float radius = 0.5f; }
public class Collision { public GameObject gameObject; }

public struct RaycastHit
{
	public float distance;
	public Collider collider;
}

public static class Physics
{
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
	{
		hit = new RaycastHit();
		N.Vector3 d = direction.normalized.n;
		// Only sphere colliders are tested, and the search has no distance limit, whereas Unity
		// hits colliders of every shape.
		foreach (SphereCollider s in GameObject.scene.SelectMany(g => g.components).OfType<SphereCollider>())
		{
			N.Vector3 m = (origin - s.transform.position).n;
			float b = N.Vector3.Dot(m, d), c = m.LengthSquared() - s.radius * s.radius;
			// A miss gives NaN, failing t >= 0.
			float t = -b - (float)Math.Sqrt(b * b - c);
			if (t >= 0 && (hit.collider == null || t < hit.distance)) hit = new RaycastHit { distance = t, collider = s };
		}
		return hit.collider != null;
	}
}

public class Camera : Behaviour
{
	public float fieldOfView = 60;
	public static Camera main => (Camera)GameObject.scene.FirstOrDefault(g => g.tag == "MainCamera")?.GetComponent(typeof(Camera));
	public Ray ScreenPointToRay(Vector3 point)
	{
		float h = (float)Math.Tan(fieldOfView * Math.PI / 360), w = h * Screen.width / Screen.height;
		Vector3 d = new Vector3((2 * point.x / Screen.width - 1) * w, (2 * point.y / Screen.height - 1) * h, 1);
		return new Ray(transform.position, transform.rotation * d);
	}
}

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
	public AudioClip clip;
	public float volume = 1;
	/// <summary>
	/// Prints a timestamped line and plays no sound.
	/// </summary>
	public void Play() => Console.WriteLine($"{Time.time:0.00} {gameObject.name} plays {clip.name} at volume {volume}");
}

public static class AudioListener { public static float volume = 1; }
public class GUITexture : Behaviour { }
/// <summary>
/// A fixed 1280 by 720 screen, whereas Unity reports the actual resolution.
/// </summary>
public static class Screen { public static int width = 1280, height = 720; }
public static class Time { public static float time; }

public static class Random
{
	static System.Random generator = new System.Random();
	public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
}

public static class Input
{
	public static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
	public static Vector2? click;
	public static bool GetButton(string buttonName) => held.Contains(buttonName);
	public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
}

public static class Application
{
	public static int loadedLevel;
	public static bool quitRequested;
	static int levelToLoad = -1;
	static HashSet<Component> started = new HashSet<Component>();
	public static void LoadLevel(int index) => levelToLoad = index;
	/// <summary>
	/// Only sets a flag that the host reads, whereas Unity closes the player.
	/// </summary>
	public static void Quit() => quitRequested = true;
	public static void OpenURL(string url) => Console.WriteLine("open " + url);
	// Not Unity's: runs one frame; physics sends the collision messages.
	public static void RunFrame(float deltaTime, Action physics)
	{
		foreach (Component c in GameObject.scene.SelectMany(g => g.components).Where(started.Add).ToArray())
			GameObject.Call(c, "Start", null);
		Time.time += deltaTime;
		// Coroutines resume before the physics step and Update, whereas Unity resumes them after
		// Update.
		foreach (var w in MonoBehaviour.waiting.ToArray())
			if (w.due <= Time.time && MonoBehaviour.waiting.Remove(w)) MonoBehaviour.Resume(w.routine);
		physics();
		Broadcast("Update");
		GUI.screen.Clear();
		// OnGUI runs once per frame here, whereas Unity calls it for each GUI event.
		Broadcast("OnGUI");
		Input.down.Clear();
		Input.click = null;
		if (levelToLoad < 0) return;
		GameObject.scene.Clear();
		started.Clear();
		MonoBehaviour.waiting.Clear();
		loadedLevel = levelToLoad;
		levelToLoad = -1;
	}

	static void Broadcast(string methodName)
	{
		foreach (GameObject g in GameObject.scene.ToArray()) g.SendMessage(methodName);
	}
}

public static class QualitySettings
{
	public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
	static int level;
	/// <summary>
	/// applyExpensiveChanges is ignored, and the index is stored without being applied.
	/// </summary>
	public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
	public static int GetQualityLevel() => level;
}

public class GUIStyle { }
public class GUISkin { }
public class GUILayoutOption { public float height; }

// Stands in for the screen: a line for each control drawn this frame.
public static class GUI
{
	public static GUISkin skin;
	public static List<string> screen = new List<string>();
	static bool Take(Rect position, string line)
	{
		screen.Add(line);
		if (Input.click == null || !position.Contains(Input.click.Value)) return false;
		Input.click = null;
		return true;
	}
	public static void Box(Rect position, string text) => screen.Add("box " + text);
	public static void Label(Rect position, string text, GUIStyle style) => screen.Add("label " + text);
	public static bool Button(Rect position, string text, GUIStyle style) => Take(position, "button " + text);
	public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
	{
		Vector2? click = Input.click;
		if (!Take(position, "slider")) return value;
		return leftValue + (rightValue - leftValue) * (click.Value.x - position.x) / position.width;
	}
}

public static class GUILayout
{
	static Rect area;
	public static void BeginArea(Rect screenRect) => area = screenRect;
	public static void EndArea() { }
	public static void BeginVertical() { }
	public static void EndVertical() { }
	public static GUILayoutOption Height(float height) => new GUILayoutOption { height = height };
	public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
	{
		// Buttons are stacked with no spacing, and the height comes from the first option, so a
		// call with no options throws here, whereas Unity lays the button out anyway.
		Rect r = new Rect(area.x, area.y, area.width, options[0].height);
		area.y += r.height;
		return GUI.Button(r, text, style);
	}
}
