using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

bool editor = args.Length > 0 && args[0] == "--editor";
// The slice drops the flag, so "--editor 2 0 1" gives values {2, 0, 1}.
string[] values = editor ? args[1..] : args;
CameraMain main = Scene.Open(editor);
Scene.Show("Start");
Scene.Dropdown("DropdownPrimary").value = int.Parse(values[0]);
Scene.Dropdown("DropdownSecondary").value = int.Parse(values[1]);
Scene.Dropdown("DropdownPriority").value = int.Parse(values[2]);
main.OnSaveChanges();
Scene.Show("Save");
main.OnApplicationFocus(true);
Scene.Show("Focus");

public static class Scene
{
	public static CameraMain Open(bool editor)
	{
		AndroidJavaObject.installed.Clear();
		if (!editor)
		{
			AndroidJavaObject.installed["com.unity3d.player.UnityPlayer"] = typeof(com.unity3d.player.UnityPlayer);
			AndroidJavaObject.installed["co.renrera.renreraplugin.Plugin"] = typeof(co.renrera.renreraplugin.Plugin);
		}
		new GameObject("DebugText").AddComponent<Text>();
		// The primary dropdown has six options, indexes 0 to 5, and indexes 2 and 5 share a
		// caption.
		Add("DropdownPrimary", "None (touchscreen)", "Alpha", "Lightsaber red", "BT", "Lightsaber blue", "Lightsaber red");
		Add("DropdownSecondary", "None");
		Add("DropdownPriority", "Low", "High");
		CameraMain main = new GameObject("Main Camera").AddComponent<CameraMain>();
		main.Start();
		return main;
	}

	static void Add(string name, params string[] options)
	{
		new GameObject(name).AddComponent<Dropdown>().AddOptions(new List<string>(options));
	}

	public static Dropdown Dropdown(string name)
	{
		// An unknown name makes Find return null, so GetComponent then throws.
		return GameObject.Find(name).GetComponent<Dropdown>();
	}

	public static string DebugText()
	{
		return GameObject.Find("DebugText").GetComponent<Text>().text;
	}

	public static void Show(string step)
	{
		Console.WriteLine(step + ": DebugText " + DebugText());
		foreach (string name in new[] { "DropdownPrimary", "DropdownSecondary", "DropdownPriority" })
		{
			Console.WriteLine(step + ": " + name + " " + Dropdown(name).value + " " + Dropdown(name).captionText.text);
		}
	}
}
