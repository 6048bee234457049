// Stand-in for UnityEngine rendering classes (Renderer and kin, Material, Shader, Texture,
// TextAsset, Light): they keep their values and draw nothing. Own code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		bool m_Enabled = true;
		Material m_Shared;
		Material m_Instance;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public Material sharedMaterial
		{
			get { return m_Shared; }
			set { m_Shared = value; m_Instance = null; }
		}

		// as in the engine: the first read makes this renderer's own copy of the shared material
		public Material material
		{
			get
			{
				if (m_Instance == null && m_Shared != null)
				{
					m_Instance = new Material(m_Shared);
					m_Instance.name = m_Shared.name + " (Instance)";
					m_Shared = m_Instance;
				}
				return m_Instance;
			}
			set { m_Shared = value; m_Instance = value; }
		}

		// bounds from the transform: centred on its position, sized by its world scale
		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.one;
				for (Transform t = transform; t != null; t = t.parent) s = Vector3.Scale(s, t.localScale);
				// Rotation is ignored, so a turned object keeps the same box, while Unity's world
				// bounds enclose the rotated mesh.
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public class Shader : Object
	{
		public Shader() { }

		/// <summary>
		/// This stub always returns a new Shader carrying the given name, while Unity returns null
		/// when no shader of that name exists.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Texture : Object
	{
		public int width = 1;
		public int height = 1;
		public Texture() { }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object
	{
		public string text = "";
		public byte[] bytes = new byte[0];
		public TextAsset() { }
	}

	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			if (source == null) return;
			name = source.name;
			shader = source.shader;
			foreach (KeyValuePair<string, Color> kv in source.colors) colors[kv.Key] = kv.Value;
			foreach (KeyValuePair<string, Texture> kv in source.textures) textures[kv.Key] = kv.Value;
			foreach (KeyValuePair<string, Vector2> kv in source.offsets) offsets[kv.Key] = kv.Value;
			foreach (KeyValuePair<string, Vector2> kv in source.scales) scales[kv.Key] = kv.Value;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }
	}
}
