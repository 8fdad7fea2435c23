// Small working replacement for LeanTween: tweens move their objects frame by frame, linearly whatever
// the ease, call their completion at the end, or go back and forth when they ping-pong.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only two ease types are declared here; LeanTween's own enum has many more, such as easeInQuad.
/// </summary>
public enum LeanTweenType { linear, easeOutBack }

public class LTDescr
{
	internal GameObject target;
	internal Action<float> set;
	internal float from, to, time, passed;
	internal bool pingPong;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType easeType) { return this; }
	public LTDescr setLoopPingPong() { pingPong = true; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static GameObject runner;

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
	{
		Transform transform = gameObject.transform;
		return add(gameObject, transform.localPosition.x, to, time, x => transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z));
	}

	public static LTDescr moveY(GameObject gameObject, float to, float time)
	{
		Transform transform = gameObject.transform;
		return add(gameObject, transform.position.y, to, time, y => transform.position = new Vector3(transform.position.x, y, transform.position.z));
	}

	public static void cancel(GameObject gameObject) { tweens.RemoveAll(tween => tween.target == gameObject); }

	static LTDescr add(GameObject target, float from, float to, float time, Action<float> set)
	{
		if (!runner) runner = new GameObject("~LeanTween").AddComponent<LeanTweenRunner>().gameObject;
		LTDescr tween = new LTDescr { target = target, from = from, to = to, time = time, set = set };
		tweens.Add(tween);
		return tween;
	}

	internal static void update()
	{
		tweens.RemoveAll(tween => !tween.target);
		foreach (LTDescr tween in tweens.ToArray())
		{
			tween.passed += Time.deltaTime;
			float ratio = tween.passed / tween.time;
			if (tween.pingPong)
			{
				ratio %= 2;
				if (ratio > 1) ratio = 2 - ratio;
			}
			tween.set(tween.from + (tween.to - tween.from) * Math.Min(ratio, 1));
			if (!tween.pingPong && ratio >= 1)
			{
				tweens.Remove(tween);
				if (tween.onComplete != null) tween.onComplete();
			}
		}
	}
}

public class LeanTweenRunner : MonoBehaviour
{
	void Update() { LeanTween.update(); }
}
