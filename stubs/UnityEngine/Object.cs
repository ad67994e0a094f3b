// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy.
// It lets the game's scripts run on .NET; it is not Unity. Only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;
		internal float destroyAt = -1f;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		/// <summary>Destroys the object at the end of this frame (or after t seconds of game time).</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			obj.destroyAt = Engine.gameTime + t;
			Engine.pendingDestroy.Add(obj);
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, go => { go.transform.position = position; go.transform.rotation = rotation; });
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		/// <summary>
		/// Any string is taken as a tag in this stub, unlike Unity, which throws when a tag that is
		/// not defined in the project is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		[Obsolete("Use activeSelf or SetActive")]
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		/// <summary>Activating runs Awake and OnEnable of the scripts it wakes; deactivating runs OnDisable (the object already
		/// inactive, as in Unity) and stops their coroutines.</summary>
		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (!value && was) Engine.Deactivate(this, was);
			if (value && activeInHierarchy && !Engine.loading) Engine.Activate(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : class
		{
			var found = new List<T>();
			Engine.Walk(this, go => go.activeInHierarchy, go => { foreach (Component c in go.components) if (c is T) found.Add(c as T); });
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.loading && activeInHierarchy) Engine.Activate(this);
			return c;
		}

		/// <summary>Calls the named method on every script of this object.</summary>
		public void SendMessage(string method, object value) { Engine.Send(this, method, value); }

		/// <summary>The first active object with this name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Alive()) if (go.activeInHierarchy && go.name == name) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.Alive()) if (go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		[Obsolete("Use gameObject.SetActive")]
		public bool active { get { return gameObject.activeInHierarchy; } set { gameObject.SetActive(value); } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }

		/// <summary>Copies this component's state onto a fresh copy; the engine then re-points references.</summary>
		internal virtual void CopyTo(Component copy)
		{
			for (Type t = GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (this is MonoBehaviour && t.Namespace != "UnityEngine" && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsInitOnly && t.Namespace == "UnityEngine") continue;
					object v = f.GetValue(this);
					if (v is Array && !(v is byte[])) v = ((Array)v).Clone();
					else if (v is Material) v = ((Material)v).Copy();
					f.SetValue(copy, v);
				}
			}
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				var mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && gameObject.activeInHierarchy && !destroyed) Engine.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	/// <summary>A rotation about z, a position and a scale, each relative to the parent.</summary>
	public sealed class Transform : Component, IEnumerable
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		internal float localAngle;

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 world = position;
				float angle = worldAngle;
				Vector3 scale = lossyScale;
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
				localAngle = angle - (value != null ? value.worldAngle : 0f);
				Vector3 ps = value != null ? value.lossyScale : Vector3.one;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		/// <summary>A direct child by name, or a path of names "a/b".</summary>
		public Transform Find(string name)
		{
			Transform at = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in at.children) if (c.gameObject.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				at = next;
			}
			return at;
		}

		internal float worldAngle { get { return localAngle + (parentValue != null ? parentValue.worldAngle : 0f); } }
		public Vector3 lossyScale
		{
			get
			{
				if (parentValue == null) return localScale;
				Vector3 p = parentValue.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		public Vector3 position
		{
			get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
			set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}

		/// <summary>
		/// The setter keeps only the z angle of the given rotation, unlike Unity, which keeps the
		/// whole rotation.
		/// </summary>
		public Quaternion rotation
		{
			get { return Quaternion.Euler(0, 0, worldAngle); }
			set { localAngle = value.eulerAngles.z - (parentValue != null ? parentValue.worldAngle : 0f); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			return position + Turn(new Vector3(p.x * s.x, p.y * s.y, p.z * s.z), worldAngle);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 v = Turn(p - position, -worldAngle);
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return Turn(d, worldAngle); }

		/// <summary>
		/// Both overloads add only the z angle to the local angle; x and y are ignored, unlike
		/// Unity, which turns about all three axes.
		/// </summary>
		public void Rotate(Vector3 euler) { localAngle += euler.z; }
		public void Rotate(float x, float y, float z) { localAngle += z; }
		/// <summary>Moves along the object's own axes, as Unity's default Space.Self does.</summary>
		public void Translate(Vector3 t) { position = position + TransformDirection(t); }

		/// <summary>Hangs this under a parent keeping its local values (for copies).</summary>
		internal void AttachRaw(Transform newParent)
		{
			parentValue = newParent;
			newParent.children.Add(this);
		}

		internal static Vector3 Turn(Vector3 v, float degrees)
		{
			double a = degrees * Math.PI / 180.0;
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			if (Math.Abs(c) < 1e-6f) c = 0; if (Math.Abs(s) < 1e-6f) s = 0;
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		internal override void CopyTo(Component copy)
		{
			var t = (Transform)copy;
			t.localPosition = localPosition; t.localScale = localScale; t.localAngle = localAngle;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> routines = new List<Coroutine>();

		/// <summary>Runs the routine up to its first yield now, then on each frame as its yields allow.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }
		/// <summary>As in Unity, a name stops only the routines started by that name (the scripts start none by name).</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in routines) if (c.name == methodName) c.done = true;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in routines) c.done = true; }
	}

	public sealed class Coroutine
	{
		internal readonly IEnumerator routine;
		internal readonly string name;
		internal object waitingOn;
		internal int frame;
		internal float resumeAt;
		internal bool done;

		internal Coroutine(IEnumerator routine, string name) { this.routine = routine; this.name = name; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
