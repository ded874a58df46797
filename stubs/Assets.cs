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

	public class Texture2D : Texture
	{
		/// A placeholder's pixels are blank: opaque white.
		public Color GetPixel(int x, int y)
		{
			return Color.white;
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
		/// The renderer this material is the own copy of, if any.
		internal Renderer _owner;

		Material() : this(new Shader())
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		/// A copy with the same shader and properties.
		internal Material(Material source)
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

	/// Reading material or materials gives this renderer its own copies of the materials assigned
	/// (made once); assigning them sets what it uses.
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] _materials = new Material[0];

		public Material[] materials
		{
			get
			{
				for (int i = 0; i < _materials.Length; i++)
					Own(i);
				return (Material[])_materials.Clone();
			}
			set { _materials = (Material[])value.Clone(); }
		}

		public Material material
		{
			get { return _materials.Length > 0 ? Own(0) : null; }
			set
			{
				if (_materials.Length == 0)
					_materials = new Material[1];
				_materials[0] = value;
			}
		}

		Material Own(int i)
		{
			Material m = _materials[i];
			if (m != null && m._owner != this)
				m = _materials[i] = new Material(m) { name = m.name + " (Instance)", _owner = this };
			return m;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}
