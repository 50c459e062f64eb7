// Stand-in for Unity's small services: Time, Application, Resources, PlayerPrefs (one file, its
// path from PLAYERPREFS_PATH), Input, Debug, scene management, yield instructions and the parts of
// Physics that the scripts call (contacts themselves are delivered by Engine.Send).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }

		public static float time { get; private set; }

		public static float unscaledTime { get; private set; }

		public static float realtimeSinceStartup
		{
			// Advances only with Engine frames, by their fixed unscaled step, where Unity's reads
			// the real clock.
			get { return unscaledTime; }
		}

		public static float timeScale { get; set; } = 1f;

		internal static void Advance(float step)
		{
			deltaTime = step * timeScale;
			time += deltaTime;
			unscaledTime += step;
		}

		internal static void ResetClock()
		{
			deltaTime = 0f;
			time = 0f;
			unscaledTime = 0f;
			timeScale = 1f;
		}
	}

	public static class Application
	{
		public static string dataPath
		{
			get { return Environment.GetEnvironmentVariable("DATA_PATH") ?? Directory.GetCurrentDirectory(); }
		}

		public static int loadedLevel
		{
			get { return Engine.ActiveScene; }
		}

		public static void LoadLevel(string name)
		{
			Engine.LoadScene(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.RequestScene(index);
		}

		public static void OpenURL(string url)
		{
			Engine.Print("url: " + url);
		}

	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Engine.View(path);
		}

		public static T Load<T>(string path) where T : Object
		{
			return Engine.View(path) as T;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation(true);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		/// <summary>
		/// Prefs live in one tab-separated text file, read on first use and written only by Save;
		/// Unity uses each platform's own store.
		/// </summary>
		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
							{
								values[line.Substring(0, tab)] = line.Substring(tab + 1);
							}
						}
					}
				}
				return values;
			}
		}

		internal static void Forget()
		{
			values = null;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
			{
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(FilePath, lines);
		}
	}

	public enum KeyCode
	{
		None,
		Backspace,
		Tab,
		Return,
		Escape,
		Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}

		public static bool GetKeyDown(string name)
		{
			// Accepts KeyCode names in any case and answers false for others; Unity takes its own
			// key names, such as "up" or "left ctrl", and throws for unknown ones.
			return Enum.TryParse(name, true, out KeyCode key) && GetKeyDown(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(message == null ? "Null" : message.ToString());
		}

		public static void LogWarning(object message)
		{
			Log(message);
		}

		public static void LogError(object message)
		{
			Log(message);
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
		readonly int scene = -1;

		public float progress { get; private set; }

		public bool isDone { get; private set; }

		public bool allowSceneActivation { get; set; } = true;

		internal AsyncOperation(bool done)
		{
			isDone = done;
			progress = done ? 1f : 0f;
		}

		internal AsyncOperation(int scene) : this(false)
		{
			this.scene = scene;
			Engine.pendingAsync = this;
		}

		internal void Advance()
		{
			// Moves 0.3 a frame (0.3, 0.6, 0.9, then 1 on the fourth) instead of with real
			// loading, holding at 0.9 while allowSceneActivation is false, as Unity does.
			progress = Mathf.Min(progress + 0.3f, allowSceneActivation ? 1f : 0.9f);
			if (progress >= 1f)
			{
				Engine.pendingAsync = null;
				isDone = true;
				Engine.RequestScene(scene);
			}
		}
	}

	public static class Physics
	{
		static readonly List<KeyValuePair<Collider, Collider>> ignored = new List<KeyValuePair<Collider, Collider>>();

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			IgnoreCollision(collider1, collider2, true);
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			ignored.RemoveAll(p => p.Key == collider1 && p.Value == collider2 || p.Key == collider2 && p.Value == collider1);
			if (ignore)
			{
				ignored.Add(new KeyValuePair<Collider, Collider>(collider1, collider2));
			}
		}

		internal static bool Ignored(Collider a, Collider b)
		{
			return ignored.Exists(p => p.Key == a && p.Value == b || p.Key == b && p.Value == a);
		}

		internal static void Forget()
		{
			ignored.Clear();
		}

		/// <summary>
		/// Tests each enabled collider's position, not its shape, against the radius; the layerMask
		/// overload ignores the mask, unlike Unity.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (c.enabled && Vector3.Distance(c.transform.position, position) <= radius)
				{
					found.Add(c);
				}
			}
			return found.ToArray();
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return OverlapSphere(position, radius);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }

		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { name = Engine.SceneName(Engine.ActiveScene), buildIndex = Engine.ActiveScene };
		}

		public static void LoadScene(string sceneName)
		{
			Engine.LoadScene(sceneName);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.RequestScene(sceneBuildIndex);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return new AsyncOperation(Engine.SceneIndex(sceneName));
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			return new AsyncOperation(sceneBuildIndex);
		}
	}
}
