// Stand-in for UnityEngine.Object: names, destruction (a destroyed object equals null),
// Instantiate (copying a GameObject tree with its components) and the Find of objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		string objectName = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return id;
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public static void Destroy(Object obj)
		{
			Engine.QueueDestroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.QueueDestroy(obj, t);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		public static void DestroyObject(Object obj, float t)
		{
			Destroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				// The root of a child is marked here; Unity applies DontDestroyOnLoad only to root
				// GameObjects and logs a warning for a child instead.
				go.transform.root.gameObject.keep = true;
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.Live())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c))
					{
						found.Add(c);
					}
				}
			}
			return found.ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Clone(original, null, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Clone(original, position, rotation, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Clone(original, position, rotation, parent);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Clone(original, null, null, parent);
		}

		public static Object Instantiate(Object original)
		{
			return Clone(original, null, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation, null);
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return Clone(original, null, null, parent);
		}

		static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject root = original as GameObject ?? (original as Component)?.gameObject;
			if (root == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.objectName = original.name + "(Clone)";
				copy.destroyed = false;
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>();
			GameObject copyRoot = CopyTree(root, map, made);
			copyRoot.name = root.name + "(Clone)";
			Func<object, object> remap = v => Remap(v, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Value is Component c)
				{
					RemapFields(c, remap);
				}
			}
			Transform t = copyRoot.transform;
			t.parentTransform = null;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Value is Component c)
				{
					c.EngineCloned(remap);
				}
			}
			if (parent != null)
			{
				t.SetParent(parent, false);
			}
			if (position.HasValue)
			{
				t.position = position.Value;
				t.rotation = rotation.Value;
			}
			Engine.Birth(made);
			return original is GameObject ? copyRoot : map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject copy = new GameObject(source.name, source.transform is RectTransform, true);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelfValue = source.activeSelfValue;
			map[source] = copy;
			made.Add(copy);
			foreach (Component c in source.components)
			{
				// MemberwiseClone copies every field, serialized or not, and Remap later
				// duplicates only arrays and List<T> values, so other referenced class instances
				// stay shared with the original; Unity's Instantiate copies only serialized fields
				// and duplicates serializable class instances.
				Component cc = (Component)c.MemberwiseClone();
				cc.ResetEngineState(copy);
				copy.components.Add(cc);
				map[c] = cc;
				if (cc is Transform ct)
				{
					copy.transform = ct;
				}
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, map, made);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
			{
				return map.TryGetValue(o, out Object mapped) ? mapped : value;
			}
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				Type element = array.GetType().GetElementType();
				if (!element.IsPrimitive && !element.IsEnum && element != typeof(string) && copy.Rank == 1)
				{
					for (int i = 0; i < copy.Length; i++)
					{
						copy.SetValue(Remap(copy.GetValue(i), map), i);
					}
				}
				return copy;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
				{
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			return value;
		}

		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		static void RemapFields(Component c, Func<object, object> remap)
		{
			Type type = c.GetType();
			if (!fieldCache.TryGetValue(type, out List<FieldInfo> fields))
			{
				fields = new List<FieldInfo>();
				for (Type t = type; t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!f.FieldType.IsValueType)
						{
							fields.Add(f);
						}
					}
				}
				fieldCache[type] = fields;
			}
			foreach (FieldInfo f in fields)
			{
				f.SetValue(c, remap(f.GetValue(c)));
			}
		}
	}
}
