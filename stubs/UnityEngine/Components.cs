// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use.
// Renderer, material and particle system only hold their state; the sound source prints the clip it plays.
using System;

namespace UnityEngine
{
	/// <summary>An axis-aligned box in world space.</summary>
	public struct Bounds
	{
		public Vector3 min, max;

		public bool Contains(Vector3 p) { return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z; }
		public bool Intersects(Bounds o)
		{
			return min.x < o.max.x && max.x > o.min.x && min.y < o.max.y && max.y > o.min.y && min.z < o.max.z && max.z > o.min.z;
		}

		/// <summary>Slab test: the distance along the ray where it enters the box.</summary>
		public bool IntersectRay(Vector3 o, Vector3 d, out float t)
		{
			float near = 0f, far = float.MaxValue;
			t = 0;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-9f)
				{
					if (oo[i] < lo[i] || oo[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				near = Math.Max(near, t1);
				far = Math.Min(far, t2);
				if (near > far) return false;
			}
			t = near;
			return true;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { Vector3 p = transform.position; return new Bounds { min = p, max = p }; } }
	}

	/// <summary>A box of the given size about the object's position, scaled and turned (about z) with it.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 half = new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
				double a = transform.worldAngle * Math.PI / 180.0;
				float c = (float)Math.Abs(Math.Cos(a)), n = (float)Math.Abs(Math.Sin(a));
				Vector3 ext = new Vector3(half.x * c + half.y * n, half.x * n + half.y * c, half.z);
				Vector3 mid = transform.TransformPoint(center);
				return new Bounds { min = mid - ext, max = mid + ext };
			}
		}
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture2D mainTexture;
		readonly System.Collections.Generic.Dictionary<string, Color> colors = new System.Collections.Generic.Dictionary<string, Color>();

		public void SetColor(string property, Color value)
		{
			if (property == "_Color") color = value; else colors[property] = value;
		}
		public Color GetColor(string property)
		{
			Color c;
			return property == "_Color" ? color : colors.TryGetValue(property, out c) ? c : Color.white;
		}
		internal Material Copy()
		{
			var m = new Material { color = color, mainTexture = mainTexture };
			foreach (var kv in colors) m.colors[kv.Key] = kv.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>No speaker here: prints the clip's name.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { Engine.Print("sound " + (clip != null ? clip.name : "(none)")); }
		public void Play() { PlayClipAtPoint(clip, transform.position, 1f); }
		public void Pause() { }
		public void Stop() { }
	}

	/// <summary>Maps screen pixels to world units 1:1, the screen's centre at the camera's x and y.</summary>
	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go != null ? go.GetComponent<Camera>() : null; } }
		[Obsolete("Use Camera.main")]
		public static Camera mainCamera { get { return main; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 at = transform.position;
			return new Vector3(p.x - Screen.width / 2f + at.x, p.y - Screen.height / 2f + at.y, at.z + p.z);
		}
		/// <summary>A ray from the camera's plane through the pixel, along +z.</summary>
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object along the ray; boxes holding the origin are not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Engine.Raycast(origin, direction, out hit, distance); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Engine.Raycast(ray.origin, ray.direction, out hit, distance); }
	}
}
