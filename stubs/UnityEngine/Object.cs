// Stand-in for Unity's UnityEngine: objects, game objects and components. Plain: no renderer and
// no physics simulation; the host builds the scene and runs the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		static bool Gone(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : (object)a == b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		internal Object Copy() => (Object)MemberwiseClone();

		/// <summary>
		/// Only a GameObject can be copied here and the rotation is ignored; Unity copies any
		/// Object and applies the rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => ((GameObject)original).Clone(position);
		public static void Destroy(Object obj) => Destroy(obj, 0);
		// At the end of the frame in which t scaled seconds have passed.
		public static void Destroy(Object obj, float t) => Engine.doomed.Add(((GameObject)obj, Engine.clock + t));
		public static Object FindObjectOfType(Type type) =>
			Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true, kept;
		public bool activeSelf { get; private set; } = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		internal bool live => inScene && activeSelf && !destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (live && c is MonoBehaviour b) b.Enable();
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			if (!inScene) return;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				if (value) b.Enable(); else b.Call("OnDisable");
		}

		public void SendMessage(string method) => SendMessage(method, null);
		/// <summary>
		/// A message no component handles is dropped silently here, where Unity's default logs an
		/// error.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			foreach (var c in components.ToList()) c.Call(method, value);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);

		// Copies the components with their field values, as Unity copies a prefab.
		internal GameObject Clone(Vector3 position)
		{
			var copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = false };
			copy.transform.position = position;
			foreach (var c in components.Where(c => !(c is Transform))) copy.Attach((Component)c.Copy());
			copy.SetActive(activeSelf);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Camera camera => GetComponent<Camera>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);

		// Calls the method by name, private too, with or without its argument as it is written.
		internal void Call(string method, object arg = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		float angle;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			// A null parent throws here, and an old parent keeps the child in its list; Unity
			// detaches on null. Children also do not follow their parent's position, unlike in
			// Unity.
			set { parentTransform = value; value.children.Add(this); }
		}
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Only the z angle is kept; x and y are ignored, unlike Unity.
		/// </summary>
		public void Rotate(float x, float y, float z) => angle += z;

		// In local space, where a turn about z turns the direction, unless World is asked for.
		public void Translate(Vector3 v, Space relativeTo = Space.Self)
		{
			double r = relativeTo == Space.World ? 0 : angle * Math.PI / 180;
			position.x += (float)(v.x * Math.Cos(r) - v.y * Math.Sin(r));
			position.y += (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r));
			position.z += v.z;
		}
	}

	public enum Space { World, Self }

	public class MonoBehaviour : Component
	{
		bool awake;
		internal bool started;
		List<IEnumerator> routines;

		internal void Enable()
		{
			if (!awake)
			{
				awake = true;
				Engine.behaviours.Add(this);
				Call("Awake");
			}
			Call("OnEnable");
		}

		// Runs to the first yield at once, then on after the Updates of the frames that follow.
		public void StartCoroutine(IEnumerator routine)
		{
			(routines ??= new List<IEnumerator>()).Add(routine);
			Step(routine);
		}
		public void StopAllCoroutines() => routines?.Clear();

		void Step(IEnumerator routine)
		{
			if (!routine.MoveNext()) routines.Remove(routine);
			else if (routine.Current is WaitForSeconds wait) wait.due = Engine.clock + wait.seconds;
		}

		internal void RunRoutines()
		{
			if (routines == null) return;
			foreach (var r in routines.ToList())
				if (routines.Contains(r) && !(r.Current is WaitForSeconds wait && wait.due > Engine.clock)) Step(r);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal double due;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Camera : Component { }
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		// What one physics step (0.02 s) of Unity's default force mode adds, at mass 1.
		public void AddForce(float x, float y, float z) => velocity = new Vector3(velocity.x + x * 0.02f, velocity.y + y * 0.02f, velocity.z + z * 0.02f);
	}

	public class Collision
	{
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		public Collision(GameObject other) { gameObject = other; }
	}
}
