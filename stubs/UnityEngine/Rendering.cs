// Stand-in for the Unity engine: renderers, materials, shaders, textures, meshes, fonts, text, camera, screen (plain data).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mMaterials = new Material[0];
		[NonSerialized] bool instanced;
		[NonSerialized] internal bool visible;

		public Material[] sharedMaterials
		{
			get { return (Material[])mMaterials.Clone(); }
			set { SetShared(value == null ? new Material[0] : (Material[])value.Clone()); }
		}
		void SetShared(Material[] m) { mMaterials = m; instanced = false; }
		// Like Unity: the first use makes this renderer's own copies of its shared materials.
		public Material material
		{
			get { Own(); return mMaterials[0]; }
			set { if (mMaterials.Length == 0) mMaterials = new Material[1]; mMaterials[0] = value; instanced = true; }
		}
		public Material[] materials
		{
			get { Own(); return (Material[])mMaterials.Clone(); }
			set { mMaterials = value == null ? new Material[0] : (Material[])value.Clone(); instanced = true; }
		}
		void Own()
		{
			if (instanced && mMaterials.Length > 0) return;
			if (mMaterials.Length == 0) mMaterials = new Material[] { new Material(Shader.Find("Diffuse")) };
			else for (int i = 0; i < mMaterials.Length; i++)
				{
					mMaterials[i] = mMaterials[i] != null ? new Material(mMaterials[i]) : new Material(Shader.Find("Diffuse"));
					mMaterials[i].name += " (Instance)";
				}
			instanced = true;
		}
		// Whether an enabled camera sees it now; scripts beside it get OnBecameVisible/OnBecameInvisible.
		public Bounds bounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				Mesh m = f != null ? f.sharedMesh : null;
				return transform.ToWorld(m != null ? m.bounds : new Bounds(Vector3.zero, Vector3.zero));
			}
		}
		bool Seen(Camera[] cams)
		{
			if (!enabled || destroyed || !go.activeInHierarchy) return false;
			Bounds b = bounds;
			foreach (Camera cam in cams) if ((cam.cullingMask & (1 << (go.layer & 31))) != 0 && cam.Sees(b)) return true;
			return false;
		}

		// After LateUpdate, for the renderers whose scripts take the messages: send the changes.
		internal static void UpdateVisibility()
		{
			Camera[] cams = null;
			foreach (Renderer r in Engine.Scene<Renderer>())
			{
				if (r.destroyed) continue;
				if (!r.go.activeInHierarchy) { r.visible = false; continue; }
				bool listens = false;
				foreach (Component s in r.go.components)
					if (s is MonoBehaviour && (Messages.Find(s.GetType(), "OnBecameVisible", false) != null || Messages.Find(s.GetType(), "OnBecameInvisible", false) != null)) { listens = true; break; }
				if (!listens) continue;
				if (cams == null) cams = Camera.allCameras;
				bool now = r.Seen(cams);
				if (now == r.visible) continue;
				r.visible = now;
				foreach (Component s in r.go.components.ToArray())
					if (s is MonoBehaviour && !s.destroyed && s.awoken) Messages.Send((MonoBehaviour)s, now ? "OnBecameVisible" : "OnBecameInvisible", null);
			}
		}
	}
	public class MeshRenderer : Renderer { }

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		Shader(string name) { this.name = name; }
		// One shader object per name.
		public static Shader Find(string name)
		{
			// Any non-null name gives a shader here, unlike Unity, which returns null when no
			// shader of that name exists.
			if (name == null) return null;
			Shader s;
			if (!shaders.TryGetValue(name, out s) || !s) shaders[name] = s = new Shader(name);
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, object> props = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			foreach (KeyValuePair<string, object> p in source.props) props[p.Key] = p.Value;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		/// <summary>
		/// True only for properties already set on this material, unlike Unity, where HasProperty
		/// checks the properties the shader declares.
		/// </summary>
		public bool HasProperty(string name) { return props.ContainsKey(name); }
		public void SetFloat(string name, float value) { props[name] = value; }
		public float GetFloat(string name) { object v; return props.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetColor(string name, Color value) { props[name] = value; }
		public Color GetColor(string name) { object v; return props.TryGetValue(name, out v) && v is Color ? (Color)v : Color.white; }
		public void SetVector(string name, Vector4 value) { props[name] = value; }
		public void SetTexture(string name, Texture value) { props[name] = value; }
		/// <summary>
		/// Textures are sizes only; Texture2D holds no pixel data.
		/// </summary>
		public Texture GetTexture(string name) { object v; return props.TryGetValue(name, out v) ? v as Texture : null; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		Bounds mBounds;
		bool hasBounds;
		// Set, or else the box around the vertices.
		public Bounds bounds
		{
			get
			{
				if (hasBounds || vertices.Length == 0) return mBounds;
				Vector3 lo = vertices[0], hi = vertices[0];
				foreach (Vector3 v in vertices) { lo = Vector3.Min(lo, v); hi = Vector3.Max(hi, v); }
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
			set { mBounds = value; hasBounds = true; }
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { if (sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; } set { sharedMesh = value; } }
	}

	public class Font : Object
	{
		public Material material;
		public Font() { }
		public Font(string name) { this.name = name; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public float characterSize = 1f;
		public float lineSpacing = 1f;
		public Color color = Color.white;
	}

	public class GUIElement : Behaviour
	{
		public bool HitTest(Vector3 screenPosition) { return enabled && go.activeInHierarchy && GetScreenRect().Contains(screenPosition); }
		// Unity's placement: the transform's x, y (viewport) and scale, plus the pixel inset.
		public virtual Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w * 0.5f, p.y * h - s.y * h * 0.5f, s.x * w, s.y * h);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
		public Material material;
		public Vector2 pixelOffset;
		public float lineSpacing = 1f;
		public Color color = Color.white;
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public override Rect GetScreenRect()
		{
			Rect r = base.GetScreenRect();
			return new Rect(r.x + pixelInset.x, r.y + pixelInset.y, r.width + pixelInset.width, r.height + pixelInset.height);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public float depth;
		public bool orthographic;
		public float orthographicSize = 5f;
		public int cullingMask = -1;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } }
		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight); } }

		// The first enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (Camera cam in Engine.Scene<Camera>())
					if (!cam.destroyed && cam.isActiveAndEnabled && cam.go.tag == "MainCamera") return cam;
				return null;
			}
		}
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> l = new List<Camera>();
				foreach (Camera c in Engine.Scene<Camera>()) if (!c.destroyed && c.isActiveAndEnabled) l.Add(c);
				return l.ToArray();
			}
		}

		// Whether the box is in the view volume (its corners' viewport box overlaps the screen, in depth range).
		internal bool Sees(Bounds b)
		{
			float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
			bool front = false, back = false;
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 pos = transform.position;
			for (int i = 0; i < 8; i++)
			{
				Vector3 w = b.center + new Vector3((i & 1) == 0 ? -b.extents.x : b.extents.x, (i & 2) == 0 ? -b.extents.y : b.extents.y, (i & 4) == 0 ? -b.extents.z : b.extents.z);
				float z = (inv * (w - pos)).z;
				if (z > farClipPlane) { back = true; continue; }
				if (z < nearClipPlane && !orthographic) { back = true; continue; }
				front = true;
				Vector3 v = WorldToViewportPoint(w);
				x0 = Mathf.Min(x0, v.x); x1 = Mathf.Max(x1, v.x);
				y0 = Mathf.Min(y0, v.y); y1 = Mathf.Max(y1, v.y);
			}
			if (!front) return false;
			if (back && !orthographic) return true;
			return x1 >= 0f && x0 <= 1f && y1 >= 0f && y0 <= 1f;
		}

		public Ray ViewportPointToRay(Vector3 v)
		{
			float x = v.x * 2f - 1f, y = v.y * 2f - 1f;
			Transform t = transform;
			if (orthographic)
			{
				Vector3 o = t.position + t.right * (x * orthographicSize * aspect) + t.up * (y * orthographicSize) + t.forward * nearClipPlane;
				return new Ray(o, t.forward);
			}
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 d = t.rotation * new Vector3(x * tan * aspect, y * tan, 1f);
			return new Ray(t.position + d * nearClipPlane, d);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Rect r = pixelRect;
			return ViewportPointToRay(new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, 0f));
		}
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			if (orthographic) return new Vector3(l.x / (orthographicSize * aspect) * 0.5f + 0.5f, l.y / orthographicSize * 0.5f + 0.5f, l.z);
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float z = l.z == 0f ? 1E-6f : l.z;
			return new Vector3(l.x / (z * tan * aspect) * 0.5f + 0.5f, l.y / (z * tan) * 0.5f + 0.5f, l.z);
		}
	}

	public static class SleepTimeout { public const int SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 800 by 480 pixels at 240 dpi unless code assigns other values,
		/// where Unity reports the real display.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
		public static float dpi = 240f;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		/// <summary>
		/// Both values are plain fields: assigning them only stores the number, without applying
		/// any quality or vsync setting.
		/// </summary>
		public static int vSyncCount = 1;
		public static QualityLevel currentLevel = QualityLevel.Good;
	}
}
