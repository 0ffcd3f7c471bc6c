// Stand-in for the Unity engine (UnityEngine): objects, components and script messages, written from
// the calls of FlipBlack's scripts. Unity itself cannot be had here; Host.cs plays its player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditModeAttribute : Attribute { }

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

		/// <summary>
		/// Only a GameObject can be cloned here, and passing a component throws
		/// InvalidCastException. Unity instead clones the component's whole object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
			=> ((GameObject)original).Clone(position, rotation);

		/// <summary>
		/// The object counts as gone at once, so a bool test on it is false in the same frame,
		/// whereas Unity destroys it only after the current update loop. A component passed here
		/// throws InvalidCastException instead of being removed.
		/// </summary>
		public static void Destroy(Object obj) => Host.Destroy((GameObject)obj);
	}

	public sealed class GameObject : Object
	{
		public int layer;
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Host.Find(name);

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

		// Calls the method of that name on each script of this object; an IEnumerator method runs as a coroutine.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = script.GetType()
					.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
					.OrderBy(m => m.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1)
					.FirstOrDefault();
				if (method == null) continue;
				received = true;
				Host.Invoke(script, method, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour script && !prefab && !Host.loading)
				Host.Call(script, "Awake");
		}

		internal GameObject Clone(Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject(name + "(Clone)") { layer = layer };
			clone.components.Clear();
			foreach (Component component in components) clone.components.Add(component.CloneTo(clone));
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (MonoBehaviour script in clone.components.OfType<MonoBehaviour>()) Host.Call(script, "Awake");
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Camera camera => gameObject.camera;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();

		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);

		internal virtual Component CloneTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localPosition { get => position; set => position = value; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component CloneTo(GameObject owner)
		{
			Renderer copy = (Renderer)base.CloneTo(owner);
			copy.material = new Material { mainTexture = material.mainTexture };
			return copy;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
		public void SetTextureScale(string propertyName, Vector2 scale) => scales[propertyName] = scale;
		public Vector2 GetTextureOffset(string propertyName) => offsets.GetValueOrDefault(propertyName);
		public Vector2 GetTextureScale(string propertyName) => scales.GetValueOrDefault(propertyName, new Vector2(1, 1));
	}

	public class Collider : Component { }

	// The box of its object's transform: centre position, size localScale.
	public class BoxCollider : Collider { }

	// A perspective camera at its position looking straight down (-y), screen up = world +z.
	public class Camera : Component
	{
		public float fieldOfView = 60;

		/// <summary>
		/// Returns the first scene object that has any Camera, unlike Unity, which takes the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Host.Objects.Select(o => o.camera).FirstOrDefault(c => c != null);

		float HalfHeight => MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		float Aspect => (float)Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = (position.x / Screen.width * 2 - 1) * HalfHeight * Aspect;
			float z = (position.y / Screen.height * 2 - 1) * HalfHeight;
			return new Ray(transform.position, new Vector3(x, -1, z));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			float depth = -d.y;
			return new Vector3((d.x / (depth * HalfHeight * Aspect) + 1) * 0.5f * Screen.width,
				(d.z / (depth * HalfHeight) + 1) * 0.5f * Screen.height, depth);
		}
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Only writes the clip's name to standard error, and no sound plays, unlike Unity.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => Console.Error.WriteLine("[audio] " + clip?.name);
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored here, unlike Unity, which sizes the texture by them.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class GUISkin : Object { }

	public class GUIStyle
	{
		public string name;

		public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
	}

	public class GUIText : Component
	{
		public int fontSize;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
