// Stand-in for the Unity engine: the player's frame loop, coroutines and timers. Whoever hosts the scripts (the start
// program, a test) builds the scene's objects in code, then calls Host.Run; scenes themselves are not loaded.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		public bool isDone => true;
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public static partial class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(float at, Action action)> timers = new List<(float, Action)>();
		static int frameCount;
		internal static Vector2? click;

		/// <summary>Runs frames of Time.fixedDeltaTime for the given time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.fixedDeltaTime); i > 0; i--) Frame();
		}

		/// <summary>An OnGUI click at this point in the next frame.</summary>
		public static void Click(float x, float y) { click = new Vector2(x, y); }

		/// <summary>Makes an object an asset for Resources.Load: it leaves the scene.</summary>
		public static void AddPrefab(string path, GameObject prefab)
		{
			foreach (var t in prefab.GetComponentsInChildren<Transform>()) objects.Remove(t.gameObject);
			prefabs[path] = prefab;
		}

		/// <summary>Empties the scene, the saved values and the stand-ins' records.</summary>
		public static void Reset()
		{
			objects.Clear();
			prefabs.Clear();
			routines.Clear();
			timers.Clear();
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = null;
			Time.timeScale = 1f;
			Time.time = 0f;
			Screen.width = 1136;
			Screen.height = 640;
			AndroidActivity.Payments.Clear();
			AndroidActivity.Sound = true;
			Umeng.GA.Events.Clear();
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Frame()
		{
			frameCount++;
			var behaviours = new List<MonoBehaviour>();
			foreach (var go in objects.ToArray())
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour b && Live(b)) behaviours.Add(b);
			foreach (var b in behaviours)
				if (!b.started && Live(b)) { b.started = true; Message(b, "Start"); }
			foreach (var b in behaviours) if (Live(b)) Message(b, "FixedUpdate");
			foreach (var b in behaviours) if (Live(b)) Message(b, "Update");
			foreach (var timer in timers.ToArray())
				if (timer.at <= Time.time) { timers.Remove(timer); timer.action(); }
			foreach (var r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) r.done = true;
				else if (r.frame != frameCount) Step(r);
				if (r.done) routines.Remove(r);
			}
			foreach (var b in behaviours) if (Live(b)) Message(b, "OnGUI");
			click = null;
			Time.time += Time.deltaTime;
		}

		static void Message(MonoBehaviour b, string name)
		{
			var m = Find(b.GetType(), name);
			if (m != null) Call(m, b, null);
		}

		internal static void At(float time, Action action) { timers.Add((time, action)); }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Coroutine { owner = owner };
			r.stack.Push(routine);
			Step(r);
			if (!r.done) routines.Add(r);
			return r;
		}

		static void Step(Coroutine r)
		{
			r.frame = frameCount;
			while (r.stack.Count > 0)
			{
				if (r.wait is WaitForSeconds && Time.time < r.until || r.wait is WWW www && !www.isDone) return;
				var e = r.stack.Peek();
				if (!e.MoveNext()) { r.stack.Pop(); r.wait = null; continue; }
				r.wait = e.Current;
				if (r.wait is IEnumerator nested) { r.stack.Push(nested); r.wait = null; continue; }
				if (r.wait is WaitForSeconds s) r.until = Time.time + s.seconds;
				return;
			}
			r.done = true;
		}
	}
}
