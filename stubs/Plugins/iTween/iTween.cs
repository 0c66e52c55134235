// Stand-in for iTween, the tweening library for Unity (outside code that cannot be had here).
// A tween is a component on its object that runs on the engine stand-in's frames and clock: after
// its delay it moves the position, scale, rotation or value from where it is to the target over its
// time (or at its speed), along a straight line through the points given (the ease type is taken
// and not drawn), and sends the onupdate and oncomplete messages as the library does.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuad, easeInSine, easeInOutCubic, easeOutBounce, linear }

	string type, tweenName;
	Hashtable args;
	float delay, time, elapsed, fromValue, toValue;
	bool started, disposed;
	Vector3[] points;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashTable = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) hashTable[args[i]] = args[i + 1];
		return hashTable;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.Dispose();
	}

	public static void StopByName(GameObject target, string name)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) if (tween.tweenName == name) tween.Dispose();
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		// A new move, scale or rotation replaces the one of its type running on the object; value tweens run side by side.
		if (type != "value") foreach (iTween other in target.GetComponents<iTween>()) if (other.type == type) other.Dispose();
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		tween.tweenName = args.Contains("name") ? (string)args["name"] : null;
		tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
	}

	void Update()
	{
		if (disposed) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started) Begin();
		float percentage = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
		Apply(percentage);
		if (percentage >= 1f)
		{
			Dispose();
			CallBack("oncomplete");
		}
	}

	// The tween starts from the values the object has once its delay is over.
	void Begin()
	{
		started = true;
		if (type == "value")
		{
			fromValue = Convert.ToSingle(args["from"]);
			toValue = Convert.ToSingle(args["to"]);
			if (args.Contains("speed")) time = Mathf.Abs(toValue - fromValue) / Convert.ToSingle(args["speed"]);
			return;
		}
		List<Vector3> path = new List<Vector3>();
		path.Add(Current());
		if (args.Contains("path")) path.AddRange((Vector3[])args["path"]);
		else
		{
			object to = args[type == "move" ? "position" : type == "scale" ? "scale" : "rotation"];
			Transform toTransform = to as Transform;
			path.Add(toTransform == null ? (Vector3)to : type == "move" ? toTransform.position : type == "scale" ? toTransform.localScale : toTransform.eulerAngles);
		}
		points = path.ToArray();
	}

	Vector3 Current()
	{
		return type == "move" ? transform.position : type == "scale" ? transform.localScale : transform.eulerAngles;
	}

	void Apply(float percentage)
	{
		if (type == "value")
		{
			float value = fromValue + (toValue - fromValue) * percentage;
			// An int range is handed back as ints, for receivers that take an int.
			args["onupdateparams"] = args["from"] is int ? (object)Mathf.RoundToInt(value) : value;
			CallBack("onupdate");
			return;
		}
		// Each leg of the path takes an equal share of the time.
		int legs = points.Length - 1;
		float along = percentage * legs;
		int leg = Mathf.Min((int)along, legs - 1);
		Vector3 v = Vector3.Lerp(points[leg], points[leg + 1], along - leg);
		if (type == "move") transform.position = v;
		else if (type == "scale") transform.localScale = v;
		else transform.eulerAngles = v;
	}

	// The message goes to the callback's target object (the tweened object when none is given), with its params.
	void CallBack(string callbackType)
	{
		if (!args.Contains(callbackType)) return;
		GameObject target = args.Contains(callbackType + "target") ? (GameObject)args[callbackType + "target"] : gameObject;
		target.SendMessage((string)args[callbackType], args[callbackType + "params"]);
	}

	void Dispose()
	{
		disposed = true;
		Destroy(this);
	}
}
