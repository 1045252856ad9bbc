// Stand-in for the Unity engine's rendering types, state only (nothing is drawn): Renderer and its kinds,
// Material, Texture, Mesh, Camera (with simple projection maths), Light, LensFlare, TextMesh, GUIText, GUI,
// Font and the particle components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true, castShadows = true, receiveShadows = true;
		[NonSerialized] bool ownsMaterial;
		Material shared;

		// Like Unity, the first read gives this renderer its own copy of the material.
		public Material material
		{
			get
			{
				if (!ownsMaterial)
				{
					shared = shared != null ? new Material(shared) : new Material();
					shared.name += " (Instance)";
					ownsMaterial = true;
				}
				return shared;
			}
		}
		public Bounds bounds
		{
			// This is a box of the absolute lossy scale around the transform's position, whatever
			// the mesh or rotation. Unity's Renderer.bounds encloses the rendered geometry in
			// world space.
			get { Vector3 s = transform.lossyScale; return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))); }
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class Material : Object
	{
		[NonSerialized] Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material() { name = "Material"; }
		internal Material(Material source) { name = source.name; properties = new Dictionary<string, object>(source.properties); }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		/// <summary>
		/// _Color and _MainTex are reported present on every material. In Unity the answer depends
		/// on the material's shader.
		/// </summary>
		public bool HasProperty(string propertyName) { return properties.ContainsKey(propertyName) || propertyName == "_Color" || propertyName == "_MainTex"; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public float GetFloat(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) && v is float ? (float)v : 0f; }
		void SetColor(string propertyName, Color value) { properties[propertyName] = value; }
		Color GetColor(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) && v is Color ? (Color)v : Color.white; }
		public void SetTexture(string propertyName, Texture value) { properties[propertyName] = value; }
	}

	public class Texture : Object { }
	public class Mesh : Object { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Font : Object { }

	public class Camera : Behaviour
	{
		const float nearClipPlane = 0.3f;
		public float fieldOfView = 60f, orthographicSize = 5f;
		public bool orthographic;
		public int cullingMask = -1;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// The first enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					foreach (Component c in go.components) if (c is Camera && ((Camera)c).enabled) return (Camera)c;
				}
				return null;
			}
		}

		// Half the width and height of the view at that distance in front of the camera.
		Vector2 Half(float z)
		{
			float h = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
			return new Vector2(h * aspect, h);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector2 h = Half(p.z);
			Vector3 local = new Vector3((p.x / Screen.width * 2f - 1f) * h.x, (p.y / Screen.height * 2f - 1f) * h.y, p.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector2 h = Half(local.z);
			return new Vector3((local.x / h.x + 1f) * 0.5f * Screen.width, (local.y / h.y + 1f) * 0.5f * Screen.height, local.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : near - transform.position);
		}
		public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
		public Ray ViewportPointToRay(Vector3 p) { return ScreenPointToRay(ViewportToScreenPoint(p)); }
	}

	public class Light : Behaviour { }

	public class LensFlare : Behaviour
	{
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour { }

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component
	{
		public float maxEmission, maxEnergy;
	}
}
