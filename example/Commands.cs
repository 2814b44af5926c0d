using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>The commands that a player types: touches, waiting, driving and a look at the screen.</summary>
public static class Commands
{
	/// <summary>Units a second that `drive` moves an object.</summary>
	public const float DriveSpeed = 15;

	public static void Run(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				case "tap" when w.Length == 2: Tap(w[1]); break;
				case "tap" when w.Length == 3: EngineHost.Touch(Number(w[1]), Number(w[2])); break;
				case "wait" when w.Length == 2: EngineHost.Run(Number(w[1])); break;
				case "drive" when w.Length == 5: Drive(w[1], new Vector3(Number(w[2]), Number(w[3]), Number(w[4]))); break;
				case "show" when w.Length == 1: Show(); break;
				default: EngineHost.Output("error: unknown command: " + line); break;
			}
		}
		catch (FormatException) { EngineHost.Output("error: not a number in: " + line); }
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>The named object, active first.</summary>
	public static GameObject Find(string name) =>
		EngineHost.Objects.OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault(o => o.name == name);

	/// <summary>A touch at the centre of that object's GUITexture on screen.</summary>
	public static void Tap(string name)
	{
		var texture = Find(name)?.GetComponent<GUITexture>();
		if (texture == null) { EngineHost.Output("error: nothing to tap named " + name); return; }
		var c = texture.GetScreenRect().center;
		if (c.x < 0 || c.y < 0 || c.x >= Screen.width || c.y >= Screen.height) EngineHost.Output("error: " + name + " is off screen");
		else EngineHost.Touch(c.x, c.y);
	}

	/// <summary>Moves the object, with its children, toward the point a frame at a time while its controller has control.</summary>
	public static void Drive(string name, Vector3 to)
	{
		var car = GameObject.Find(name);
		for (bool first = true; ; first = false)
		{
			var control = car?.GetComponent<AxisCarController>();
			if (control == null || !control.enabled || !control.canControl || !car.activeInHierarchy)
			{
				if (first) EngineHost.Output("refused: " + name + " has no control");
				return;
			}
			var left = to - car.transform.position;
			if (left.magnitude < 1e-3f) return;
			float step = DriveSpeed * EngineHost.FrameTime;
			car.transform.position = left.magnitude <= step ? to : car.transform.position + left.normalized * step;
			EngineHost.Frame();
		}
	}

	/// <summary>Prints the active texts, then the names of the objects whose GUITexture is on.</summary>
	public static void Show()
	{
		var active = EngineHost.Objects.Where(o => o.activeInHierarchy).ToList();
		foreach (var o in active)
		{
			var text = o.GetComponent<GUIText>() is GUIText t && t.enabled ? t.text : o.GetComponent<TextMesh>()?.text;
			if (text != null) EngineHost.Output(o.name + ": " + text.Replace("\n", " / "));
		}
		EngineHost.Output("on: " + string.Join(" ", active.Where(o => o.GetComponent<GUITexture>()?.enabled == true).Select(o => o.name)));
	}
}
