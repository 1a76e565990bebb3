// Stand-in for the engine's static services: Application, Screen, Time, Input, Random,
// PlayerPrefs (in memory), Debug, Handheld, and the built-in components the game touches
// (AudioSource, ParticleSystem, MeshRenderer, Collider, Camera, Texture2D). What a device would
// do (quit, open a page, vibrate) is written as a line to the console.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public enum ScreenOrientation { LandscapeLeft }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum TextureFormat { DXT1 }

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string identifier = "com.example.bank";
		public static int loadedLevel;
		public static string loadedLevelName = "";

		// The load happens at the end of the frame: every root not kept is destroyed.
		public static void LoadLevel(int index) { Player.levelRequest = index; }

		public static void LoadLevel(string name) { Player.levelRequest = name; }

		public static void Quit() { Player.Write("Application.Quit"); }

		public static void OpenURL(string url) { Player.Write("Application.OpenURL " + url); }
	}

	public static class Screen
	{
		public static ScreenOrientation orientation;
		public static bool fullScreen;
	}

	public static class Time
	{
		public static float deltaTime { get { return Player.Step; } }
		public static float time { get { return Player.frame * Player.Step; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) { return Player.keys.Contains(key); }
	}

	public static class Random
	{
		internal static System.Random source = new System.Random(0);

		// The top is excluded.
		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }

		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Write(message + ""); }

		public static void LogWarning(object message) { Player.Write(message + ""); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Player.Write("Handheld.Vibrate"); }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public class MeshRenderer : Behaviour { }

	public class Collider : Component { }

	public class Camera : Behaviour
	{
		public float aspect;

		public static Camera main { get { return GameObject.Find("Main Camera").GetComponent<Camera>(); } }

		// The pointer is given in world units already.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Texture2D : Object
	{
		internal byte[] data = new byte[0];

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }

		public byte[] GetRawTextureData() { return data; }
	}
}
