// Stand-in for the Unity engine (UnityEngine): what would draw or play keeps only its state.
// Nothing is drawn or heard; GUI and gizmo calls are recorded for the host (Host.Buttons,
// Host.Textures, Host.GizmoLines). Left out: shaders, meshes' data, and the members that no caller uses.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material shown;
		public bool enabled = true;
		public Material material { get { return shown ?? (shown = new Material()); } set { shown = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color { get; set; } = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public Texture mainTexture;
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 o) ? o : Vector2.zero; }
	}

	public class Sprite : Object { }

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public enum TextureFormat { RGB24, RGBA32 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>Takes a PNG's width and height from its header; the pixels are not kept.</summary>
		internal void LoadPng(byte[] b)
		{
			if (b.Length < 24 || b[1] != 'P' || b[2] != 'N' || b[3] != 'G')
				return;
			width = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
			height = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float far = 1000;
		/// <summary>The camera that gizmos are being drawn for.</summary>
		public static Camera current { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 600;
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) { Host.Textures.Add((position, image, color)); }
		/// <summary>True when the host's click of this pass falls inside the button.</summary>
		public static bool Button(Rect position, string text)
		{
			Host.Buttons.Add((position, text));
			return Host.click.HasValue && position.Contains(Host.click.Value);
		}
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to) { Host.GizmoLines.Add((from, to)); }
	}

	public class Animator : Behaviour
	{
		/// <summary>The state that Play was last told.</summary>
		public string state { get; private set; }
		public void Play(string stateName) { state = stateName; }
	}

	public class ParticleSystem : Component
	{
		float enabledAt;
		public float duration = 1;
		void OnEnable() { enabledAt = Time.time; }
		/// <summary>Alive for its duration after it was enabled.</summary>
		public bool IsAlive(bool withChildren = true) { return gameObject.activeInHierarchy && Time.time < enabledAt + duration; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, pan;
		public bool playOnAwake = true;
		/// <summary>As in Unity, a source with playOnAwake plays its clip whenever it is enabled.</summary>
		void OnEnable()
		{
			if (playOnAwake && clip != null)
				Play();
		}
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
	}
}
