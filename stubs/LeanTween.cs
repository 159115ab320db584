// Stand-in for the LeanTween tweening library (outside code, not rebuilt): a plain stand-in with
// only the calls that the game makes. Tweens run on scaled frame time, driven by a hidden object.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Ease curves; the default (0) is linear. punch goes out by "to" and comes back.</summary>
public enum LeanTweenType { linear, easeInOutSine, punch }

public static class LeanTween
{
	internal static List<LTDescr> tweens = new List<LTDescr>();
	static LeanTweenRunner runner;

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.Move, to, time); }

	/// <summary>Moves the interface element's anchoredPosition3D.</summary>
	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) { return Add(rectTrans.gameObject, LTDescr.Kind.MoveRect, to, time); }

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.MoveLocal, to, time); }

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.MoveLocalY, new Vector3(to, 0, 0), time); }

	/// <summary>To world Euler angles, the shortest way round.</summary>
	public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.Rotate, to, time); }

	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.RotateLocal, to, time); }

	/// <summary>Turns by add degrees about the object's own axis.</summary>
	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
	{
		LTDescr d = Add(gameObject, LTDescr.Kind.RotateAround, new Vector3(add, 0, 0), time);
		d.axis = axis;
		return d;
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.Scale, to, time); }

	/// <summary>A float from "from" to "to", handed to setOnUpdate's callback each frame.</summary>
	public static LTDescr value(GameObject gameObject, float from, float to, float time)
	{
		LTDescr d = Add(gameObject, LTDescr.Kind.Value, new Vector3(to, 0, 0), time);
		d.from = new Vector3(from, 0, 0);
		return d;
	}

	/// <summary>The colour of what the object shows: its interface Graphic, TextMesh or renderer's material.</summary>
	public static LTDescr color(GameObject gameObject, Color to, float time)
	{
		LTDescr d = Add(gameObject, LTDescr.Kind.Color, Vector3.zero, time);
		d.toColor = to;
		return d;
	}

	public static LTDescr color(RectTransform rectTrans, Color to, float time) { return color(rectTrans.gameObject, to, time); }

	/// <summary>The alpha alone of what color would tween.</summary>
	public static LTDescr alpha(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.Alpha, new Vector3(to, 0, 0), time); }

	/// <summary>Stops every tween of the object where it stands, without completing them.</summary>
	public static void cancel(GameObject gameObject)
	{
		tweens.RemoveAll(d => d.gameObject == gameObject);
	}

	static LTDescr Add(GameObject gameObject, LTDescr.Kind kind, Vector3 to, float time)
	{
		// The runner's object goes with Host.Reset, and the tweens it drove with it.
		if (runner == null)
		{
			GameObject o = new GameObject();
			o.name = "~LeanTween";
			UnityEngine.Object.DontDestroyOnLoad(o);
			runner = o.AddComponent<LeanTweenRunner>();
			tweens.Clear();
		}
		LTDescr d = new LTDescr();
		d.gameObject = gameObject;
		d.kind = kind;
		d.to = to;
		d.time = time;
		tweens.Add(d);
		return d;
	}
}

/// <summary>Advances every tween by the frame's scaled time.</summary>
class LeanTweenRunner : MonoBehaviour
{
	void Update()
	{
		foreach (LTDescr d in LeanTween.tweens.ToArray())
		{
			// A callback of an earlier tween may have cancelled this one.
			if (LeanTween.tweens.Contains(d))
				d.Step(Time.deltaTime);
		}
	}
}

public class LTDescr
{
	internal enum Kind { Move, MoveRect, MoveLocal, MoveLocalY, Rotate, RotateLocal, RotateAround, Scale, Value, Color, Alpha }

