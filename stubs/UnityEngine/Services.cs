// Stand-in for the Unity engine: textures, sprites, renderers, the camera, the screen, GUI,
// Resources, PlayerPrefs, WWW, Debug and Random.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using StbImageSharp;

namespace UnityEngine
{
	public enum TextureFormat { PVRTC_RGBA4 }

	/// <summary>Pixels in rows from the bottom up.</summary>
	public class Texture2D : Object
	{
		Color32[] pixels;
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D (int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public Color32[] GetPixels32 () => (Color32[])pixels.Clone ();

		public void SetPixels32 (Color32[] colors)
		{
			pixels = (Color32[])colors.Clone ();
		}

		/// <summary>Decodes PNG or JPEG bytes and takes the image's size; false when they can't be decoded.</summary>
		public bool LoadImage (byte[] data)
		{
			ImageResult image;
			try {
				image = ImageResult.FromMemory (data, ColorComponents.RedGreenBlueAlpha);
			} catch (Exception) {
				return false;
			}
			width = image.Width;
			height = image.Height;
			pixels = new Color32[width * height];
			for (int i = 0; i < pixels.Length; i++) {
				int s = ((height - 1 - i / width) * width + i % width) * 4;
				pixels [i] = new Color32 (image.Data [s], image.Data [s + 1], image.Data [s + 2], image.Data [s + 3]);
			}
			return true;
		}

		public void Apply ()
		{
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = new Color (1, 1, 1, 1);
	}

	/// <summary>Orthographic, size 5: the screen's height spans 10 units.</summary>
	public class Camera : Component
	{
		public Ray ScreenPointToRay (Vector3 position)
		{
			float unit = 10f / Screen.height;
			Vector3 offset = new Vector3 ((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray { origin = transform.position + offset, direction = new Vector3 (0, 0, 1) };
		}
	}

	public static class Screen
	{
		public static int width => 480;
		public static int height => 800;
	}

	public static class GUI
	{
		/// <summary>True in the frame where the pointer is released inside position (y from the top).</summary>
		public static bool Button (Rect position, string text)
		{
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.GetMouseButtonUp (0) && x >= position.x && x < position.x + position.width
				&& y >= position.y && y < position.y + position.height;
		}
	}

	public static class Resources
	{
		/// <summary>A sprite from Resources/path.png beside the program, named after the file; null when there is none.</summary>
		public static T Load<T> (string path) where T : Object
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file))
				return null;
			Texture2D texture = new Texture2D (0, 0, TextureFormat.PVRTC_RGBA4, false);
			texture.LoadImage (File.ReadAllBytes (file));
			Sprite sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			sprite.name = Path.GetFileName (path);
			return sprite as T;
		}

		public static void UnloadUnusedAssets ()
		{
		}
	}

	/// <summary>The device's saved preferences: key=value lines of playerprefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		static string Find (string key)
		{
			if (key == null || !File.Exists ("playerprefs.txt"))
				return null;
			foreach (string line in File.ReadAllLines ("playerprefs.txt"))
				if (line.StartsWith (key + "="))
					return line.Substring (key.Length + 1);
			return null;
		}

		public static bool HasKey (string key) => Find (key) != null;
		public static string GetString (string key) => Find (key) ?? "";
	}

	/// <summary>A download; a coroutine that yields it resumes once it is done. On failure bytes is empty.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient ();
		readonly Task<byte[]> download;

		public WWW (string url)
		{
			download = client.GetByteArrayAsync (url);
		}

		internal bool isDone => download.IsCompleted;
		public string error => download.IsFaulted ? download.Exception.InnerException.Message : null;
		public byte[] bytes => download.IsCompletedSuccessfully ? download.Result : new byte[0];
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Random
	{
		public static float value => System.Random.Shared.NextSingle ();
	}
}
