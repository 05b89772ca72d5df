// Stand-in for the Unity engine (UnityEngine): a plain host that lets the game's scripts run outside Unity.
// Scene.Frame is the engine's frame; only the members the game's code calls are here.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StbImageSharp;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

		public static void Destroy(Object obj, float t = 0f) => Scene.doomed.Add((obj, Time.time + t));

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Copies only the source object's own components, each by MemberwiseClone, so
			// reference fields stay shared. The clone is always active and has no parent. Unity
			// also copies children and keeps the source's active flag.
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			foreach (Component component in source.components.Skip(1))
			{
				var copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return original is GameObject ? (T)(Object)clone : (T)(Object)clone.components[source.components.IndexOf((Component)(Object)original)];
		}

		public static Object FindObjectOfType(System.Type type) => FindObjectsOfType(type).FirstOrDefault();

		public static Object[] FindObjectsOfType(System.Type type)
		{
			Object[] found = Scene.Live().Where(type.IsInstanceOfType).ToArray();
			var typed = (Object[])System.Array.CreateInstance(type, found.Length);
			found.CopyTo(typed, 0);
			return typed;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Scene.objects.Add(this);
		}

		/// <summary>
		/// Only sets the flag, whereas Unity also runs OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// Awake waits for the next Scene.Frame here, whereas Unity runs Awake on an active object
		/// inside AddComponent.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Checks no active flags on itself or its children, unlike Unity, whose default skips
		/// inactive objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? Scene.objects.Where(o => o.transform.parent == transform).Select(o => o.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public static GameObject FindGameObjectWithTag(string tag) => Scene.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: giving the transform a parent does not make its position follow the
		/// parent, unlike Unity's world position.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		public void Translate(Vector3 translation) => position = position + rotation * translation;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => ((Numerics.Vector3)(a - b)).Length();

		public static implicit operator Numerics.Vector3(Vector3 v) => new Numerics.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		Numerics.Quaternion value;
		Quaternion(Numerics.Quaternion value) { this.value = value; }

		public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

		public static Quaternion LookRotation(Vector3 forward)
		{
			Numerics.Vector3 f = Numerics.Vector3.Normalize(forward);
			Numerics.Vector3 right = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(Vector3.up, f));
			Numerics.Vector3 up = Numerics.Vector3.Cross(f, right);
			return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(new Numerics.Matrix4x4(
				right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
			new Quaternion(Numerics.Quaternion.Slerp(a.value, b.value, System.Math.Clamp(t, 0f, 1f)));

		public static Vector3 operator *(Quaternion rotation, Vector3 point) => Numerics.Vector3.Transform(point, rotation.value);
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		public static string persistentDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
		public static string dataPath = System.Environment.CurrentDirectory;
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		public static CursorLockMode lockState;
		public static bool visible = true;
	}

	public enum KeyCode { I, O }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Scene.keys.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Starts playing with or without a clip and never stops on its own, unlike Unity, where
		/// isPlaying turns false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		internal byte[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>Decodes PNG or JPEG bytes; the texture takes the image's size and pixels, or stays as it was.</summary>
		public bool LoadImage(byte[] data)
		{
			try
			{
				ImageResult image = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
				(width, height, pixels) = (image.Width, image.Height, image.Data);
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
	}

	/// <summary>The host's side of the engine: the scene's objects and the frame that runs them.</summary>
	public static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

		internal static IEnumerable<Component> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();

		/// <summary>Advances Time by delta at the time scale with these keys pressed, runs Awake and Start once
		/// for behaviours new to the scene, then Update on each enabled one, then destroys what is due.</summary>
		public static void Frame(float delta, params KeyCode[] pressed)
		{
			Time.deltaTime = delta * Time.timeScale;
			Time.time += Time.deltaTime;
			keys.Clear();
			keys.UnionWith(pressed);
			List<MonoBehaviour> live = Live().OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in live.Where(b => awoken.Add(b)).ToList())
				Call(behaviour, "Awake");
			foreach (MonoBehaviour behaviour in live.Where(b => b.enabled && started.Add(b)).ToList())
				Call(behaviour, "Start");
			foreach (MonoBehaviour behaviour in live.Where(b => b && b.enabled))
				Call(behaviour, "Update");
			foreach ((Object obj, float at) in doomed.Where(d => d.at <= Time.time).ToList())
			{
				doomed.Remove((obj, at));
				Remove(obj);
			}
		}

		/// <summary>Empties the scene and sets Time back to its start.</summary>
		public static void Clear()
		{
			objects.ToList().ForEach(Remove);
			doomed.Clear();
			(Time.time, Time.deltaTime, Time.timeScale) = (0f, 0f, 1f);
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				gameObject.components.ForEach(c => c.destroyed = true);
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}

		static void Call(MonoBehaviour behaviour, string method) =>
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes)?.Invoke(behaviour, null);
	}
}
