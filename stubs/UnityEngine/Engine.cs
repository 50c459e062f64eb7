// Stand-in for the part of Unity's player that runs a game: the scene build list with the code
// that builds each scene, the views that Resources.Load serves, the frame loop (Awake, OnEnable,
// Start, Update, invokes, coroutines, LateUpdate, destruction, scene loads) and the delivery of
// messages that Unity would compute (contacts, visibility, animation events) and of key presses.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each frame advances time by this fixed step, whatever real time passes; Unity's frames
		/// last as long as they take.
		/// </summary>
		public const float FrameStep = 1f / 30f;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
			public float repeat;
		}

		class Scheduled
		{
			public Object target;
			public float due;
		}

		static readonly List<GameObject> live = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, Func<GameObject>> views = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> builtViews = new Dictionary<string, GameObject>();
		static readonly List<Scheduled> destroys = new List<Scheduled>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int prefabDepth;
		static int sceneDepth;
		static int pendingScene = -1;
		internal static AsyncOperation pendingAsync;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();

		public static readonly List<string> Log = new List<string>();

		public static int ActiveScene { get; private set; } = -1;

		internal static bool MakingPrefab
		{
			get { return prefabDepth > 0; }
		}

		public static void Print(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}

		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		public static void RegisterView(string path, Func<GameObject> build)
		{
			views[path] = build;
			builtViews.Remove(path);
		}

		public static GameObject Prefab(Func<GameObject> build)
		{
			prefabDepth++;
			try
			{
				return build();
			}
			finally
			{
				prefabDepth--;
			}
		}

		internal static GameObject View(string path)
		{
			if (!builtViews.TryGetValue(path, out GameObject view) && views.TryGetValue(path, out Func<GameObject> build))
			{
				view = Prefab(build);
				builtViews[path] = view;
			}
			return view;
		}

		public static string SceneName(int index)
		{
			return index >= 0 && index < scenes.Count ? scenes[index].Key : "";
		}

		public static int SceneIndex(string name)
		{
			return scenes.FindIndex(s => s.Key == name);
		}

		public static void LoadScene(string name)
		{
			RequestScene(SceneIndex(name));
		}

		internal static void RequestScene(int index)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Scene with build index " + index + " couldn't be loaded: it is not in the build list");
				return;
			}
			pendingScene = index;
		}

		static void OpenScene(int index)
		{
			foreach (GameObject go in live.ToArray())
			{
				if (go.transform.parent == null && !go.keep)
				{
					DestroyNow(go);
				}
			}
			ActiveScene = index;
			Print("scene: " + scenes[index].Key);
			sceneDepth++;
			try
			{
				scenes[index].Value();
			}
			finally
			{
				sceneDepth--;
			}
			WakeAll();
		}

		/// <summary>
		/// Calls no FixedUpdate, OnGUI or physics step, unlike Unity's loop; contacts only come
		/// through Send.
		/// </summary>
		public static void Frame()
		{
			Time.Advance(FrameStep);
			keysDown.Clear();
			keysDown.UnionWith(keysPressed);
			keysPressed.Clear();
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour mb in behaviours)
			{
				if (!mb.started && Running(mb))
				{
					mb.started = true;
					object result = Call(mb, "Start", null);
					if (result is System.Collections.IEnumerator routine)
					{
						mb.StartCoroutine(routine);
					}
				}
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.started && Running(mb))
				{
					Call(mb, "Update", null);
				}
			}
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.owner == null)
				{
					invokes.Remove(inv);
				}
				else if (Time.time >= inv.due - 1e-5f)
				{
					if (inv.repeat < 0f)
					{
						invokes.Remove(inv);
					}
					else
					{
						inv.due += Mathf.Max(inv.repeat, FrameStep);
					}
					Call(inv.owner, inv.method, null);
				}
			}
			StepCoroutines(false);
			foreach (GameObject go in live.ToArray())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components.ToArray())
					{
						if (c.EngineEnabled && !c.destroyed)
						{
							c.EngineUpdate();
						}
					}
				}
			}
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.started && Running(mb))
				{
					Call(mb, "LateUpdate", null);
				}
			}
			StepCoroutines(true);
			foreach (Scheduled s in destroys.ToArray())
			{
				if (Time.time >= s.due - 1e-5f)
				{
					destroys.Remove(s);
					DestroyNow(s.target);
				}
			}
			// Only the latest LoadSceneAsync advances, since each new one replaces pendingAsync;
			// Unity queues async loads and runs them in turn.
			if (pendingAsync != null)
			{
				pendingAsync.Advance();
			}
			if (pendingScene >= 0)
			{
				int index = pendingScene;
				pendingScene = -1;
				OpenScene(index);
			}
		}

		public static void Run(float seconds)
		{
			int frames = Mathf.RoundToInt(seconds / FrameStep);
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		public static void PressKey(KeyCode key)
		{
			keysPressed.Add(key);
		}

		// Trigger and collision messages reach disabled behaviours too, but only an object with an
		// enabled collider gets contacts.
		public static bool Send(GameObject target, string message, object arg = null)
		{
			bool contact = message.StartsWith("OnTrigger") || message.StartsWith("OnCollision");
			Collider[] colliders = target.GetComponents<Collider>();
			if (contact && colliders.Length > 0 && Array.TrueForAll(colliders, own => !own.enabled))
			{
				return false;
			}
			if (arg is Collider other)
			{
				foreach (Collider own in colliders)
				{
					if (Physics.Ignored(own, other))
					{
						return false;
					}
				}
			}
			return Deliver(target, message, arg, !contact);
		}

		public static void Reset()
		{
			foreach (GameObject go in live.ToArray())
			{
				if (go.transform.parent == null)
				{
					DestroyNow(go);
				}
			}
			live.Clear();
			scenes.Clear();
			views.Clear();
			builtViews.Clear();
			destroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			keysDown.Clear();
			keysPressed.Clear();
			pendingScene = -1;
			pendingAsync = null;
			ActiveScene = -1;
			Log.Clear();
			Time.ResetClock();
			PlayerPrefs.Forget();
			Physics.Forget();
		}

		public static List<GameObject> Live()
		{
			live.RemoveAll(go => go.destroyed);
			return new List<GameObject>(live);
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> tree = new List<GameObject> { root };
			for (int i = 0; i < tree.Count; i++)
			{
				foreach (Transform child in tree[i].transform.children)
				{
					tree.Add(child.gameObject);
				}
			}
			return tree;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components)
					{
						if (c is MonoBehaviour mb)
						{
							found.Add(mb);
						}
					}
				}
			}
			return found;
		}

		static bool Running(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static void StepCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
				}
				if (c.Ready(endOfFrame))
				{
					c.Step();
				}
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Birth(List<GameObject> made)
		{
			if (made[0].isPrefab)
			{
				return;
			}
			live.AddRange(made);
			if (sceneDepth == 0)
			{
				foreach (GameObject go in made)
				{
					WakeComponents(go);
				}
			}
		}

		internal static void Added(Component c)
		{
			if (!c.gameObject.isPrefab && sceneDepth == 0)
			{
				WakeComponent(c);
			}
		}

		internal static void Wake(GameObject root)
		{
			if (root.isPrefab || sceneDepth > 0)
			{
				return;
			}
			foreach (GameObject go in Tree(root))
			{
				WakeComponents(go);
			}
		}

		static void WakeAll()
		{
			foreach (GameObject go in Live())
			{
				WakeComponents(go);
			}
		}

		static void WakeComponents(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				WakeComponent(c);
			}
		}

		static void WakeComponent(Component c)
		{
			if (c.destroyed || !c.gameObject.activeInHierarchy)
			{
				return;
			}
			if (!c.awoken)
			{
				c.awoken = true;
				if (c is MonoBehaviour)
				{
					Call(c, "Awake", null);
				}
			}
			RefreshEnabled(c);
		}

		internal static void RefreshEnabled(Component c)
		{
			bool on = c.awoken && !c.destroyed && c.EngineEnabled && c.gameObject.activeInHierarchy;
			if (on == c.enableCalled)
			{
				if (!c.awoken && c.EngineEnabled && !c.gameObject.isPrefab && sceneDepth == 0)
				{
					WakeComponent(c);
				}
				return;
			}
			c.enableCalled = on;
			if (c is MonoBehaviour)
			{
				Call(c, on ? "OnEnable" : "OnDisable", null);
			}
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			if (obj != null)
			{
				destroys.Add(new Scheduled { target = obj, due = Time.time + t });
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null)
			{
				return;
			}
			if (obj is GameObject go)
			{
				List<GameObject> tree = Tree(go);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components.ToArray())
					{
						Kill(c);
					}
				}
				go.transform.parent?.children.Remove(go.transform);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
				}
				live.RemoveAll(g => g.destroyed);
			}
			else if (obj is Component c && !(obj is Transform))
			{
				Kill(c);
				c.gameObject.components.Remove(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void Kill(Component c)
		{
			if (c.destroyed)
			{
				return;
			}
			if (c.enableCalled && c is MonoBehaviour)
			{
				c.enableCalled = false;
				Call(c, "OnDisable", null);
			}
			if (c.awoken && c is MonoBehaviour)
			{
				Call(c, "OnDestroy", null);
			}
			c.destroyed = true;
		}

		internal static bool Deliver(GameObject target, string message, object arg, bool enabledOnly)
		{
			bool any = false;
			if (target == null || !target.activeInHierarchy)
			{
				return false;
			}
			foreach (Component c in target.components.ToArray())
			{
				if (c is MonoBehaviour mb && (!enabledOnly || mb.enabled) && Find(mb.GetType(), message) != null)
				{
					any = true;
					Call(mb, message, arg);
				}
			}
			return any;
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			if (!methods.TryGetValue(key, out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length <= 1)
						{
							found = m;
							break;
						}
					}
				}
				methods[key] = found;
			}
			return found;
		}

		internal static object Call(Component target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null)
			{
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Print("exception: " + e.InnerException);
				return null;
			}
		}
	}
}
