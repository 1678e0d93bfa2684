using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part of a player: starts the game on simulated time and puts a finger on the screen.
/// </summary>
public static class Player
{
	/// <summary>A fresh engine whose saves go to dataPath; FirstScene loaded and one frame run.</summary>
	public static void Start(string dataPath) { Start(dataPath, null); }

	static Action<string> watcher;

	public static void Start(string dataPath, Action<string> seen)
	{
		EngineHost.Reset();
		ResetStatics();
		// The engine keeps its Seen handlers: the last start's watcher goes, so a restart sees each line once.
		EngineHost.Seen -= watcher;
		watcher = seen;
		if (seen != null) EngineHost.Seen += seen;
		Directory.CreateDirectory(dataPath);
		EngineHost.DataPath = dataPath;
		Scenes.Register();
		SceneManager.LoadScene("FirstScene");
		EngineHost.Frame();
	}

	static Dictionary<FieldInfo, object> statics;

	/// <summary>A start of the program: the game's static fields get back the values a new process gives them.</summary>
	static void ResetStatics()
	{
		if (statics == null)
		{
			statics = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(GameControl).Assembly.GetTypes())
			{
				if (t.ContainsGenericParameters) continue;
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly && !f.IsLiteral) statics[f] = f.GetValue(null);
			}
		}
		foreach (KeyValuePair<FieldInfo, object> s in statics)
			s.Key.SetValue(null, s.Value is IList list ? Activator.CreateInstance(list.GetType()) : s.Value);
	}

	/// <summary>
	/// A finger down for one frame and up for one frame on the centre of the collider of the
	/// active object NAME, as the touch camera of the scene sees it; then no touches.
	/// </summary>
	public static void Tap(string name)
	{
		Touch(new[] { PointOn(name) }, Vector2.zero);
	}

	/// <summary>
	/// One finger on each of the objects NAMES (fingerIds 0, 1, ...), on the same point as Tap's, all
	/// down in the same frame, resting there (Stationary) until SECONDS of simulated time have passed
	/// since they came down, then all up in the same frame; then no touches.
	/// </summary>
	public static void Hold(float seconds, params string[] names)
	{
		Touch(names.Select(PointOn).ToArray(), Vector2.zero, seconds - 1f / 30f);
	}

	/// <summary>The screen point of the centre of the collider of the active object NAME, through the touch camera.</summary>
	public static Vector2 PointOn(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object " + name);
		Vector3 centre = go.transform.position;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box != null) centre += Vector3.Scale(box.center, go.transform.lossyScale);
		Vector3 p = TouchCamera().WorldToScreenPoint(centre);
		return new Vector2(p.x, p.y);
	}

	/// <summary>A 300 px swipe from the centre of the screen: up, down, left or right.</summary>
	public static void Swipe(string dir)
	{
		Vector2 d = dir == "up" ? Vector2.up : dir == "down" ? Vector2.down : dir == "left" ? Vector2.left
			: dir == "right" ? Vector2.right : throw new ArgumentException("no direction " + dir);
		Touch(new[] { new Vector2(Screen.width / 2f, Screen.height / 2f) }, d * 300f);
	}

	public static void Wait(float seconds) { EngineHost.Run(seconds); }

	/// <summary>
	/// A finger down on each start point for one frame, resting (Stationary) for held more seconds,
	/// then all moved by move and up for one frame; then no touches.
	/// </summary>
	static void Touch(Vector2[] starts, Vector2 move, float held = 0)
	{
		Fingers(starts, Vector2.zero, TouchPhase.Began);
		EngineHost.Frame();
		if (held > 0)
		{
			Fingers(starts, Vector2.zero, TouchPhase.Stationary);
			EngineHost.Run(held);
		}
		Fingers(starts, move, TouchPhase.Ended);
		EngineHost.Frame();
		EngineHost.SetTouches();
	}

	/// <summary>One finger on each start point (fingerIds 0, 1, ...), moved by move, all in one phase.</summary>
	public static void Fingers(Vector2[] starts, Vector2 move, TouchPhase phase)
	{
		EngineHost.SetTouches(starts.Select((p, i) =>
			new Touch { fingerId = i, position = p + move, deltaPosition = move, phase = phase, tapCount = 1 }).ToArray());
	}

	/// <summary>The camera the scene's scripts raycast touches through (TCam), else the main camera.</summary>
	static Camera TouchCamera()
	{
		GameObject tcam = GameObject.Find("TCam");
		return tcam != null && tcam.GetComponent<Camera>() != null ? tcam.GetComponent<Camera>() : Camera.main;
	}
}
