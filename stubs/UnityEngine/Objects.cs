// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): not the engine, a plain replacement that keeps the hierarchy, the components and the
// script messages that the game's scripts use. EngineHost runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Object, this stub does not overload == and !=, so a destroyed object still
	/// compares unequal to null; only the internal destroyed flag records it.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }

		public static void Destroy(Object obj) { if (obj != null) EngineHost.destroyQueue.Add(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			var go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		/// <summary>Copies a GameObject with its children and components, at the pose given.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity also accepts a Component and clones its GameObject; this stub throws for
			// anything but a GameObject, with a message calling it null.
			if (!(original is GameObject source)) throw new ArgumentException("The Object you want to instantiate is null.");
			EngineHost.building++;
			var copy = EngineHost.Copy(source);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			EngineHost.EndBuild();
			return copy;
		}

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, keep, isAsset;
		/// <summary>
		/// Any string is accepted here; Unity throws when the tag is not defined in its tag list.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			EngineHost.objects.Add(this);
		}

		public GameObject gameObject => this;
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Animation animation => GetComponent<Animation>();

		public bool activeInHierarchy =>
			!destroyed && !isAsset && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			var before = ActiveScripts();
			activeSelf = value;
			EngineHost.ActivityChanged(before, ActiveScripts());
		}

		internal List<MonoBehaviour> ActiveScripts() =>
			Subtree().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal IEnumerable<GameObject> Subtree()
		{
			yield return this;
			foreach (var child in transform.children.ToArray())
				foreach (var o in child.gameObject.Subtree()) yield return o;
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour mb) EngineHost.scripts.Add(mb);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			if (c is MonoBehaviour mb) EngineHost.Added(mb);
			return c;
		}

		public T[] GetComponentsInChildren<T>() where T : Component =>
			new[] { this }.Concat(Subtree().Skip(1).Where(o => o.activeInHierarchy)).SelectMany(o => o.components.OfType<T>()).ToArray();

		/// <summary>Calls the named method, public or not, on each script of this object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (var mb in components.OfType<MonoBehaviour>().ToArray()) EngineHost.Call(mb, methodName);
		}

		/// <summary>
		/// Only the exact name matches here; Unity's Find also takes a slash-separated path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => EngineHost.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		internal GameObject go;
		internal readonly int id = ++EngineHost.lastId;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Animation animation => GetComponent<Animation>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && go.activeInHierarchy && mb.awoken && EngineHost.building == 0)
					EngineHost.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void Invoke(string methodName, float time) => EngineHost.invokes.Add(new EngineHost.Pending(this, methodName, time, -1));
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			EngineHost.invokes.Add(new EngineHost.Pending(this, methodName, time, repeatRate));
		public void StartCoroutine(IEnumerator routine) => EngineHost.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>Position and rotation relative to the parent; children follow their parent.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world pose, as the engine does.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p; rotation = r;
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;

		public Vector3 position
		{
			// Unlike Unity, the world position ignores the parents' localScale; only parent
			// position and rotation apply.
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
		public T[] GetComponentsInChildren<T>() where T : Component => go.GetComponentsInChildren<T>();
	}
}