	internal GameObject gameObject;
	internal Kind kind;
	internal Vector3 from, to, diff, axis;
	internal Color fromColor, toColor;
	internal float time;
	float delay, passed;
	bool started, back;
	LeanTweenType ease;
	int loopType; // 0 none, 1 clamp, 2 ping-pong
	int loopCount;
	Action onComplete;
	Action<float, object> onUpdate;
	object onUpdateParam;
	Quaternion startRotation;
	Graphic graphic;
	TextMesh textMesh;
	Material material;

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }

	/// <summary>Restarts from the start value at each end; no end unless setLoopCount limits it.</summary>
	public LTDescr setLoopClamp() { loopType = 1; return this; }

	/// <summary>Goes back and forth; each way counts as one loop.</summary>
	public LTDescr setLoopPingPong() { loopType = 2; return this; }

	/// <summary>Runs this many times (0 or less: no end).</summary>
	public LTDescr setLoopCount(int loopCount)
	{
		this.loopCount = loopCount;
		if (loopType == 0) loopType = 1;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

	public LTDescr setOnUpdate(Action<float, object> onUpdate, object onUpdateParam = null)
	{
		this.onUpdate = onUpdate;
		this.onUpdateParam = onUpdateParam;
		return this;
	}

	public LTDescr setOnUpdateParam(object onUpdateParam) { this.onUpdateParam = onUpdateParam; return this; }

	internal void Step(float dt)
	{
		if (gameObject == null)
		{
			LeanTween.tweens.Remove(this);
			return;
		}
		passed += dt;
		if (passed < delay) return;
		if (!started) Begin();
		float t = time > 0 ? (passed - delay) / time : 1;
		bool end = t >= 1;
		Apply(Ease(back ? 1 - Math.Min(t, 1) : Math.Min(t, 1)));
		if (!end) return;
		if (loopType == 0 || (loopCount > 0 && --loopCount == 0))
		{
			LeanTween.tweens.Remove(this);
			if (onComplete != null) onComplete();
			return;
		}
		passed -= time;
		if (loopType == 2) back = !back;
	}

	/// <summary>The start values are read when the delay is over.</summary>
	void Begin()
	{
		started = true;
		Transform t = gameObject.transform;
		graphic = gameObject.GetComponent<Graphic>();
		textMesh = gameObject.GetComponent<TextMesh>();
		if (graphic == null && textMesh == null && (kind == Kind.Color || kind == Kind.Alpha))
			material = gameObject.GetComponent<Renderer>().material;
		switch (kind)
		{
			case Kind.Move: from = t.position; break;
			case Kind.MoveRect: from = ((RectTransform)t).anchoredPosition3D; break;
			case Kind.MoveLocal: from = t.localPosition; break;
			case Kind.MoveLocalY: from = new Vector3(t.localPosition.y, 0, 0); break;
			case Kind.Rotate: from = t.eulerAngles; break;
			case Kind.RotateLocal: from = t.localEulerAngles; break;
			case Kind.RotateAround: startRotation = t.localRotation; break;
			case Kind.Scale: from = t.localScale; break;
			case Kind.Color: fromColor = GetColor(); break;
			case Kind.Alpha: from = new Vector3(GetColor().a, 0, 0); break;
		}
		diff = to - from;
		if (ease == LeanTweenType.punch)
			diff = to; // "to" is how far the punch goes out
		else if (kind == Kind.Rotate || kind == Kind.RotateLocal)
			diff = new Vector3(Turn(diff.x), Turn(diff.y), Turn(diff.z));
	}

	static float Turn(float d)
	{
		d %= 360;
		return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
	}

	float Ease(float u)
	{
		switch (ease)
		{
			case LeanTweenType.easeInOutSine: return u >= 1 ? 1 : (float)(1 - Math.Cos(Math.PI * u)) / 2;
			case LeanTweenType.punch: return u >= 1 ? 0 : (float)Math.Sin(Math.PI * 3 * u) * (1 - u);
			default: return u;
		}
	}

	/// <summary>k = 1 sets the target itself, so a tween ends exactly on it.</summary>
	void Apply(float k)
	{
		Transform t = gameObject.transform;
		Vector3 v = k == 1 && ease != LeanTweenType.punch ? to : from + diff * k;
		switch (kind)
		{
			case Kind.Move: t.position = v; break;
			case Kind.MoveRect: ((RectTransform)t).anchoredPosition3D = v; break;
			case Kind.MoveLocal: t.localPosition = v; break;
			case Kind.MoveLocalY: t.localPosition = new Vector3(t.localPosition.x, v.x, t.localPosition.z); break;
			case Kind.Rotate: t.eulerAngles = v; break;
			case Kind.RotateLocal: t.localEulerAngles = v; break;
			case Kind.RotateAround: t.localRotation = startRotation * Quaternion.AngleAxis(v.x, axis); break;
			case Kind.Scale: t.localScale = v; break;
			case Kind.Value: if (onUpdate != null) onUpdate(v.x, onUpdateParam); break;
			case Kind.Alpha:
				Color c = GetColor();
				c.a = v.x;
				SetColor(c);
				break;
			case Kind.Color:
				SetColor(k == 1 ? toColor : new Color(fromColor.r + (toColor.r - fromColor.r) * k, fromColor.g + (toColor.g - fromColor.g) * k,
					fromColor.b + (toColor.b - fromColor.b) * k, fromColor.a + (toColor.a - fromColor.a) * k));
				break;
		}
	}

	Color GetColor()
	{
		return graphic != null ? graphic.color : textMesh != null ? textMesh.color : material.color;
	}

	void SetColor(Color c)
	{
		if (graphic != null) graphic.color = c;
		else if (textMesh != null) textMesh.color = c;
		else material.color = c;
	}
}
