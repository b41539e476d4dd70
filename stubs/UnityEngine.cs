// Stand-in for the Unity engine's UnityEngine and UnityEngine.UI members that CameraMain calls; Unity is not rebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component
	{
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject
	{
		static Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			// A second object with the same name replaces the first in the lookup, so Find returns
			// the newest, while Unity keeps both.
			scene[name] = this;
		}

		public static GameObject Find(string name)
		{
			return scene.GetValueOrDefault(name);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(component => component is T) as T;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			components.Add(component);
			return component;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Dropdown : Component
	{
		public Text captionText = new Text();
		List<string> options = new List<string>();
		int current;

		public int value
		{
			get { return current; }
			set
			{
				current = Math.Clamp(value, 0, options.Count - 1);
				captionText.text = options[current];
			}
		}

		public void AddOptions(List<string> texts)
		{
			options.AddRange(texts);
			value = current;
		}
	}
}
