// Stand-ins for the game's Android side: Unity's player class, and a small working replacement for the Renrera
// plugin (the maker's Android library) that keeps the config JSON in the file RENRERA_CONFIG names.
using System;
using System.IO;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static object currentActivity = new object();
	}
}

namespace co.renrera.renreraplugin
{
	public class Plugin
	{
		static Plugin plugin = new Plugin();
		public object context;
		string config = "";

		public static Plugin instance()
		{
			return plugin;
		}

		static string path()
		{
			return Environment.GetEnvironmentVariable("RENRERA_CONFIG") ?? Path.Combine(Path.GetTempPath(), "renrera-config.json");
		}

		public void setContext(object context)
		{
			this.context = context;
			reloadConfig();
		}

		public string loadConfig()
		{
			return config;
		}

		public void writeConfig(string json)
		{
			File.WriteAllText(path(), json);
		}

		public void reloadConfig()
		{
			config = File.Exists(path()) ? File.ReadAllText(path()) : "";
		}
	}
}
