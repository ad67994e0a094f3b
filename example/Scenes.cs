// Builds the objects of each scene the scripts name: the ones they look up by name or tag, the ones
// they are wired with, and the prefabs they copy. References left unassigned get blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static readonly string[] Names = { "Logo", "MainMenu", "SingleGame", "MainGame" };

	public static void Build(string scene)
	{
		Obj("Main Camera", 0, 0, -10, tag: "MainCamera").AddComponent<Camera>();
		switch (scene)
		{
			case "Logo": Logo(); break;
			case "MainMenu": MainMenu(); if (GlobalData.mGoogleMultiCheck) GoogleWaitingRoom(); break;
			case "SingleGame": SingleGame(); break;
			case "MainGame": MainGame(); if (GlobalData.mBluetoothCheck) BluetoothLobby(); break;
			default: Console.WriteLine("(the example builds no objects for scene " + scene + ")"); break;
		}
		foreach (MonoBehaviour mb in built) Wire(mb);
		built.Clear();
	}

	static readonly List<MonoBehaviour> built = new List<MonoBehaviour>();

	/// <summary>An object with a renderer, placed at a world point, under a parent if given.</summary>
	public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		go.AddComponent<Renderer>();
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		if (!active) go.SetActive(false);
		return go;
	}

	/// <summary>Adds a script; its unassigned references get placeholders once the scene is built.</summary>
	public static T Script<T>(GameObject go) where T : MonoBehaviour
	{
		T mb = go.AddComponent<T>();
		built.Add(mb);
		return mb;
	}

	public static BoxCollider Box(GameObject go, float width, float height, bool trigger = false, float depth = 200)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, depth);
		box.isTrigger = trigger;
		return box;
	}

	public static T Text<T>(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true) where T : MonoBehaviour
	{
		return Script<T>(Obj(name, x, y, 0, parent, active: active));
	}

	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>Fills each unassigned object, component or clip reference with a blank one named after the field.</summary>
	static void Wire(MonoBehaviour mb)
	{
		foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
			if (f.GetValue(mb) != null) continue;
			Type t = f.FieldType;
			if (t == typeof(GameObject)) f.SetValue(mb, Obj(f.Name));
			else if (t == typeof(AudioClip)) f.SetValue(mb, Clip(f.Name));
			else if (typeof(Component).IsAssignableFrom(t) && t != typeof(Transform)) f.SetValue(mb, Obj(f.Name).AddComponent(t));
			else if (t == typeof(Transform)) f.SetValue(mb, Obj(f.Name).transform);
			else if (t.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(t.GetElementType())) f.SetValue(mb, Array.CreateInstance(t.GetElementType(), 0));
		}
	}
}
