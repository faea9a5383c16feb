// A small replacement for LeanTween (no registry serves it): each tween moves one value from where it
// is to the target, evenly over the given seconds of game time, advanced once a frame by update().
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween
{
	// The running tweens; each sets its value for the current time and says whether it goes on.
	public static List<Func<bool>> tweens = new List<Func<bool>>();

	static void add(float from, float to, float time, Action<float> set)
	{
		float start = Time.time;
		tweens.Add(() =>
		{
			float done = Math.Min(1, (Time.time - start) / time);
			set(from + (to - from) * done);
			return done < 1;
		});
	}

	public static void update()
	{
		tweens.RemoveAll(tween => !tween());
	}

	public static void moveLocalX(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		add(t.localPosition.x, to, time, v => t.localPosition = new Vector3(v, t.localPosition.y, t.localPosition.z));
	}

	public static void moveLocalY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		add(t.localPosition.y, to, time, v => t.localPosition = new Vector3(t.localPosition.x, v, t.localPosition.z));
	}

	public static void scaleX(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		add(t.localScale.x, to, time, v => t.localScale = new Vector3(v, t.localScale.y, t.localScale.z));
	}

	public static void scale(GameObject go, Vector3 to, float time)
	{
		Transform t = go.transform;
		scaleX(go, to.x, time);
		add(t.localScale.y, to.y, time, v => t.localScale = new Vector3(t.localScale.x, v, t.localScale.z));
		add(t.localScale.z, to.z, time, v => t.localScale = new Vector3(t.localScale.x, t.localScale.y, v));
	}
}
