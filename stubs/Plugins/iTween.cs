// Stand-in for the iTween plug-in (written here from its callers, not iTween's code). A tween is a
// component on the tweened object, driven by its Update: MoveTo (position, x/y/z or a path of
// points in turn), RotateTo, RotateBy, ScaleTo, ShakeScale and FadeTo, with time, speed, delay,
// easetype, looptype, oncomplete, oncompletetarget and ignoretimescale.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutCubic, easeOutBounce, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	float duration, delay, elapsed, lastRealTime, applied;
	EaseType easeType;
	LoopType loopType;
	bool begun, unscaled;
	Vector3 from, to;
	Vector3[] path;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotateBy", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, "shake", args); }
	public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	/// <summary>An editor gizmo: nothing to draw here.</summary>
	public static void DrawPath(Vector3[] path) { }

	/// <summary>A new tween of the same kind stops the running one, unless their arguments are equal: then the new one is dropped.</summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.kind != kind || !running.enabled) continue;
			if (Same(running.args, args)) return;
			running.enabled = false;
			Destroy(running);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.duration = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		tween.easeType = args.Contains("easetype") ? (EaseType)Enum.Parse(typeof(EaseType), args["easetype"].ToString()) : EaseType.easeOutExpo;
		tween.loopType = args.Contains("looptype") ? (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString()) : LoopType.none;
		tween.unscaled = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.lastRealTime = Time.realtimeSinceStartup;
		if (tween.delay <= 0f) tween.Step(0f);
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (object key in a.Keys)
			if (!b.Contains(key) || !Equals(a[key], b[key])) return false;
		return true;
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		Step(unscaled ? now - lastRealTime : Time.deltaTime);
		lastRealTime = now;
	}

	void Begin()
	{
		begun = true;
		Vector3 euler = transform.rotation.eulerAngles;
		switch (kind)
		{
			case "move":
				from = transform.position;
				if (args.Contains("path"))
				{
					path = (Vector3[])args["path"];
					if (path != null && path.Length > 0 && path[0] != from)
					{
						Vector3[] fromHere = new Vector3[path.Length + 1];
						fromHere[0] = from;
						path.CopyTo(fromHere, 1);
						path = fromHere;
					}
					to = path == null ? from : path[path.Length - 1];
				}
				else if (args.Contains("position")) to = (Vector3)args["position"];
				else to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
				break;
			case "rotate":
				from = euler;
				to = new Vector3(Number(args, "x", euler.x), Number(args, "y", euler.y), Number(args, "z", euler.z));
				break;
			case "rotateBy":
				from = euler;
				to = euler + (Vector3)args["amount"] * 360f;
				break;
			case "scale":
			case "shake":
				from = transform.localScale;
				to = kind == "scale" ? (Vector3)args["scale"] : from;
				break;
			case "fade":
				from = new Vector3(renderer ? renderer.material.color.a : 1f, 0f, 0f);
				to = new Vector3(Number(args, "alpha", 0f), 0f, 0f);
				break;
		}
		if (args.Contains("speed")) duration = Vector3.Distance(from, to) / Number(args, "speed", 1f);
	}

	void Step(float dt)
	{
		if (!begun)
		{
			delay -= dt;
			if (delay > 0f) return;
			Begin();
			dt = 0f;
		}
		elapsed += dt;
		if (elapsed < duration)
		{
			Apply(Ease(elapsed / duration));
			return;
		}
		Apply(1f);
		elapsed = applied = 0f;
		if (loopType == LoopType.pingPong)
		{
			Vector3 back = from;
			from = to;
			to = back;
			if (path != null) Array.Reverse(path);
		}
		else if (loopType == LoopType.none)
		{
			enabled = false;
			Destroy(this);
			string oncomplete = args["oncomplete"] as string;
			if (oncomplete != null) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(oncomplete);
		}
	}

	float Ease(float t)
	{
		switch (easeType)
		{
			case EaseType.linear: return t;
			case EaseType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
			case EaseType.easeOutBounce:
				if (t < 1f / 2.75f) return 7.5625f * t * t;
				if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
			default: return 1f - (float)Math.Pow(2, -10 * t);
		}
	}

	void Apply(float p)
	{
		switch (kind)
		{
			case "move":
				transform.position = path == null ? Vector3.Lerp(from, to, p) : OnPath(p);
				break;
			case "rotate":
				// Euler angles are interpolated directly, so a turn from 350 to 10 degrees goes
				// 340 degrees the long way; real iTween takes the shorter way round.
				transform.rotation = Quaternion.Euler(from + (to - from) * p);
				break;
			case "rotateBy":
				// By steps, so that other turns made meanwhile are kept.
				transform.Rotate((to.x - from.x) * (p - applied), (to.y - from.y) * (p - applied), (to.z - from.z) * (p - applied), Space.World);
				applied = p;
				break;
			case "scale":
				transform.localScale = Vector3.Lerp(from, to, p);
				break;
			case "shake":
				Vector3 amount = (Vector3)args["amount"] * (1f - p);
				transform.localScale = from + new Vector3(UnityEngine.Random.Range(-amount.x, amount.x), UnityEngine.Random.Range(-amount.y, amount.y), UnityEngine.Random.Range(-amount.z, amount.z));
				break;
			case "fade":
				SetAlpha(gameObject, from.x + (to.x - from.x) * p);
				break;
		}
	}

	/// <summary>The points in turn, each segment taking an equal share of the time.</summary>
	Vector3 OnPath(float p)
	{
		if (path.Length == 1) return path[0];
		float along = p * (path.Length - 1);
		int i = Math.Min((int)along, path.Length - 2);
		// The object moves in straight segments between the points, while real iTween follows a
		// curved spline through them.
		return Vector3.Lerp(path[i], path[i + 1], along - i);
	}

	static void SetAlpha(GameObject target, float alpha)
	{
		if (target.renderer && target.renderer.material)
		{
			Color color = target.renderer.material.color;
			target.renderer.material.color = new Color(color.r, color.g, color.b, alpha);
		}
		foreach (Transform child in target.transform) SetAlpha(child.gameObject, alpha);
	}
}
