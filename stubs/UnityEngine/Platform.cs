// Stand-in for the Unity engine: time, input, screen and GUI, logging, saved settings, the web, sound and materials.
// Input is set by the host; a GUI button is pressed by the host with GUI.Click.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static int touchCount { get; set; }
		public static Vector3 acceleration { get; set; }

		/// <summary>
		/// Always 0, unlike Unity, which reads the named axis from the input settings.
		/// </summary>
		public static float GetAxis(string axisName) { return 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size, whereas Unity reports the real window or display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public static class GUI
	{
		internal static readonly HashSet<string> clicked = new HashSet<string>();

		public static Matrix4x4 matrix { get; set; }

		public static bool Button(Rect position, string text) { return clicked.Contains(text); }

		// The host presses the button with this text; GUI.Button returns true for it in the next frame.
		public static void Click(string text) { clicked.Add(text); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		/// <summary>
		/// Always LinuxPlayer, whatever machine runs the code.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>
		/// Only prints the index: no scene is loaded, and the returned operation reports done at
		/// once.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index)
		{
			Console.WriteLine("LoadLevelAsync " + index);
			return new AsyncOperation();
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public class AsyncOperation
	{
		public bool isDone { get { return true; } }
	}

	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task fetch;
		string _text = "", _error;

		public WWW(string url) { fetch = Fetch(url); }

		async Task Fetch(string url)
		{
			try
			{
				HttpResponseMessage answer = await client.GetAsync(url);
				_text = await answer.Content.ReadAsStringAsync();
				if (!answer.IsSuccessStatusCode)
					_error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			}
			catch (Exception e)
			{
				_error = e.Message;
			}
		}

		public bool isDone { get { return fetch.IsCompleted; } }
		public string text { get { return isDone ? _text : ""; } }
		public string error { get { return isDone ? _error : null; } }
		public float progress { get { return isDone ? 1 : 0; } }

		// A coroutine that yields the download waits here, a frame's time at most, then looks again next frame.
		internal bool Wait() { return fetch.Wait(TimeSpan.FromSeconds(Engine.FrameTime)); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		/// <summary>
		/// Values live in memory only and are lost when the program ends, whereas Unity saves them
		/// between runs.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { return values.ContainsKey(key) ? (int)values[key] : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.ContainsKey(key) ? (float)values[key] : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.ContainsKey(key) ? (string)values[key] : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// Plays on game time: a clip that does not loop stops after its length.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float played;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; played = 0; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }

		internal void Advance(float dt)
		{
			played += dt;
			if (isPlaying && !loop && played >= clip.length)
				isPlaying = false;
		}
	}

	public class Material
	{
		public Color color = Color.white;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		Material[] _materials = { new Material() };

		public Material material { get { return _materials[0]; } }
		public Material[] materials { get { return _materials; } }
	}

	public class MeshRenderer : Renderer { }

	public class AndroidJavaObject
	{
		/// <summary>
		/// Reaches no Java code: GetStatic gives the type's default, and Call does nothing.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return default(T); }
		public void Call(string methodName, params object[] args) { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
