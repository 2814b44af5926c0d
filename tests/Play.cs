using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes without standard input: a fresh engine, the game's static values as at
/// start, and every printed line kept.
/// </summary>
public sealed class Play
{
	public readonly List<string> Lines = new List<string>();

	/// <summary>The game's and the stand-ins' static fields as they were before the first play.</summary>
	static readonly Dictionary<FieldInfo, object> start = new[] { typeof(GameManager), typeof(iTween) }
		.SelectMany(t => t.Assembly.GetTypes())
		.Where(t => t.Namespace != "UnityEngine" && !t.IsDefined(typeof(CompilerGeneratedAttribute)) && !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.ToDictionary(f => f, f => f.GetValue(null));

	public Play()
	{
		EngineHost.Reset();
		foreach (var (field, value) in start) field.SetValue(null, value);
		EngineHost.Output = Lines.Add;
		Scenes.Register();
	}

	public Play(string scene) : this() { Load(scene); }

	public Play Load(string scene) { Application.LoadLevel(scene); return this; }
	public Play Tap(string name) { Commands.Tap(name); return this; }
	public Play TapAt(float x, float y) { EngineHost.Touch(x, y); return this; }
	public Play Wait(float seconds) { EngineHost.Run(seconds); return this; }
	public Play Drive(string name, float x, float y, float z) { Commands.Drive(name, new Vector3(x, y, z)); return this; }
	public Play Show() { Commands.Show(); return this; }

	public GameObject Find(string name) => Commands.Find(name);
	public T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
	public string Scene => Application.loadedLevelName;

	/// <summary>Lines printed since the last call, and forgets them.</summary>
	public List<string> Take()
	{
		var lines = Lines.ToList();
		Lines.Clear();
		return lines;
	}
}
