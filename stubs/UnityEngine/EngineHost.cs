// Stand-in for the Unity engine's player loop and scene loading: not the engine, a plain replacement.
// A host (example/, the tests) registers scene builders and resources, feeds touches and runs frames;
// each frame runs the script messages in the engine's order and prints what the engine would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>
		/// Each frame advances the clock by exactly this amount times timeScale, unlike Unity,
		/// where deltaTime follows the real time a frame took.
		/// </summary>
		public const float FrameTime = 1f / 30;
		/// <summary>Where every printed line goes.</summary>
		public static Action<string> Output = Console.WriteLine;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<Object>> resourceMakers = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static int building, lastId, frame;
		internal static double clock;
		static bool inFrame;
		static string levelToLoad;

		internal class Pending
		{
			public readonly MonoBehaviour script; public readonly string method; public double due; public readonly float repeat;
			public IEnumerator routine; public int frame;
			public Pending(MonoBehaviour script, string method, float delay, float repeat)
			{ this.script = script; this.method = method; due = clock + delay; this.repeat = repeat; }
		}
		static readonly List<Pending> coroutines = new List<Pending>();

		public static void RegisterScene(string name, Action build) => scenes[name] = build;
		public static void RegisterResource(string name, Func<Object> make) => resourceMakers[name] = make;
		internal static bool HasScene(string name) => name != null && scenes.ContainsKey(name);

		/// <summary>The objects of the current scene, in the order they were made, active or not.</summary>
		public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed).ToArray();

		/// <summary>Destroys everything and clears time, input and saved values; registrations stay.</summary>
		public static void Reset()
		{
			foreach (var o in objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(o);
			objects.Clear(); scripts.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear();
			toAwake.Clear(); resources.Clear(); contacts.Clear();
			clock = 0; frame = 0; levelToLoad = null; inFrame = false;
			Time.timeScale = 1; Time.deltaTime = 0;
			Input.mousePosition = Vector3.zero; Input.down = Input.up = false;
			Application.loadedLevelName = null;
			PlayerPrefs.values.Clear();
		}

		/// <summary>A touch: pressed in one frame, released in the next.</summary>
		public static void Touch(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = true; Frame(); Input.down = false;
			Input.up = true; Frame(); Input.up = false;
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Frame();
		}

		public static void Frame()
		{
			inFrame = true;
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			var list = scripts.ToArray();
			foreach (var mb in list)
				if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (var mb in list)
				if (Runs(mb) && mb.started) Call(mb, "Update");
			foreach (var p in invokes.ToArray())
			{
				if (p.script.destroyed) { invokes.Remove(p); continue; }
				if (p.due > clock + 1e-6) continue;
				if (p.repeat < 0) invokes.Remove(p); else p.due += p.repeat;
				if (p.script.go.activeInHierarchy) Call(p.script, p.method);
			}
			foreach (var c in coroutines.ToArray())
			{
				if (c.script.destroyed || !c.script.go.activeInHierarchy) coroutines.Remove(c);
				else if (c.frame < frame && c.due <= clock + 1e-6) Step(c);
			}
			foreach (var mb in list)
				if (Runs(mb) && mb.started) Call(mb, "OnGUI");
			// Trigger and collision messages come here after Update, coroutines and OnGUI, unlike
			// Unity, which sends them from the physics step before Update.
			Contacts();
			while (destroyQueue.Count > 0)
			{
				var o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			scripts.RemoveAll(s => s.destroyed);
			inFrame = false;
			if (levelToLoad != null) { var name = levelToLoad; levelToLoad = null; Load(name); }
		}

		static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.go.activeInHierarchy;

		internal static void LoadLevel(string name)
		{
			if (!HasScene(name)) { Output("error: no scene named " + name); return; }
			if (inFrame) levelToLoad = name; else Load(name);
		}

		static void Load(string name)
		{
			foreach (var o in objects.Where(o => o.transform.parent == null && !o.keep).ToArray()) DestroyNow(o);
			objects.RemoveAll(o => o.destroyed);
			scripts.RemoveAll(s => s.destroyed);
			Application.loadedLevelName = name;
			Output("scene " + name);
			building++;
			scenes[name]();
			EndBuild();
		}

		internal static Object Resource(string name)
		{
			if (resources.TryGetValue(name, out var r)) return r;
			if (!resourceMakers.TryGetValue(name, out var make)) return null;
			building++;
			r = make();
			if (r is GameObject asset)
				foreach (var o in asset.Subtree())
				{
					o.isAsset = true;
					objects.Remove(o);
					foreach (var mb in o.components.OfType<MonoBehaviour>()) { scripts.Remove(mb); toAwake.Remove(mb); }
				}
			building--;
			return resources[name] = r;
		}

		/// <summary>While a scene or a copy is being built, Awake waits until it is whole.</summary>
		internal static void EndBuild()
		{
			if (--building > 0) return;
			var list = toAwake.ToArray();
			toAwake.Clear();
			foreach (var mb in list) if (!mb.destroyed && mb.go.activeInHierarchy && !mb.awoken) Wake(mb);
		}

		internal static void Added(MonoBehaviour mb)
		{
			if (building > 0) toAwake.Add(mb);
			else if (mb.go.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && mb.go.activeInHierarchy && !mb.destroyed) Call(mb, "OnEnable");
		}

		internal static void ActivityChanged(List<MonoBehaviour> before, List<MonoBehaviour> after)
		{
			if (building > 0) return;
			foreach (var mb in before.Except(after)) if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
			foreach (var mb in after.Except(before))
			{
				if (!mb.awoken) Wake(mb);
				else if (mb.enabled) Call(mb, "OnEnable");
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var mb in go.ActiveScripts()) if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
				foreach (var o in go.Subtree().ToArray())
				{
					o.destroyed = true;
					foreach (var c in o.components) c.destroyed = true;
				}
				go.transform.parent?.children.Remove(go.transform);
				objects.RemoveAll(o => o.destroyed);
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour mb && mb.enabled && mb.awoken && mb.go.activeInHierarchy) Call(mb, "OnDisable");
				c.destroyed = true;
				c.go.components.Remove(c);
			}
		}

		internal static void StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			var c = new Pending(mb, null, 0, -1) { routine = routine };
			coroutines.Add(c);
			Step(c);
		}

		static void Step(Pending c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e, c.script, "coroutine"); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			c.frame = frame;
			c.due = clock + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		/// <summary>Calls a script's method by name, public or not; an exception is printed and the frame goes on.</summary>
		internal static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			var key = (mb.GetType(), name + args.Length);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Report(e.InnerException, mb, name); }
		}

		static void Report(Exception e, MonoBehaviour mb, string where) =>
			Output($"exception {e.GetType().Name} in {mb.GetType().Name}.{where}: {e.Message}");

		/// <summary>Copies a GameObject tree; references into the tree point at the copies.</summary>
		internal static GameObject Copy(GameObject source)
		{
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component, Component)>();
			var copy = CopyTree(source, null, map, pairs);
			foreach (var (from, to) in pairs)
				for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t == typeof(MonoBehaviour) ? new FieldInfo[0]
						: t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Fields of other reference types, such as a List or a plain class, are
						// not copied and keep what the new component's constructor gave them.
						// Unity's Instantiate, in contrast, copies serialized lists and classes.
						var v = f.GetValue(from);
						if (v is Object o) f.SetValue(to, map.TryGetValue(o, out var m) ? m : o);
						else if (v is Object[] arr)
						{
							var a = (Object[])Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
							for (int i = 0; i < arr.Length; i++) a[i] = arr[i] != null && map.TryGetValue(arr[i], out var mi) ? mi : arr[i];
							f.SetValue(to, a);
						}
						else if (v == null || f.FieldType.IsValueType || v is string) f.SetValue(to, v);
					}
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var n = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(n);
				if (n is MonoBehaviour mb) Added(mb);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (var child in source.transform.children) CopyTree(child.gameObject, copy.transform, map, pairs);
			return copy;
		}

		internal static IEnumerable<Collider> ActiveColliders() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>());

		/// <summary>Boxes that start to overlap, under different roots, call OnTriggerEnter or OnCollisionEnter.</summary>
		static void Contacts()
		{
			// Only enter messages are sent, never Stay or Exit, and a pair needs no Rigidbody.
			// Unity sends all three kinds and needs a Rigidbody on one side.
			var boxes = ActiveColliders().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].transform.root != boxes[j].transform.root && boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
			foreach (var (a, b) in now.Where(p => !contacts.Contains(p)).OrderBy(p => p.Item1.id).ThenBy(p => p.Item2.id).ToArray())
			{
				bool trigger = a.isTrigger || b.isTrigger;
				Send(a, b, trigger); Send(b, a, trigger);
			}
			contacts = now;
		}

		static void Send(Collider self, Collider other, bool trigger)
		{
			if (self.destroyed || other.destroyed || !self.go.activeInHierarchy || !other.go.activeInHierarchy) return;
			foreach (var mb in self.go.components.OfType<MonoBehaviour>().ToArray())
				if (trigger) Call(mb, "OnTriggerEnter", other);
				else Call(mb, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
		}
	}
}
