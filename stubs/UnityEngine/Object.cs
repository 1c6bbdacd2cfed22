// Stand-in for the Unity engine (UnityEngine), which no package registry serves: the object model
// that the game's scripts use, with Unity's null check for destroyed objects.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// As in Unity, the object goes at the end of the frame; from then on it compares equal to null.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		/// <summary>
		/// Puts a copy of the original object, with copies of its components, into the scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate((GameObject)original, position, rotation);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o && this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public Transform transform { get; }

		public bool activeSelf => active;

		/// <summary>
		/// A new object goes into the scene being built, as in Unity.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		/// <summary>
		/// Public GUIStyle fields are created as Unity's serializer creates them, named after the field.
		/// </summary>
		internal void Attach(Component component)
		{
			component.gameObject = this;
			component.name = name;
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle { name = field.Name });
			components.Add(component);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.FindGameObjectsWithTag(tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger { get; set; }
	}

	/// <summary>
	/// An axis-aligned box around its object's position; the object's rotation is not applied.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Reported to the host only while the listener is audible.
		/// </summary>
		public void Play()
		{
			if (AudioListener.volume > 0)
				Engine.Report("sound: " + name);
		}
	}

	public class AudioListener : Component
	{
		public static float volume { get; set; } = 1;
	}
}
