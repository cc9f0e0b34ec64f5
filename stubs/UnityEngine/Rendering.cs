// Stand-in for the engine's renderers, materials, textures, lights, meshes, particle systems and render settings: values are kept, nothing is drawn.
namespace UnityEngine.Rendering {
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine {
	public class Texture : Object { }

	public class Texture2D : Texture {
		// Host side: a blank texture with a name.
		public Texture2D(string name) { this.name = name; }
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public bool enabled { get; set; } = true;
		public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
		public bool receiveShadows = true;
		Material m;
		// One material a renderer, made blank on first use (a copy of the renderer shares it).
		public Material material { get { return m ?? (m = new Material()); } set { m = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public enum LightShadows { None, Hard, Soft }
	public class Light : Behaviour {
		public LightShadows shadows;
	}

	public class Mesh : Object {
		Vector3[] verts = new Vector3[0];
		// Like the engine, reading or writing the vertices copies the array.
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = (Vector3[])value.Clone(); } }
		public void RecalculateNormals() { }
	}
	public class MeshFilter : Component {
		Mesh m;
		public Mesh mesh { get { return m ?? (m = new Mesh()); } set { m = value; } }
	}

	public class ParticleSystem : Component {
		// Plays from the start, as a system set to play on awake does; alive while playing.
		bool playing = true;
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public bool IsAlive() { return playing; }
	}

	public static class RenderSettings {
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
		public static Material skybox;
	}
}
