// Stand-in for the Unity engine's static services (Application, Screen, Input, Time, PlayerPrefs,
// Resources, Debug, Random, GUI, WaitForSeconds, ExecuteInEditMode): not the engine, a plain
// replacement. The screen is 1280 x 800, time steps 1/30 s, saved values live in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>Loads the scene once the current frame ends: every object not kept is destroyed.</summary>
		public static void LoadLevel(string name) => EngineHost.LoadLevel(name);
		public static float GetStreamProgressForLevel(string levelName) => EngineHost.HasScene(levelName) ? 1 : 0;
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 800;
	}

	public static class Input
	{
		internal static bool down, up;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Resources
	{
		/// <summary>What the host registered under that name, else null.</summary>
		public static Object Load(string path) => EngineHost.Resource(path);
	}

	public static class Debug
	{
		public static void Log(object message) => EngineHost.Output(message?.ToString() ?? "Null");
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random(1);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
	}

	public static class GUIUtility
	{
		/// <summary>Nothing is drawn, so the rotation changes nothing.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
