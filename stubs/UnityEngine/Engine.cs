// Stand-in for the part of the Unity player that the game needs to run here: scenes registered by
// name, the frame step (Start, FixedUpdate, Update, triggers, OnGUI, destruction, level switch),
// box triggers, held keys and queued clicks, and a log of what the game does for the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public record Control(string kind, string text, string style, Rect rect);

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static List<Control> drawing = new List<Control>();
		static string nextLevel;
		static (float x, float y)? click, clicking;

		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		public static readonly List<string> log = new List<string>();
		public static event Action<string> Reported;
		public static bool quit;
		public static string level { get; private set; }
		public static IReadOnlyList<Control> drawn { get; private set; } = new List<Control>();

		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>
		/// A fresh start of the player: the first scene is loaded and its first frame run.
		/// </summary>
		public static void Start(string firstLevel)
		{
			log.Clear();
			heldKeys.Clear();
			quit = false;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Load(firstLevel);
			Step();
		}

		public static void Report(string line)
		{
			log.Add(line);
			Reported?.Invoke(line);
		}

		/// <summary>
		/// The host's click at a point of the screen, taken on the next OnGUI pass.
		/// </summary>
		public static void Click(float x, float y)
		{
			click = (x, y);
		}

		/// <summary>
		/// Keeps an object, such as a prefab, out of the scene.
		/// </summary>
		public static void KeepOutOfScene(GameObject gameObject)
		{
			objects.Remove(gameObject);
		}

		public static T Find<T>() where T : Component
		{
			foreach (GameObject o in objects)
				if (o.GetComponent<T>() is T found)
					return found;
			return null;
		}

		public static void Step()
		{
			foreach (Component c in Live().ToList())
				if (c is MonoBehaviour && started.Add(c))
					Call(c, "Start");
			List<Component> live = Live().Where(started.Contains).ToList();
			Send(live, "FixedUpdate");
			Send(live, "Update");
			// Trigger messages are sent here after Update, while Unity sends them in the physics
			// step that follows FixedUpdate, before Update.
			Triggers();
			clicking = click;
			click = null;
			drawing = new List<Control>();
			Send(live, "OnGUI");
			drawn = drawing;
			clicking = null;
			foreach (Object o in toDestroy)
				Remove(o);
			toDestroy.Clear();
			if (nextLevel != null)
				Load(nextLevel);
		}

		static IEnumerable<Component> Live()
		{
			return objects.Where(o => o.active && !o.destroyed).SelectMany(o => o.components);
		}

		static void Send(List<Component> components, string method)
		{
			foreach (Component c in components)
				if (c.gameObject.active && !c.destroyed)
					Call(c, method);
		}

		static void Call(Component c, string method, params object[] args)
		{
			if (!methods.TryGetValue((c.GetType(), method), out MethodInfo m))
				methods[(c.GetType(), method)] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void Load(string name)
		{
			nextLevel = null;
			foreach (GameObject o in objects.ToList())
				Remove(o);
			objects = new List<GameObject>();
			started.Clear();
			touching.Clear();
			toDestroy.Clear();
			level = name;
			Report("scene: " + name);
			scenes[name]();
		}

		internal static void RequestLevel(string name)
		{
			if (scenes.ContainsKey(name))
				nextLevel = name;
			else
				Report("error: level '" + name + "' is not in the build");
		}

		internal static void Add(GameObject gameObject)
		{
			objects.Add(gameObject);
		}

		internal static void Destroy(Object obj)
		{
			toDestroy.Add(obj);
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				foreach (Component c in gameObject.components)
					c.destroyed = true;
				objects.Remove(gameObject);
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}

		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// The copy keeps the original's name, unlike Unity, which appends "(Clone)".
			// Components are copied field by field, so fields that hold lists or other reference
			// objects stay shared with the original.
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			foreach (Component c in original.components)
				if (!(c is Transform))
					copy.Attach(c.Clone());
			foreach (Component c in copy.components)
				foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (field.GetValue(c) is Component reference && reference.gameObject == original)
						field.SetValue(c, copy.components[original.components.IndexOf(reference)]);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		internal static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that was never defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return objects.Where(o => o.active && !o.destroyed && o.tag == tag).ToArray();
		}

		internal static IEnumerable<BoxCollider> Boxes()
		{
			return Live().OfType<BoxCollider>();
		}

		/// <summary>
		/// Trigger enter and exit between overlapping boxes where one is a trigger, called by name on
		/// every component of both objects.
		/// </summary>
		static void Triggers()
		{
			List<BoxCollider> boxes = Boxes().ToList();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			// Any two overlapping boxes where one is a trigger count, with no Rigidbody needed,
			// unlike Unity, where one of the two objects must have a Rigidbody for trigger
			// messages to be sent.
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach ((BoxCollider a, BoxCollider b) in now.Except(touching).ToList())
				Touch(a, b, "OnTriggerEnter");
			foreach ((BoxCollider a, BoxCollider b) in touching.Except(now).ToList())
				Touch(a, b, "OnTriggerExit");
			touching = now;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			for (int i = 0; i < 3; i++)
				if (MathF.Abs(a.transform.position[i] - b.transform.position[i]) * 2 >= a.size[i] + b.size[i])
					return false;
			return true;
		}

		static void Touch(BoxCollider a, BoxCollider b, string method)
		{
			foreach (Component c in a.gameObject.components.ToList())
				Call(c, method, b);
			foreach (Component c in b.gameObject.components.ToList())
				Call(c, method, a);
		}

		internal static void Draw(string kind, Rect rect, string text, GUIStyle style)
		{
			drawing.Add(new Control(kind, text, style.name, rect));
		}

		internal static bool TakeClick(Rect rect)
		{
			if (clicking == null || !rect.Contains(clicking.Value.x, clicking.Value.y))
				return false;
			clicking = null;
			return true;
		}
	}
}
