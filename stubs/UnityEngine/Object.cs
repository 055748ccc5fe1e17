// A stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsGone { get { return destroyed; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsGone; }

		// A destroyed object compares equal to null and converts to false, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name, where Unity's ToString adds the object's type in brackets after it.
		/// </summary>
		public override string ToString() { return name; }

		// Clones a game object, or the game object of a component, with its children; returns the
		// same kind of thing it was given.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject clone = Clone(source, null, map);
			foreach (var pair in map)
				if (pair.Key is Component from)
					CopyFields(from, (Component)pair.Value, map);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			var made = new List<GameObject>();
			clone.Collect(made);
			foreach (var go in made)
				foreach (var b in go.Behaviours())
					Engine.Awake(b);
			return map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.position = source.transform.position;
			go.transform.rotation = source.transform.rotation;
			go.transform.localScale = source.transform.localScale;
			if (parent != null) go.transform.parent = parent;
			foreach (var comp in source.components)
				if (!(comp is Transform))
					map[comp] = go.AddComponentUnawakened(comp.GetType());
			foreach (var child in source.transform.children)
				Clone(child.gameObject, go.transform, map);
			return go;
		}

		// Unity copies what it serializes: a script's public fields (arrays as new arrays), and all
		// of an engine component's state. References into the cloned hierarchy point at the clone.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || (!engineType && (!f.IsPublic || f.IsNotSerialized))) continue;
					object v = f.GetValue(from);
					if (v is Array a && !engineType)
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object o && map.TryGetValue(o, out var m)) copy.SetValue(m, i);
						v = copy;
					}
					else if (v is Object o && map.TryGetValue(o, out var m)) v = m;
					f.SetValue(to, v);
				}
			}
			if (to is Renderer r) r.material = new Material(r.material);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj) Engine.QueueDestroy(obj, Time.time + t);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool template;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponentUnawakened(typeof(Transform));
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		internal Component AddComponentUnawakened(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.go = this;
			if (c is MonoBehaviour)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (f.FieldType.IsArray && f.GetValue(c) == null && !f.IsNotSerialized)
						f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			components.Add(c);
			return c;
		}

		// A scene that the host is building gets Awake after it is built; otherwise it comes at once.
		public Component AddComponent(Type type)
		{
			var c = AddComponentUnawakened(type);
			if (c is MonoBehaviour b) Engine.Awake(b);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (var c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject FindWithTag(string tag)
		{
			foreach (var go in Engine.objects)
				if (go.tag == tag && go) return go;
			return null;
		}

		internal IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour b) yield return b;
		}

		internal void Collect(List<GameObject> all)
		{
			all.Add(this);
			foreach (var child in transform.children) child.gameObject.Collect(all);
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		internal override bool IsGone { get { return destroyed || go.destroyed; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Renderer renderer { get { return go.renderer; } }
		public Animation animation { get { return go.animation; } }
		public Camera camera { get { return go.camera; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: setting it calls nothing, while in Unity enabling or
		/// disabling a behaviour calls its OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(System.Collections.IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Transform : Component
	{
		Vector3 pos;
		/// <summary>
		/// Setting rotation turns only this transform; unlike Unity, its children keep their world
		/// positions and rotations.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		// World position; moving a transform carries its children with it.
		public Vector3 position
		{
			get { return pos; }
			set
			{
				Vector3 delta = value - pos;
				pos = value;
				foreach (var child in children) child.position += delta;
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - pos); }

		public Transform Find(string childName)
		{
			foreach (var child in children)
				if (child.name == childName && child) return child;
			return null;
		}
	}
}
