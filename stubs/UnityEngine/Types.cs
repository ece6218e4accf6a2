// Stand-in for the Unity engine (not the engine itself): its value types and static services
// (math, time, screen, input, preferences, log, application, Android bridge), as far as the scripts call them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		/// <summary>
		/// Equals here uses the approximate ==, a distance below 1e-5, unlike Unity, where
		/// Equals(object) compares the three components exactly.
		/// </summary>
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => (x, y, z).GetHashCode();
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		/// <summary>Moves current toward target by at most maxDelta, landing exactly on target.</summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
		{
			var d = target - current;
			float m = d.magnitude;
			return m <= maxDelta || m == 0 ? target : current + d * (maxDelta / m);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero => new Vector2(0, 0);
		public static bool operator ==(Vector2 a, Vector2 b) => (Vector3)a == (Vector3)b;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
		public override bool Equals(object o) => o is Vector2 v && this == v;
		public override int GetHashCode() => (x, y).GetHashCode();
		public override string ToString() => $"({x:F2}, {y:F2})";
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		/// <summary>
		/// identity here is the default struct with every component zero, unlike Unity, where
		/// identity has w = 1. Only eulerAngles is stored, as a plain field.
		/// </summary>
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white => new Color(1, 1, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f);
		public static Color black => new Color(0, 0, 0);
		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Abs(float f) => Math.Abs(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;

		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;

		public static float LerpAngle(float a, float b, float t)
		{
			float d = ((b - a) % 360 + 360) % 360;
			if (d > 180)
				d -= 360;
			return a + d * Clamp(t, 0, 1);
		}
	}

	public static class Random
	{
		static System.Random rnd = new System.Random();
		public static float Range(float min, float max) => min + (float)rnd.NextDouble() * (max - min);
	}

	public static class Time
	{
		/// <summary>
		/// A plain writable field here, unlike Unity, where deltaTime is a read-only property.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080 and writable, unlike Unity, where width and height are read-only
		/// and report the actual screen.
		/// </summary>
		public static int width = 1920, height = 1080;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Input as the host sets it: pointer, tilt, touches, and edges given by Press, Release and Tap.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		static HashSet<int> held = new HashSet<int>(), down = new HashSet<int>(), up = new HashSet<int>();
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButtonDown(int button) => down.Contains(button);
		public static bool GetMouseButton(int button) => held.Contains(button);
		public static bool GetMouseButtonUp(int button) => up.Contains(button);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		public static void Press(int button) { held.Add(button); down.Add(button); }
		public static void Release(int button) { held.Remove(button); up.Add(button); }
		public static void Tap(KeyCode key) => keys.Add(key);

		internal static void EndFrame() { down.Clear(); up.Clear(); keys.Clear(); }

		internal static void Reset()
		{
			EndFrame();
			held.Clear();
			mousePosition = acceleration = Vector3.zero;
			touches = new Touch[0];
		}
	}

	public static class Application
	{
		public static int targetFrameRate;
		/// <summary>Not Unity's: the last URL opened, and whether Quit was called, for the host to read.</summary>
		public static string lastURL;
		public static bool quit;

		public static int loadedLevel => Engine.scene;
		/// <summary>
		/// Only sets quit and logs, unlike Unity, where Quit closes the player.
		/// </summary>
		public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { lastURL = url; Debug.Log("OpenURL " + url); }
	}

	public static class Handheld
	{
		/// <summary>Not Unity's: how many times Vibrate was called.</summary>
		public static int vibrations;
		public static void Vibrate() => vibrations++;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only, unlike Unity, which saves preferences so they outlast the process.
		/// </summary>
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => prefs[key] = value;
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.Assets.TryGetValue(path, out var o) ? o : null;
	}

	public interface ILogger
	{
		void Log(string tag, object message);
	}

	public static class Debug
	{
		class Logger : ILogger
		{
			public void Log(string tag, object message) => Console.WriteLine(tag + ": " + message);
		}

		public static ILogger unityLogger = new Logger();
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenuAttribute : Attribute
	{
		public ContextMenuAttribute(string itemName) { }
	}

	/// <summary>Calls the public static methods of the .NET type whose full name is className.</summary>
	public class AndroidJavaClass
	{
		Type type;

		public AndroidJavaClass(string className)
		{
			type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
		}

		public void CallStatic(string methodName, params object[] args) => type.GetMethod(methodName).Invoke(null, args);

		public T CallStatic<T>(string methodName, params object[] args) =>
			(T)Convert.ChangeType(type.GetMethod(methodName).Invoke(null, args), typeof(T));
	}
}
