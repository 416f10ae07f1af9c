// Stand-in for the engine (UnityEngine): renderers, text, sprites, camera, audio, resources and
// URL escaping. Nothing is drawn or heard; the values are kept for the game and the host to read.
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
		public Texture2D(int ancho, int alto)
		{
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
	}

	/// <summary>
	/// Orthographic: orthographicSize is half the height seen, in world units.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5, nearClipPlane = 0.3f;
		public Color backgroundColor = Color.black;

		public static Camera main
		{
			get { return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float alto = orthographicSize, ancho = orthographicSize * Screen.width / Screen.height;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * ancho, c.y + (p.y / Screen.height * 2 - 1) * alto, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float alto = orthographicSize, ancho = orthographicSize * Screen.width / Screen.height;
			return new Vector3(((p.x - c.x) / ancho + 1) / 2 * Screen.width, ((p.y - c.y) / alto + 1) / 2 * Screen.height, p.z - c.z);
		}
	}

	/// <summary>
	/// No sound: time advances while it plays.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1, time;
		bool sonando;

		public bool isPlaying
		{
			get { return sonando; }
		}

		public void Play()
		{
			time = 0;
			sonando = true;
		}

		public void Stop()
		{
			time = 0;
			sonando = false;
		}

		internal void Avanzar(float segundos)
		{
			if (sonando)
			{
				time += segundos;
			}
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>
	/// Reads Resources/PATH.txt next to the build: a list of sprite names, each loaded as a blank
	/// sprite of that name (the art is missing).
	/// </summary>
	public static class Resources
	{
		public static T[] LoadAll<T>(string ruta) where T : Object
		{
			string archivo = Path.Combine(AppContext.BaseDirectory, "Resources", ruta + ".txt");
			if (typeof(T) != typeof(Sprite) || !File.Exists(archivo))
			{
				return new T[0];
			}
			return File.ReadAllLines(archivo).Where(l => l.Trim() != "").Select(l => (T)(Object)new Sprite { name = l.Trim() }).ToArray();
		}
	}

	public class WWW
	{
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
