// Stand-in for the iTween tweening library: a small replacement written from the game's calls.
// Each tween is a component on the object it moves, run by the frame loop. Keys are matched without
// regard to case. A new tween of the same method on an object replaces the one running there; when a
// tween ends, its "oncomplete" method is sent by name to "oncompletetarget" (default: the object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine, easeOutSine, easeInOutQuad }

	public enum LoopType { none, pingPong }

	string _method;
	Hashtable _args;
	float _delay, _duration = 1f, _elapsed, _last, _pathLength;
	bool _begun;
	Vector3 _from, _to;
	Quaternion _fromRotation, _toRotation;
	Vector3[] _path;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		// An odd count drops the last unpaired item here, unlike iTween, which logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, "MoveTo"); }
	public static void MoveAdd (GameObject target, Hashtable args) { Launch (target, args, "MoveAdd"); }
	public static void LookTo (GameObject target, Hashtable args) { Launch (target, args, "LookTo"); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, args, "RotateTo"); }
	public static void RotateAdd (GameObject target, Hashtable args) { Launch (target, args, "RotateAdd"); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, "ScaleTo"); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch (target, args, "FadeTo"); }

	/// <summary>Stops every tween on the object.</summary>
	public static void Stop (GameObject target)
	{
		iTween running;
		while ((running = target.GetComponent<iTween> ()) != null)
			Engine.Remove (running);
	}

	static void Launch (GameObject target, Hashtable args, string method)
	{
		iTween running;
		while ((running = Running (target, method)) != null)
			Engine.Remove (running);
		iTween tween = target.AddComponent<iTween> ();
		tween._method = method;
		tween._args = args;
		tween._delay = Number ("delay", args, 0f);
		tween._duration = Number ("time", args, 1f);
	}

	static iTween Running (GameObject target, string method)
	{
		foreach (iTween tween in target.GetComponents<iTween> ())
			if (tween._method == method)
				return tween;
		return null;
	}

	static float Number (string key, Hashtable args, float fallback)
	{
		return args.Contains (key) ? Convert.ToSingle (args [key]) : fallback;
	}

	bool Local { get { return Arg ("islocal") is bool && (bool)Arg ("islocal"); } }

	object Arg (string key) { return _args [key]; }

	/// <summary>The given vector with the x, y and z that the arguments name put in its place.</summary>
	Vector3 Axes (Vector3 basis)
	{
		return new Vector3 (Number ("x", _args, basis.x), Number ("y", _args, basis.y), Number ("z", _args, basis.z));
	}

	void Begin ()
	{
		float distance = 0f;
		switch (_method) {
		case "MoveTo":
			_from = Local ? transform.localPosition : transform.position;
			Vector3[] nodes = Arg ("path") as Vector3[];
			if (nodes != null) {
				_path = new Vector3[nodes.Length + 1];
				_path [0] = _from;
				nodes.CopyTo (_path, 1);
				for (int i = 1; i < _path.Length; i++)
					_pathLength += Vector3.Distance (_path [i - 1], _path [i]);
				distance = _pathLength;
			} else {
				_to = Axes (_from);
				distance = Vector3.Distance (_from, _to);
			}
			break;
		case "MoveAdd":
		case "RotateAdd":
			_to = Axes (Vector3.zero);
			distance = _to.magnitude;
			break;
		case "LookTo":
			_fromRotation = transform.rotation;
			_toRotation = Quaternion.LookRotation ((Vector3)Arg ("looktarget") - transform.position);
			break;
		case "RotateTo":
			_from = transform.eulerAngles;
			_to = Axes (_from);
			_to = new Vector3 (Nearest (_from.x, _to.x), Nearest (_from.y, _to.y), Nearest (_from.z, _to.z));
			break;
		case "ScaleTo":
			_from = transform.localScale;
			_to = Axes (_from);
			break;
		case "FadeTo":
			// Only a GUITexture's alpha is faded here, while iTween also fades renderer materials;
			// without a GUITexture nothing changes.
			GUITexture gui = GetComponent<GUITexture> ();
			_from.x = gui == null ? 0f : gui.color.a;
			_to.x = Number ("alpha", _args, 0f);
			break;
		}
		if (_args.Contains ("speed"))
			_duration = distance / Number ("speed", _args, 1f);
	}

	/// <summary>The angle equal to 'to' that lies within half a turn of 'from'.</summary>
	static float Nearest (float from, float to)
	{
		float delta = (to - from) % 360f;
		return from + (delta > 180f ? delta - 360f : delta < -180f ? delta + 360f : delta);
	}

	void Update ()
	{
		if (_delay > 0f) {
			_delay -= Time.deltaTime;
			if (_delay > 0f)
				return;
		}
		if (!_begun) {
			_begun = true;
			Begin ();
		}
		_elapsed += Time.deltaTime;
		float done = _duration > 0f ? _elapsed / _duration : 1f;
		if (Arg ("looptype") is LoopType && (LoopType)Arg ("looptype") == LoopType.pingPong) {
			done %= 2f;
			Apply (Ease (done <= 1f ? done : 2f - done));
		} else if (done < 1f) {
			Apply (Ease (done));
		} else {
			Apply (1f);
			Engine.Remove (this);
			string oncomplete = Arg ("oncomplete") as string;
			GameObject target = Arg ("oncompletetarget") as GameObject ?? gameObject;
			if (oncomplete != null)
				target.SendMessage (oncomplete);
		}
	}

	float Ease (float t)
	{
		// An unset ease type gives linear here, unlike iTween, whose default is easeOutExpo.
		switch (Arg ("easetype") is EaseType ? (EaseType)Arg ("easetype") : EaseType.linear) {
		case EaseType.easeInOutSine:
			return -0.5f * ((float)Math.Cos (Math.PI * t) - 1f);
		case EaseType.easeOutSine:
			return (float)Math.Sin (t * Math.PI / 2);
		case EaseType.easeInOutQuad:
			return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
		default:
			return t;
		}
	}

	void Apply (float f)
	{
		float step = f - _last;
		_last = f;
		switch (_method) {
		case "MoveTo":
			Vector3 position = _path != null ? OnPath (f) : Vector3.LerpUnclamped (_from, _to, f);
			if (Local)
				transform.localPosition = position;
			else
				transform.position = position;
			break;
		case "MoveAdd":
			transform.Translate (_to * step, Space.Self);
			break;
		case "LookTo":
			transform.rotation = Quaternion.Slerp (_fromRotation, _toRotation, f);
			break;
		case "RotateTo":
			transform.eulerAngles = Vector3.LerpUnclamped (_from, _to, f);
			break;
		case "RotateAdd":
			transform.Rotate (_to * step, Space.Self);
			break;
		case "ScaleTo":
			transform.localScale = Vector3.LerpUnclamped (_from, _to, f);
			break;
		case "FadeTo":
			GUITexture gui = GetComponent<GUITexture> ();
			if (gui != null)
				gui.color = new Color (gui.color.r, gui.color.g, gui.color.b, _from.x + (_to.x - _from.x) * f);
			break;
		}
	}

	/// <summary>The point at fraction f of the path's length, along straight lines between its nodes.</summary>
	Vector3 OnPath (float f)
	{
		// The path runs in straight segments here, unlike iTween, which moves along a curve
		// through the nodes.
		float left = f * _pathLength;
		for (int i = 1; i < _path.Length; i++) {
			float length = Vector3.Distance (_path [i - 1], _path [i]);
			if (left <= length && length > 0f)
				return Vector3.Lerp (_path [i - 1], _path [i], left / length);
			left -= length;
		}
		return _path [_path.Length - 1];
	}
}
