// Stand-in of the game engine's object model (UnityEngine): objects, game objects, components, transforms
// and messages. The engine cannot be had here; the scene lives in memory and play/ drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("play")]
[assembly: InternalsVisibleTo("tests")]

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool Dead => destroyed;

		public static implicit operator bool(Object o) => !(o is null) && !o.Dead;
		static object Alive(Object o) => o ? o : null;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(Alive(a), Alive(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));

		public static T FindObjectOfType<T>() where T : Component => Engine.Live().OfType<T>().FirstOrDefault();

		/// <summary>Copies a game object with its children and components; references inside the copy point at the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original as GameObject ?? ((Component)original).gameObject, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					foreach (var f in Engine.OwnFields(c.GetType()))
						f.SetValue(pair.Value, Remap(f.GetValue(c), map));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return map[original];
		}

		static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
		{
			// Every copied object, children included, gets (Clone) added to its name; Unity adds
			// it only to the top copy.
			var go = new GameObject(src.name + "(Clone)") { tag = src.tag, layer = src.layer };
			go.SetActive(src.activeSelf);
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components.Skip(1))
				map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in src.transform)
			{
				Transform t = Copy(child.gameObject, map).transform;
				t.parent = go.transform;
				t.localPosition = child.localPosition;
				t.localRotation = child.localRotation;
				t.localScale = child.localScale;
			}
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object copy))
				return copy;
			if (value is Object[] array)
			{
				var copies = (Object[])array.Clone();
				for (int i = 0; i < copies.Length; i++)
					copies[i] = (Object)Remap(copies[i], map);
				return copies;
			}
			// Values other than an Object or Object[] are copied as they are, so a List field ends
			// up shared by original and copy, where Unity gives the copy its own list.
			return value;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public GUITexture guiTexture => GetComponent<GUITexture>();
		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		/// <summary>
		/// Only sets the flag: OnEnable and OnDisable are not called and Awake waits for the next
		/// Engine.Frame, whereas Unity calls them at once.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// Awake waits for the next Engine.Frame here; Unity calls it during AddComponent when
			// the object is active.
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponentInChildren(Type type)
		{
			// Searches inactive children too, unlike Unity, which returns only components on
			// active objects.
			return GetComponent(type) ?? transform.children.Select(c => c.gameObject.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
		}

		public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		/// <summary>
		/// An undefined tag gives an empty array here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

		public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Engine.Deliver(this, method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}

		public void SendMessageUpwards(string method, object value, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= Engine.Deliver(t.gameObject, method, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		internal override bool Dead => destroyed || gameObject is null || gameObject.destroyed;
		public override string ToString() => gameObject?.name;

		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessageUpwards(string method, object value, SendMessageOptions options) => gameObject.SendMessageUpwards(method, value, options);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting the parent keeps the world position and rotation, as in the engine.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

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

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}
}
