// Stand-in for the iTween tween library: a small working replacement. Each call adds a tween to its
// object that waits `delay`, then over `time` seconds of scaled time moves or scales the axes named
// (x, y, z), or fades the alpha (`alpha` or `a`) of the object's GUITexture; `looptype` loop restarts it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutExpo, easeOutElastic }
	public enum LoopType { none, loop }

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	EaseType ease;
	bool loop, running;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "fade", args);

	/// <summary>Sets the alpha given at once and fades back to the alpha the object had.</summary>
	public static void FadeFrom(GameObject target, Hashtable args)
	{
		var texture = target.GetComponent<GUITexture>();
		if (texture == null) return;
		float alpha = texture.color.a;
		SetAlpha(texture, Number(args, args.ContainsKey("alpha") ? "alpha" : "a", alpha));
		var back = new Hashtable(args) { ["alpha"] = alpha };
		back.Remove("a");
		Launch(target, "fade", back);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
		tween.time = Number(args, "time", 1);
		var e = args["easetype"];
		tween.ease = e is EaseType t ? t : e is string s && Enum.TryParse(s, true, out EaseType parsed) ? parsed : EaseType.linear;
		var l = args["looptype"];
		tween.loop = l is LoopType lt ? lt == LoopType.loop : "loop".Equals(l as string, StringComparison.OrdinalIgnoreCase);
	}

	static float Number(Hashtable args, string key, float otherwise) =>
		args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	static void SetAlpha(GUITexture texture, float alpha)
	{
		var c = texture.color;
		texture.color = new Color(c.r, c.g, c.b, alpha);
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 1e-6f) return;
			running = true;
			from = Current();
			to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
			if (kind == "fade") to = new Vector3(Number(args, args.ContainsKey("alpha") ? "alpha" : "a", from.x), 0, 0);
		}
		elapsed += Time.deltaTime;
		float p = time > 0 ? Math.Min(elapsed / time, 1) : 1;
		Apply(p >= 1 ? to : from + (to - from) * Ease(p));
		if (p < 1) return;
		if (loop) { elapsed = 0; Apply(from); }
		else Destroy(this);
	}

	Vector3 Current()
	{
		if (kind == "move") return transform.position;
		if (kind == "scale") return transform.localScale;
		var texture = GetComponent<GUITexture>();
		return new Vector3(texture != null ? texture.color.a : 0, 0, 0);
	}

	void Apply(Vector3 v)
	{
		if (kind == "move") transform.position = v;
		else if (kind == "scale") transform.localScale = v;
		else if (GetComponent<GUITexture>() is GUITexture texture) SetAlpha(texture, v.x);
	}

	float Ease(float p)
	{
		switch (ease)
		{
			case EaseType.easeOutExpo: return 1 - (float)Math.Pow(2, -10 * p);
			case EaseType.easeOutElastic:
				return (float)(Math.Pow(2, -10 * p) * Math.Sin((p - 0.075) * 2 * Math.PI / 0.3) + 1);
			default: return p;
		}
	}
}
