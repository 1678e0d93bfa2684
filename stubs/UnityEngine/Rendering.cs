// Stand-in for Unity's rendering types (renderers, materials, shaders, textures, Graphics,
// particle systems, lens flares, the flare layer, SystemInfo) - not the real engine. Nothing is
// drawn; they keep their state only.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags
	{
		DontSave = 52, HideAndDontSave = 61
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public bool isVisible { get; private set; }

		// As the engine does after drawing a frame: a renderer is visible while it is enabled on an
		// active object whose position lies on the screen of an enabled camera; on a change the
		// scripts of its object get OnBecameVisible / OnBecameInvisible. The player loop calls it.
		internal static void UpdateVisibility()
		{
			foreach (GameObject go in EngineHost.gameObjects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is Renderer r) || r.destroyed) continue;
					bool now = r.enabled && go.activeInHierarchy && Camera.all.Exists(cam => Sees(cam, go.transform.position));
					if (now == r.isVisible) continue;
					r.isVisible = now;
					if (!go.activeInHierarchy) continue;
					foreach (Component m in go.components.ToArray())
						if (m is MonoBehaviour mb && !mb.destroyed) EngineHost.Call(mb, now ? "OnBecameVisible" : "OnBecameInvisible");
				}
		}

		static bool Sees(Camera cam, Vector3 p)
		{
			if (cam.destroyed || cam.gameObject is null || !cam.isActiveAndEnabled) return false;
			Vector3 s = cam.WorldToScreenPoint(p);
			return s.z >= 0f && s.x >= 0f && s.x <= Screen.width && s.y >= 0f && s.y <= Screen.height;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Shader : Object
	{
		public bool isSupported => true;
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Shader shader;

		public Material(Shader shader) { this.shader = shader; }

		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
		public void SetTexture(string name, Texture value) => textures[name] = value;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
		}

		public void DiscardContents() { }
		public void DiscardContents(bool discardColor, bool discardDepth) { }
	}

	public class Sprite : Object
	{
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects => true;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play(bool withChildren = true) => isPlaying = true;
		public void Stop(bool withChildren = true) => isPlaying = false;
	}

	public class LensFlare : Behaviour
	{
	}

	public class FlareLayer : Behaviour
	{
	}
}
