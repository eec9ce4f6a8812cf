// A plain stand-in for Unity (no registry serves it): no rendering and no physics simulation. Engine is the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		public static implicit operator bool(Object target) => target != null && !Owner(target).destroyed;
		static Object Owner(Object target) => (target as Component)?.gameObject ?? target;
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = (GameObject)Owner(original), copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
			copy.components = source.components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? (T)(Object)copy : copy.GetComponent<T>();
		}
		/// <summary>
		/// Removal waits for the first Engine.Step whose time reaches t, even when t is 0, and only
		/// a GameObject is accepted. Unity takes any Object and destroys it at the end of the
		/// current frame.
		/// </summary>
		public static void Destroy(GameObject target, float t = 0) => Engine.Later(t, () => { Engine.objects.Remove(target); target.destroyed = true; });
		public static void DontDestroyOnLoad(Object target) => ((GameObject)Owner(target)).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform;
		internal List<Component> components = new();
		internal bool kept;
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		/// <summary>
		/// No Awake or OnEnable runs here; Unity calls them at once on an active GameObject.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}
		internal Component CopyTo(GameObject copy)
		{
			Component component = (Component)MemberwiseClone();
			component.gameObject = copy;
			return component;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// A plain field: a child's position does not follow its parent, unlike Unity.
		/// </summary>
		public Transform parent;
		/// <summary>
		/// Rotation keeps the raw, unnormalized offset to the target, where Unity stores a unit
		/// rotation.
		/// </summary>
		public void LookAt(Transform target) => rotation = new(target.position - position);
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine_Auto(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public class WaitForSeconds(float seconds)
	{
		public float seconds = seconds;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public void AddRelativeTorque(Vector3 torque) => angularVelocity += torque;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size;
		public Bounds bounds => new() { center = transform.position, extents = size * 0.5f };
	}

	public class SphereCollider : Collider
	{
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public bool Contains(Vector3 p) => Math.Abs(p.x - center.x) <= extents.x && Math.Abs(p.y - center.y) <= extents.y && Math.Abs(p.z - center.z) <= extents.z;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			// Hits come from sampling 100 points along the ray against axis-aligned boxes, not
			// from the exact shapes Unity tests, so a collider thinner than the gap between
			// samples can be missed.
			return Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<Collider>()
				.Any(c => c.enabled && !c.bounds.Contains(origin) && Enumerable.Range(1, 100).Any(i => c.bounds.Contains(origin + direction * (maxDistance * i / 100))));
		}
	}

	public class Animator : Component
	{
		public List<string> triggers = new();
		public void SetTrigger(string trigger) => triggers.Add(trigger);
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true until it is set back by hand; in Unity it turns false when the clip
		/// ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase
	{
		Began, Moved, Ended
	}

	public static class Input
	{
		public static Dictionary<string, float> axes = new();
		public static HashSet<string> keysDown = new(), keysUp = new();
		public static List<Touch> touches = new();
		public static int touchCount => touches.Count;
		public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);
		public static bool GetKeyDown(string key) => keysDown.Contains(key);
		public static bool GetKeyUp(string key) => keysUp.Contains(key);
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 800;
	}

	public static class Random
	{
		static System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static bool hasQuit;
		public static int loadedLevel;
		public static string loadedLevelName;
		public static void Quit() => hasQuit = true;
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Engine.Unload();
		}
	}

	public struct Vector2(float x, float y)
	{
		public float x = x, y = y;
		public static Vector2 zero => new(0, 0);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
	}

	public struct Vector3(float x, float y, float z)
	{
		public float x = x, y = y, z = z;
		public static Vector3 zero => new(0, 0, 0);
		public static Vector3 down => new(0, -1, 0);
		public static Vector3 back => new(0, 0, -1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion(Vector3 forward)
	{
		public Vector3 forward = forward;
		public static Quaternion identity => new(new(0, 0, 1));
	}

	public static class Engine
	{
		public static List<GameObject> objects = new();
		static List<(float due, Action act)> later = new();
		public static void Broadcast(string message) => Call(objects.ToList(), message);
		public static void Step(float delta)
		{
			Time.deltaTime = delta;
			Time.time += delta;
			List<GameObject> active = objects.Where(g => g.activeSelf).ToList();
			Call(active, "Update");
			Call(active, "LateUpdate");
			Input.keysDown.Clear();
			Input.keysUp.Clear();
			foreach (var due in later.Where(l => l.due <= Time.time).ToList())
			{
				later.Remove(due);
				due.act();
			}
		}
		internal static void Later(float delay, Action act) => later.Add((Time.time + delay, act));
		static void Call(List<GameObject> targets, string message)
		{
			foreach (MonoBehaviour script in targets.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
				script.GetType().GetMethod(message, Type.EmptyTypes)?.Invoke(script, null);
		}
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) Later((routine.Current as WaitForSeconds)?.seconds ?? 0, () => { if (objects.Contains(owner.gameObject)) Resume(owner, routine); });
		}
		internal static void Unload()
		{
			foreach (GameObject gone in objects.Where(g => !g.kept)) gone.destroyed = true;
			objects.RemoveAll(g => g.destroyed);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Application.loadedLevelName = sceneName;
			Engine.Unload();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
