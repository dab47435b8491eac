// A small working replacement for the iTween plug-in (not iTween itself): value and scale tweens run in the frame
// loop, and named tween events, holding only the members that the game's scripts call.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Hashtable args;
	bool scale;
	float elapsed, time, from, to;
	Vector3 fromScale, toScale;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Runs "from" to "to" over "time", calling "onupdate" on the target with the value each frame.</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		var tween = Launch(target, args);
		tween.from = Convert.ToSingle(args["from"]);
		tween.to = Convert.ToSingle(args["to"]);
	}

	/// <summary>Runs the target's localScale to "x", "y" and "z" over "time".</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		var tween = Launch(target, args);
		tween.scale = true;
		tween.fromScale = tween.toScale = target.transform.localScale;
		if (args.ContainsKey("x")) tween.toScale.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) tween.toScale.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) tween.toScale.z = Convert.ToSingle(args["z"]);
	}

	static iTween Launch(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		return tween;
	}

	void Update()
	{
		elapsed += true.Equals(args["ignoretimescale"]) ? Time.fixedDeltaTime : Time.fixedDeltaTime * Time.timeScale;
		float t = Math.Min(1f, elapsed / time);
		if (scale) transform.localScale = Vector3.Lerp(fromScale, toScale, t);
		else if (args["onupdate"] is string onupdate) SendValue(onupdate, from + (to - from) * t);
		if (t < 1f) return;
		Destroy(this);
		if (args["oncomplete"] is string oncomplete)
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(oncomplete);
	}

	// Hands the value over in the type of the receiving method's parameter.
	void SendValue(string method, float value)
	{
		foreach (var receiver in gameObject.components)
		{
			var m = receiver is MonoBehaviour ? Host.Find(receiver.GetType(), method) : null;
			if (m == null) continue;
			var type = m.GetParameters()[0].ParameterType;
			gameObject.SendMessage(method, type == typeof(int) ? (int)value : Convert.ChangeType(value, type));
			return;
		}
	}
}

/// <summary>A tween set up on an object under a name, as the iTween event editor would.</summary>
public class iTweenEvent : MonoBehaviour
{
	public enum TweenType { ValueTo, ScaleTo }
	public string tweenName;
	public TweenType type;
	public Hashtable args = new Hashtable();

	public static iTweenEvent GetEvent(GameObject obj, string tweenName)
	{
		foreach (var c in obj.components)
			if (c is iTweenEvent e && e.tweenName == tweenName) return e;
		throw new ArgumentException("No iTweenEvent named " + tweenName + " on " + obj.name);
	}

	public void Play()
	{
		if (type == TweenType.ScaleTo) iTween.ScaleTo(gameObject, args);
		else iTween.ValueTo(gameObject, args);
	}
}
