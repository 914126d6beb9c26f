// Stand-in for LeanTween (third-party tweening): tweens that a hidden updater object advances on the player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
	internal Vector3 from;
	internal Vector3 to;
	internal float time;
	internal float passed;
	internal bool pingPong;
	internal Action<Vector3> apply;

	/// <summary>
	/// Only ping-pong looping is offered here; LeanTween's LTDescr also has setters such as
	/// setEase, setDelay and setOnComplete.
	/// </summary>
	public LTDescr setLoopPingPong()
	{
		pingPong = true;
		return this;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween updater;
	List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr Add(Vector3 from, Vector3 to, float time, Action<Vector3> apply)
	{
		if (updater == null)
			updater = new GameObject("~LeanTween").AddComponent<LeanTween>();
		LTDescr tween = new LTDescr();
		tween.from = from;
		tween.to = to;
		tween.time = time;
		tween.apply = apply;
		updater.tweens.Add(tween);
		return tween;
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(t.position, to, time, v => t.position = v);
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(t.localPosition, to, time, v => t.localPosition = v);
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(t.localPosition, new Vector3(t.localPosition.x, to, t.localPosition.z), time, v => t.localPosition = new Vector3(t.localPosition.x, v.y, t.localPosition.z));
	}

	public static LTDescr rotateY(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		return Add(t.eulerAngles, new Vector3(t.eulerAngles.x, to, t.eulerAngles.z), time, v => t.eulerAngles = new Vector3(t.eulerAngles.x, v.y, t.eulerAngles.z));
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(t.localScale, to, time, v => t.localScale = v);
	}

	void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			tween.passed += Time.deltaTime;
			float t = tween.passed / tween.time;
			if (tween.pingPong)
				t = 1 - Math.Abs(t % 2 - 1);
			if (t >= 1 && !tween.pingPong)
			{
				tweens.Remove(tween);
				tween.apply(tween.to);
			}
			else
				tween.apply(Vector3.Lerp(tween.from, tween.to, t));
		}
	}
}
