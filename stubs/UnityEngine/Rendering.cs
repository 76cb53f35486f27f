// Stand-in for the Unity engine (not Unity's code): renderers, materials, text meshes, an
// orthographic camera over a settable screen, and Resources returning blank placeholders.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] m_Materials = new Material[1];

		public Material material
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { m_Materials = (Material[])m_Materials.Clone(); m_Materials[0] = value; }
		}

		public Material sharedMaterial { get { return material; } }
		public Material[] materials { get { return m_Materials; } set { m_Materials = value; } }
	}

	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class Material : Object
	{
		public Color color = Color.white;
		public int renderQueue = 2000;
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
	}

	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	/// <summary>An orthographic camera looking along +z: orthographicSize is half the screen height in world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
		}

		float unit { get { return orthographicSize * 2f / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / unit + Screen.width / 2f, (position.y - c.y) / unit + Screen.height / 2f, position.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
		}
	}

	public static class Resources
	{
		/// <summary>The art is missing: a blank placeholder of that type, named after the path.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object placeholder = (Object)Activator.CreateInstance(systemTypeInstance);
			placeholder.name = path;
			return placeholder;
		}
	}
}
