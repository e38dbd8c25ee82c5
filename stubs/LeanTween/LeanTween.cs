// Stand-in for the tween library (LeanTween): scale tweens moved by the player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scale tweens advance on each runner Update; punch here is one sine rise and fall back to start,
/// whereas LeanTween's punch curve swings back and forth before settling.
/// </summary>
public enum LeanTweenType { linear, punch }

public class LTDescr
{
	internal GameObject go;
	internal int axis;
	internal float start, to, time, elapsed;
	internal LeanTweenType ease;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
	public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
}

/// <summary>The runner: one object "~LeanTween" whose Update moves every tween. Linear goes start to `to`; punch goes toward `to` and back to start.</summary>
public class LeanTween : MonoBehaviour
{
	readonly List<LTDescr> tweens = new List<LTDescr>();

	public static bool isTweening(GameObject go)
	{
		var runner = FindObjectOfType<LeanTween>();
		return runner != null && runner.tweens.Exists(t => t.go == go);
	}

	public static LTDescr scaleX(GameObject go, float to, float time) => Add(go, 0, to, time);
	public static LTDescr scaleY(GameObject go, float to, float time) => Add(go, 1, to, time);

	static LTDescr Add(GameObject go, int axis, float to, float time)
	{
		var runner = FindObjectOfType<LeanTween>() ?? new GameObject("~LeanTween").AddComponent<LeanTween>();
		var s = go.transform.localScale;
		var d = new LTDescr { go = go, axis = axis, start = axis == 0 ? s.x : s.y, to = to, time = time };
		runner.tweens.Add(d);
		return d;
	}

	void Update()
	{
		foreach (var d in tweens.ToArray())
		{
			d.elapsed += Time.deltaTime;
			float p = d.time > 0f ? Mathf.Clamp(d.elapsed / d.time, 0f, 1f) : 1f;
			float v = d.ease == LeanTweenType.punch
				? (p >= 1f ? d.start : d.start + (d.to - d.start) * Mathf.Sin(Mathf.PI * p))
				: d.start + (d.to - d.start) * p;
			var s = d.go.transform.localScale;
			if (d.axis == 0) s.x = v; else s.y = v;
			d.go.transform.localScale = s;
			if (p < 1f) continue;
			tweens.Remove(d);
			d.onComplete?.Invoke();
		}
	}
}
