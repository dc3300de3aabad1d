// Stand-in for Unity's scene objects (UnityEngine, the host, not rebuilt): objects, components and
// transforms, with the Instantiate, Destroy and Find rules that the scripts rely on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) => Alive(a) ? (object)a == b : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		static bool Alive(Object o) => (object)o != null && !o.destroyed;

		public static Object Instantiate(Object original)
		{
			Transform t = original is GameObject g ? g.transform : ((Component)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		// Copies the hierarchy and each component's fields; references into the copied hierarchy
		// are pointed at their copies. The copy keeps the original's active state.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
			GameObject copy = Copy(source, null, copies);
			foreach (Component c in copies.Values.OfType<Component>())
				for (Type type = c.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object mapped))
							f.SetValue(c, mapped);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.roots.Add(copy.transform);
			Engine.Wake(copy);
			return copies[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = (GameObject)source.MemberwiseClone();
			copies[source] = copy;
			copy.components = source.components.Select(c =>
			{
				// MemberwiseClone copies every field as it is, private ones included, and a list
				// or array field is shared with the original. Unity's Instantiate copies only
				// serialized fields: it gives the others their initial values and gives serialized
				// lists and arrays their own copies.
				var cc = (Component)c.MemberwiseClone();
				if (cc is MonoBehaviour b) b.awoken = b.started = false;
				return (Component)(copies[c] = cc);
			}).ToList();
			copy.transform = (Transform)copies[source.transform];
			copy.transform.up = parent;
			copy.transform.children = source.transform.children.Select(t => Copy(t.gameObject, copy.transform, copies).transform).ToList();
			return copy;
		}

		// Takes effect at the end of the frame; a Transform is refused, as in Unity.
		public static void Destroy(Object o)
		{
			if (o is Transform)
				Engine.Error("Can't destroy Transform component of '" + o.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
			else if (o)
				Engine.doomed.Add(o);
		}

		public static T[] FindObjectsOfType<T>() where T : Object => (T[])FindObjectsOfType(typeof(T));

		// The array's element type is the type asked for, so it casts to that array type.
		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.All(true).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			var result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { owner = this };
			components.Add(transform);
			Engine.roots.Add(transform);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		internal bool activeInHierarchy => active && (transform.up == null || transform.up.gameObject.activeInHierarchy);
		public void SetActive(bool value) { active = value; Engine.Wake(this); }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { owner = this };
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		// Active objects only; a path such as "UI Root/Timer" goes down from an object of the first name.
		public static GameObject Find(string path) => Engine.Find(path, true);
		/// <summary>
		/// A tag that was never defined only gives null in this stub. Unity throws for a tag that
		/// is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.All(true).FirstOrDefault(g => g.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public string tag => owner.tag;
		public override string name { get => owner.name; set => owner.name = value; }
		public T GetComponent<T>() => owner.GetComponent<T>();
		public Component GetComponent(string type) => owner.GetComponent(type);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so turning it on or off here calls no OnEnable or OnDisable. In
		/// Unity, setting enabled calls them.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print(object message) => Debug.Log(message);
		public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);
	}

	public class Transform : Component
	{
		internal Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get => up;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				(up == null ? Engine.roots : up.children).Remove(this);
				up = value;
				(up == null ? Engine.roots : up.children).Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position
		{
			get => up == null ? localPosition : up.position + up.rotation * localPosition;
			set => localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
		}
		public Quaternion rotation
		{
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

		// A path relative to this transform; hidden children are found too.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null)
					return null;
			return t;
		}
		public Transform FindChild(string path) => Find(path);
	}
}
