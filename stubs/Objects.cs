// Stands in for the Unity engine's objects and components: only what the game's scripts and the
// player call. A new GameObject joins the loaded scene (PlayerLoop.objects).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public static GameObject Find(string name) => PlayerLoop.objects.Find(o => o.active && o.name == name);
		public static GameObject FindWithTag(string tag) => PlayerLoop.objects.Find(o => o.active && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();

		public bool active
		{
			get => gameObject.active;
			set => gameObject.active = value;
		}
	}

	public enum Space
	{
		Self
	}

	public class Transform : Component
	{
		/// <summary>
		/// Setting parent keeps localPosition, so the world position moves with the new parent,
		/// unlike Unity, which keeps the world position and recomputes the local one.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value);
		}

		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void Translate(Vector3 translation, Space relativeTo) => position += rotation * translation;

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	/// <summary>
	/// Has no enabled flag, unlike Unity; PlayerLoop runs a script whenever its game object is
	/// active.
	/// </summary>
	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate) => PlayerLoop.invokes.Add(new PlayerLoop.Invoke { behaviour = this, method = methodName, due = PlayerLoop.time + time, rate = repeatRate });
		public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
	}

	public class Camera : Behaviour
	{
		// Orthographic, one world unit to a screen pixel.
		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position + transform.right * (position.x - Screen.width / 2f) + transform.up * (position.y - Screen.height / 2f), transform.forward);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		// The axis-aligned box around the turned box.
		public override Bounds bounds
		{
			get
			{
				Quaternion r = transform.rotation;
				Vector3 a = r * new Vector3(size.x, 0, 0), b = r * new Vector3(0, size.y, 0), c = r * new Vector3(0, 0, size.z);
				Vector3 extent = new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
				return new Bounds(transform.position + r * center, extent);
			}
		}
	}

	public class Texture : Object
	{
	}

	public class GUISkin : Object
	{
	}
}
