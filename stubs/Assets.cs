// Stand-in for the engine's assets and renderers: Resources, textures, materials, shaders, meshes,
// renderers and the other drawing components, as plain data (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// What Resources.Load hands back: a blank placeholder of the asked type named after the path,
	/// the same one for each load of it. A GameObject is a prefab, kept out of the scene.
	public static class Resources
	{
		internal static Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(GameObject));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o;
			string key = systemTypeInstance.FullName + ":" + path;
			if (_loaded.TryGetValue(key, out o) && o != null)
				return o;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (systemTypeInstance == typeof(GameObject))
				o = new GameObject(name) { _asset = true };
			else
			{
				o = (Object)Activator.CreateInstance(systemTypeInstance, true);
				o.name = name;
			}
			return _loaded[key] = o;
		}
	}

	public class ScriptableObject : Object
	{
	}

	/// Width and height (64 by default) are set by whoever makes it.
	public class Texture : Object
	{
		public int width = 64;
		public int height = 64;
	}

	/// Blank pixels are opaque white.
	public class Texture2D : Texture
	{
		Dictionary<int, Color> _pixels = new Dictionary<int, Color>();

		public Texture2D()
		{
		}

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Color GetPixel(int x, int y)
		{
			Color c;
			return _pixels.TryGetValue(y * width + x, out c) ? c : Color.white;
		}

		public void SetPixel(int x, int y, Color color)
		{
			_pixels[y * width + x] = color;
		}
	}

	public class Mesh : Object
	{
		public Bounds bounds;
	}

	public class Shader : Object
	{
		/// The shader of that name.
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	/// Named properties (colours, floats, textures); a new material has _Color (white) and _MainTex.
	public class Material : Object
	{
		Dictionary<string, object> _properties = new Dictionary<string, object> { { "_Color", Color.white }, { "_MainTex", null } };

		public Shader shader;
		public Vector2 mainTextureOffset;

		Material() : this(new Shader())
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		/// A copy with the same shader and properties.
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			mainTextureOffset = source.mainTextureOffset;
			_properties = new Dictionary<string, object>(source._properties);
		}

		internal override Object Copy()
		{
			return new Material(this);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public bool HasProperty(string name) { return _properties.ContainsKey(name); }
		public float GetFloat(string name) { object v; return _properties.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetFloat(string name, float value) { _properties[name] = value; }
		public Color GetColor(string name) { object v; return _properties.TryGetValue(name, out v) && v is Color ? (Color)v : default(Color); }
		public void SetColor(string name, Color value) { _properties[name] = value; }
		public Texture GetTexture(string name) { object v; return _properties.TryGetValue(name, out v) ? v as Texture : null; }
		public void SetTexture(string name, Texture value) { _properties[name] = value; }
	}

	/// Reading material or materials gives this renderer its own copies of the shared materials
	/// (made once); assigning them sets what it uses.
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		HashSet<Material> _own = new HashSet<Material>();

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new[] { value }; }
		}

		public Material[] materials
		{
			get
			{
				for (int i = 0; i < sharedMaterials.Length; i++)
					Own(i);
				return (Material[])sharedMaterials.Clone();
			}
			set { sharedMaterials = (Material[])value.Clone(); }
		}

		public Material material
		{
			get { return sharedMaterials.Length > 0 ? Own(0) : null; }
			set
			{
				if (sharedMaterials.Length == 0)
					sharedMaterials = new Material[1];
				sharedMaterials[0] = value;
			}
		}

		Material Own(int i)
		{
			Material m = sharedMaterials[i];
			if (m != null && !_own.Contains(m))
			{
				m = sharedMaterials[i] = new Material(m) { name = m.name + " (Instance)" };
				_own.Add(m);
			}
			return m;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}
