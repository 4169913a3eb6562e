// Stand-in for the Unity engine (UnityEngine): time, scenes, saved settings, resources, the log and
// web requests. Scenes are not written, so a loaded scene starts empty; PlayerPrefs live in memory;
// Resources reads the Resources folder beside the program. Left out: the members that no caller uses.
//
// Resources.Load(NAME) reads, in that folder:
// - NAME.prefab: a prefab named NAME, plain text, one entry a line:
//     ChangeScene                 a component class name adds that component;
//     ChangeScene.image = fade    sets that field of the prefab's ChangeScene to Resources.Load("fade").
// - NAME.png: a Texture2D of the image's size (the pixels are not kept).
// - any other NAME.*: a sound clip named NAME.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>Destroys every object not kept by DontDestroyOnLoad and names the new, empty scene.</summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in Host.Live().Where(g => g.transform.parent == null && !g.keepOnLoad))
				Object.Destroy(go);
			loadedLevelName = name;
		}
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Resources
	{
		/// <summary>Loads NAME.prefab, NAME.png or another NAME.* as the top of this file says.</summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string prefab = Path.Combine(folder, path + ".prefab");
			if (File.Exists(prefab))
			{
				GameObject go = Host.Prefab(Path.GetFileName(path));
				foreach (string line in File.ReadAllLines(prefab).Select(l => l.Trim()).Where(l => l != ""))
				{
					string[] set = line.Split('=');
					if (set.Length == 1)
					{
						go.AddComponent(Named(line));
						continue;
					}
					string[] target = set[0].Trim().Split('.');
					Component c = go.components.First(Named(target[0]).IsInstanceOfType);
					c.GetType().GetField(target[1]).SetValue(c, Load(set[1].Trim()));
				}
				return go;
			}
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*") : new string[0];
			if (files.Length == 0)
				return null;
			if (Path.GetExtension(files[0]) != ".png")
				return new AudioClip { name = Path.GetFileName(path) };
			var image = new Texture2D(0, 0) { name = Path.GetFileName(path) };
			image.LoadPng(File.ReadAllBytes(files[0]));
			return image;
		}

		static Type Named(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == name);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Logs.Add(message + "");
			Console.WriteLine(message);
		}
	}

	/// <summary>A real HTTP GET through HttpClient, which honours the http_proxy setting.</summary>
	public class WWW
	{
		static HttpClient client;
		readonly System.Threading.Tasks.Task<byte[]> download;
		public WWW(string url) { download = (client ?? (client = new HttpClient())).GetByteArrayAsync(url); }
		public bool isDone { get { return download.IsCompleted; } }
		public byte[] bytes
		{
			get
			{
				try { return download.Result; }
				catch (AggregateException) { return new byte[0]; }
			}
		}
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { var t = new Texture2D(0, 0); LoadImageIntoTexture(t); return t; } }
		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadPng(bytes); }
	}
}
