// Stand-in for the Unity engine's built-in components (GUI elements, cameras, colliders, physics
// queries, animators, audio, renderers): not the engine, a plain replacement. GUI rects, box colliders
// and raycasts work; what the engine would only show or play is printed a line each; rigidbodies,
// joints, renderers, sprites and textures only keep what is set on them.
using System;
using System.Linq;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>The transform's position as a fraction of the screen, plus the pixel inset.</summary>
		public Rect GetScreenRect()
		{
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class TextMesh : Component { public string text = ""; }
	public class Texture2D : Object { }
	public class Sprite : Object { }
	public class SpriteRenderer : Behaviour { public Sprite sprite; }
	public class MeshRenderer : Behaviour { }
	public class Rigidbody : Component { public float mass = 1; public RigidbodyConstraints constraints; }
	public class CharacterJoint : Component { }
	public class Collision { public GameObject gameObject; }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
	}

	/// <summary>An axis-aligned box at its object's position, its size scaled by localScale.</summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal Vector3 Half
		{
			get { var s = transform.localScale; return new Vector3(size.x * s.x / 2, size.y * s.y / 2, size.z * s.z / 2); }
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, h = Half + other.Half;
			return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
		}

		/// <summary>Distance along the ray to the box, or -1; a ray that starts inside the box misses it.</summary>
		internal float Cast(Ray ray)
		{
			Vector3 c = transform.position, h = Half, o = ray.origin, d = ray.direction;
			float[] lo = { c.x - h.x, c.y - h.y, c.z - h.z }, hi = { c.x + h.x, c.y + h.y, c.z + h.z };
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z };
			if (Enumerable.Range(0, 3).All(i => oo[i] > lo[i] && oo[i] < hi[i])) return -1;
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-8f) { if (oo[i] < lo[i] || oo[i] > hi[i]) return -1; continue; }
				float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return -1;
			}
			return near;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
			Raycast(new Ray(origin, direction), out hitInfo, maxDistance);

		/// <summary>The nearest active collider along the ray within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (var c in EngineHost.ActiveColliders())
			{
				float t = c.Cast(ray);
				if (t >= 0 && t <= maxDistance && t < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = t };
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main => EngineHost.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>Casts from the camera through the screen point, with a 60 degree vertical view.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float t = (float)Math.Tan(Math.PI / 6);
			var local = new Vector3((position.x / Screen.width * 2 - 1) * t * Screen.width / Screen.height,
				(position.y / Screen.height * 2 - 1) * t, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string name) => EngineHost.Output("animator " + gameObject.name + " " + name);
	}

	public class Animation : Behaviour
	{
		public void Play(string animation) => EngineHost.Output("animation " + gameObject.name + " " + animation);
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Plays nothing: each clip played prints "sound CLIP".</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake, loop;
		public float volume = 1, panLevel;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; Sound(clip); }
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale) { isPlaying |= clip != null; Sound(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Sound(clip);
		static void Sound(AudioClip clip) { if (clip != null) EngineHost.Output("sound " + clip.name); }
	}
}
