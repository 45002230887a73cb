// Stand-in for the Unity engine: renderers, materials, shaders, textures, meshes, fonts, text, camera, screen (plain data).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows = true, receiveShadows = true;
		public int sortingOrder;
		Material[] mMaterials = new Material[0];
		[NonSerialized] bool instanced;
		[NonSerialized] internal bool visible;

		public Material sharedMaterial
		{
			get { return mMaterials.Length > 0 ? mMaterials[0] : null; }
			set { SetShared(value == null ? new Material[0] : new Material[] { value }); }
		}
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
		// Seen by an enabled camera on the last frame (OnBecameVisible/OnBecameInvisible follow it).
		public bool isVisible { get { return visible; } }
		public Bounds bounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				Mesh m = f != null ? f.sharedMesh : this is SkinnedMeshRenderer ? ((SkinnedMeshRenderer)this).sharedMesh : null;
				Bounds b = m != null ? m.bounds : new Bounds(Vector3.zero, Vector3.zero);
				Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
				for (int i = 0; i < 8; i++)
				{
					Vector3 c = b.center + new Vector3((i & 1) == 0 ? -b.extents.x : b.extents.x, (i & 2) == 0 ? -b.extents.y : b.extents.y, (i & 4) == 0 ? -b.extents.z : b.extents.z);
					Vector3 w = transform.TransformPoint(c);
					lo = Vector3.Min(lo, w);
					hi = Vector3.Max(hi, w);
				}
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}

		// After LateUpdate: which renderers the enabled cameras see; changes are sent to the scripts.
		internal static void UpdateVisibility()
		{
			Camera[] cams = Camera.allCameras;
			foreach (Component c in Engine.SceneComponents())
			{
				Renderer r = c as Renderer;
				if (r == null) continue;
				if (!r.go.activeInHierarchy) { r.visible = false; continue; }
				bool now = false;
				if (r.enabled)
				{
					Bounds b = r.bounds;
					foreach (Camera cam in cams) if ((cam.cullingMask & (1 << (r.go.layer & 31))) != 0 && cam.Sees(b)) { now = true; break; }
				}
				if (now == r.visible) continue;
				r.visible = now;
				foreach (Component s in r.go.components.ToArray())
					if (s is MonoBehaviour && !s.destroyed && s.awoken) Messages.Send((MonoBehaviour)s, now ? "OnBecameVisible" : "OnBecameInvisible", null);
			}
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public class ParticleRenderer : Renderer { }
	public class LineRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time = 5f, startWidth = 1f, endWidth = 1f; }

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		Shader(string name) { this.name = name; }
		// One shader object per name.
		public static Shader Find(string name)
		{
			if (name == null) return null;
			Shader s;
			if (!shaders.TryGetValue(name, out s) || !s) shaders[name] = s = new Shader(name);
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public int renderQueue = -1;
		readonly Dictionary<string, object> props = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			renderQueue = source.renderQueue;
			foreach (KeyValuePair<string, object> p in source.props) props[p.Key] = p.Value;
		}
		public Material(string contents) { shader = Shader.Find(contents); }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale
		{
			get { object v; return props.TryGetValue("_MainTex_ST", out v) ? (Vector2)v : Vector2.one; }
			set { props["_MainTex_ST"] = value; }
		}

		public bool HasProperty(string name) { return props.ContainsKey(name); }
		public void SetFloat(string name, float value) { props[name] = value; }
		public float GetFloat(string name) { object v; return props.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetInt(string name, int value) { props[name] = (float)value; }
		public int GetInt(string name) { return (int)GetFloat(name); }
		public void SetColor(string name, Color value) { props[name] = value; }
		public Color GetColor(string name) { object v; return props.TryGetValue(name, out v) && v is Color ? (Color)v : Color.white; }
		public void SetVector(string name, Vector4 value) { props[name] = value; }
		public Vector4 GetVector(string name) { object v; return props.TryGetValue(name, out v) && v is Vector4 ? (Vector4)v : Vector4.zero; }
		public void SetTexture(string name, Texture value) { props[name] = value; }
		public Texture GetTexture(string name) { object v; return props.TryGetValue(name, out v) ? v as Texture : null; }
		public void SetTextureOffset(string name, Vector2 offset) { props[name + "_Offset"] = offset; }
		public Vector2 GetTextureOffset(string name) { object v; return props.TryGetValue(name + "_Offset", out v) ? (Vector2)v : Vector2.zero; }
		public void CopyPropertiesFromMaterial(Material mat) { foreach (KeyValuePair<string, object> p in mat.props) props[p.Key] = p.Value; }
	}

	public enum TextureWrapMode { Repeat, Clamp }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		public int width, height;
		public TextureWrapMode wrapMode;
		public FilterMode filterMode = FilterMode.Bilinear;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void Apply() { }
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];
		Bounds mBounds;
		bool hasBounds;
		public Bounds bounds
		{
			get { if (!hasBounds) RecalculateBounds(); return mBounds; }
			set { mBounds = value; hasBounds = true; }
		}
		public int vertexCount { get { return vertices.Length; } }
		public void RecalculateBounds()
		{
			hasBounds = true;
			if (vertices.Length == 0) { mBounds = new Bounds(Vector3.zero, Vector3.zero); return; }
			Vector3 lo = vertices[0], hi = vertices[0];
			foreach (Vector3 v in vertices) { lo = Vector3.Min(lo, v); hi = Vector3.Max(hi, v); }
			mBounds = new Bounds((lo + hi) * 0.5f, hi - lo);
		}
		public void RecalculateNormals() { normals = new Vector3[vertices.Length]; }
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; hasBounds = false; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		// Like Unity: the first use makes this filter's own copy of the shared mesh.
		public Mesh mesh
		{
			get
			{
				if (sharedMesh == null || !owned)
				{
					Mesh m = new Mesh();
					if (sharedMesh != null)
					{
						m.name = sharedMesh.name + " Instance";
						m.vertices = (Vector3[])sharedMesh.vertices.Clone();
						m.normals = (Vector3[])sharedMesh.normals.Clone();
						m.uv = (Vector2[])sharedMesh.uv.Clone();
						m.colors = (Color[])sharedMesh.colors.Clone();
						m.triangles = (int[])sharedMesh.triangles.Clone();
					}
					sharedMesh = m;
					owned = true;
				}
				return sharedMesh;
			}
			set { sharedMesh = value; owned = true; }
		}
		[NonSerialized] bool owned;
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }

	public class Font : Object
	{
		public Material material;
		public Font() { }
		public Font(string name) { this.name = name; }
		public bool dynamic { get { return false; } }
		public int fontSize;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public float characterSize = 1f;
		public float lineSpacing = 1f;
		public float offsetZ;
		public float tabSize = 4f;
		public bool richText = true;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Color color = Color.white;
	}

	public class GUIElement : Behaviour
	{
		public bool HitTest(Vector3 screenPosition) { return enabled && go.activeInHierarchy && GetScreenRect().Contains(screenPosition); }
		public bool HitTest(Vector3 screenPosition, Camera camera) { return HitTest(screenPosition); }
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
		public int fontSize;
		public FontStyle fontStyle;
		public Vector2 pixelOffset;
		public float lineSpacing = 1f;
		public TextAnchor anchor;
		public TextAlignment alignment;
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

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public float depth;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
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
				foreach (Component c in Engine.SceneComponents())
				{
					Camera cam = c as Camera;
					if (cam != null && cam.isActiveAndEnabled && cam.go.tag == "MainCamera") return cam;
				}
				return null;
			}
		}
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> l = new List<Camera>();
				foreach (Component c in Engine.SceneComponents()) if (c is Camera && ((Camera)c).isActiveAndEnabled) l.Add((Camera)c);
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
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 v = WorldToViewportPoint(w);
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Transform t = transform;
			float x = v.x * 2f - 1f, y = v.y * 2f - 1f;
			if (orthographic) return t.position + t.right * (x * orthographicSize * aspect) + t.up * (y * orthographicSize) + t.forward * v.z;
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return t.position + t.rotation * new Vector3(x * tan * aspect * v.z, y * tan * v.z, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Rect r = pixelRect;
			return ViewportToWorldPoint(new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z));
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static float dpi = 240f;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool fullScreen = true;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
		public static QualityLevel currentLevel = QualityLevel.Good;
		public static int antiAliasing;
		public static int GetQualityLevel() { return (int)currentLevel; }
		public static void SetQualityLevel(int index) { currentLevel = (QualityLevel)index; }
	}
}
