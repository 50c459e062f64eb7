// Stand-in for UnityEngine.GameObject: components, tags, activation and the Find functions,
// which see the active objects of the running scenes only (never a prefab).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isPrefab;
		internal bool keep;
		string tagValue = "Untagged";

		public Transform transform { get; internal set; }

		public int layer { get; set; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false, false)
		{
			Engine.Birth(new List<GameObject> { this });
		}

		public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0, false)
		{
			Engine.Birth(new List<GameObject> { this });
			foreach (Type type in components)
			{
				if (!typeof(Transform).IsAssignableFrom(type))
				{
					AddComponent(type);
				}
			}
		}

		internal GameObject(string name, bool rect, bool copy)
		{
			this.name = name;
			isPrefab = Engine.MakingPrefab;
			if (!copy)
			{
				transform = rect ? new RectTransform() : new Transform();
				transform.gameObjectRef = this;
				components.Add(transform);
			}
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag
		{
			get { return tagValue; }
			// Any string is accepted here; Unity throws a UnityException when the tag is not
			// defined in the tag manager.
			set { tagValue = value; }
		}

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return activeSelfValue && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value)
			{
				return;
			}
			if (value)
			{
				activeSelfValue = true;
				Engine.Wake(this);
			}
			else
			{
				List<GameObject> tree = Engine.Tree(this);
				activeSelfValue = false;
				foreach (GameObject go in tree)
				{
					foreach (Component c in go.components.ToArray())
					{
						Engine.RefreshEnabled(c);
					}
				}
			}
		}

		public bool CompareTag(string tag)
		{
			return tagValue == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObjectRef = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T t)
				{
					found.Add(t);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Tree(this))
			{
				if (includeInactive || go.activeInHierarchy || go.isPrefab && go.activeSelf)
				{
					found.AddRange(go.GetComponents<T>());
				}
			}
			return found.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
				{
					return found;
				}
			}
			return default(T);
		}

		public T[] GetComponentsInParent<T>()
		{
			List<T> found = new List<T>();
			for (Transform t = transform; t != null; t = t.parent)
			{
				// Inactive parents are included here, while Unity's overload without
				// includeInactive skips components on inactive GameObjects.
				found.AddRange(t.gameObject.GetComponents<T>());
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			Engine.Deliver(this, methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.Deliver(this, methodName, value, false);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored, so RequireReceiver never reports a missing
			// receiver, unlike Unity, which logs an error in that case.
			Engine.Deliver(this, methodName, value, false);
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.Live())
			{
				if (go.name == path[0] && go.activeInHierarchy && (path.Length == 1 || go.transform.parent == null))
				{
					Transform t = path.Length == 1 ? go.transform : go.transform.Find(string.Join("/", path, 1, path.Length - 1));
					if (t != null && t.gameObject.activeInHierarchy)
					{
						return t.gameObject;
					}
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag gives an empty array here, whereas Unity throws a UnityException
			// for it.
			return Engine.Live().FindAll(go => go.tagValue == tag && go.activeInHierarchy).ToArray();
		}
	}
}
