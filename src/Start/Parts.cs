using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scenes and views are made of, as the editor would place them: objects, UI parts and
/// buttons whose onClick calls a handler of the view, and blank placeholder art.
/// </summary>
public static class Parts
{
	public static GameObject Node(string name, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		if (tag != null)
		{
			go.tag = tag;
		}
		return go;
	}

	public static GameObject Ui(string name, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		if (tag != null)
		{
			go.tag = tag;
		}
		return go;
	}

	public static Button Button(string name, Transform parent, Object target, string method, params object[] args)
	{
		GameObject go = Ui(name, parent);
		go.AddComponent<Image>();
		Button button = go.AddComponent<Button>();
		if (target != null)
		{
			button.onClick.AddPersistentListener(target, method, args);
		}
		return button;
	}

	public static Text Text(string name, Transform parent, string text = "")
	{
		Text t = Ui(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	public static Image Image(string name, Transform parent)
	{
		return Ui(name, parent).AddComponent<Image>();
	}

	public static Sprite Sprite(string name)
	{
		return new Sprite { name = name };
	}

	public static Material Material(string name)
	{
		return new Material { name = name };
	}
}
