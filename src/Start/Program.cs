/*
 * Drives the game from standard input. Main boots the engine through Splash and MenuScene, then
 * hands each input line to Command until input ends. Command splits a line into a verb and the
 * rest of the line, then clicks a button, sends a message, moves the stick, presses a key, runs
 * for some seconds or prints the hierarchy. It runs one frame after the commands that act on the
 * game. Click and Find both scan every candidate and keep the last match found, and both let
 * underscores stand for spaces in names.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: sets up the build list and the views, opens Splash, then reads the player's taps
/// as typed commands, one a line, and runs a frame after each.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// CreateDirectory does nothing if the folder already exists, so repeated starts are fine.
		System.IO.Directory.CreateDirectory(Application.dataPath + "/Desktop");
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	/// <summary>
	/// Splash, then MenuScene, as the game opens on a device.
	/// </summary>
	public static void Boot()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.LoadScene("Splash");
		// Each load is followed by a 0.1 second run, so Splash has run before MenuScene loads.
		Engine.Run(0.1f);
		Engine.LoadScene("MenuScene");
		Engine.Run(0.1f);
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// rest is everything after the first word, with inner spacing kept, so "click  Play
		// Button" gives "Play Button".
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
		case "click":
			Click(rest);
			break;
		case "wait":
			// The invariant culture makes "0.5" parse the same on every locale.
			if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			{
				Engine.Run(seconds);
			}
			else
			{
				Engine.Print("wait takes seconds: " + rest);
			}
			// wait returns without the extra frame, since Run has already advanced the game.
			return;
		case "send":
			SendMessage(words);
			break;
		case "stick":
			Stick(words);
			break;
		case "key":
			// The match ignores case, so "key escape" gives KeyCode.Escape, and exactly one word
			// must follow key.
			if (words.Length == 2 && Enum.TryParse(words[1], true, out KeyCode key))
			{
				Engine.PressKey(key);
			}
			else
			{
				Engine.Print("no such key: " + rest);
			}
			break;
		case "show":
			foreach (GameObject go in Engine.Live())
			{
				if (go.transform.parent == null && go.activeInHierarchy)
				{
					Show(go.transform, "");
				}
			}
			// show changes nothing, so it returns without running a frame.
			return;
		default:
			Engine.Print("unknown command: " + words[0]);
			return;
		}
		// Reached after click, send, stick and key, even when they only printed an error.
		Engine.Frame();
	}

	/// <summary>
	/// Taps the newest active, interactable button named name (_ stands for a space).
	/// </summary>
	public static bool Click(string name)
	{
		Button found = null;
		foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
		{
			// A button counts only if it is active and enabled, interactable, and every
			// CanvasGroup on it or above it is interactable.
			if ((button.name == name || button.name == name.Replace('_', ' ')) && button.isActiveAndEnabled && button.interactable && Array.TrueForAll(button.GetComponentsInParent<CanvasGroup>(), g => g.interactable))
			{
				found = button;
			}
		}
		if (found == null)
		{
			Engine.Print("no button named " + name);
			return false;
		}
		found.onClick.Invoke();
		return true;
	}

	static void SendMessage(string[] words)
	{
		if (words.Length < 3)
		{
			Engine.Print("send takes NAME MESSAGE [OTHER]");
			return;
		}
		GameObject target = Find(words[1]);
		GameObject other = words.Length > 3 ? Find(words[3]) : null;
		// When an OTHER name is given, both objects must exist, and the message names the target
		// first if it is missing.
		if (target == null || words.Length > 3 && other == null)
		{
			Engine.Print("no object named " + (target == null ? words[1] : words[3]));
			return;
		}
		// The default argument is the OTHER name as a string. Trigger and collision messages get
		// the other object's collider, or a contact built from it, so "send Croc OnTriggerEnter
		// Fish" passes Fish's Collider.
		object arg = words.Length > 3 ? words[3] : null;
		if (other != null && words[2].StartsWith("OnTrigger"))
		{
			arg = other.GetComponent<Collider>();
		}
		else if (other != null && words[2].StartsWith("OnCollision"))
		{
			arg = new Collision(other.GetComponent<Collider>());
		}
		else if (other != null && words[2] == "OnControllerColliderHit")
		{
			arg = new ControllerColliderHit(other.GetComponent<Collider>());
		}
		if (!Engine.Send(target, words[2], arg))
		{
			Engine.Print(words[1] + " did not take " + words[2]);
		}
	}

	/// <summary>
	/// Finds the newest active object with that name (spaces in names are typed as they are,
	/// so a name with spaces can be given with _ in their place).
	/// </summary>
	public static GameObject Find(string name)
	{
		GameObject found = null;
		foreach (GameObject go in Engine.Live())
		{
			if (go.activeInHierarchy && (go.name == name || go.name == name.Replace('_', ' ')))
			{
				found = go;
			}
		}
		return found;
	}

	static void Stick(string[] words)
	{
		EasyMobileJoystick joystick = UnityEngine.Object.FindObjectOfType<EasyMobileJoystick>();
		if (words.Length != 3 || joystick == null
			|| !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			|| !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
		{
			// A missing joystick is reported before a wrong word count or a bad number.
			Engine.Print(joystick == null ? "no joystick on the screen" : "stick takes X Y");
			return;
		}
		// Values are clamped to -1..1, so "stick 2 -0.5" holds (1, -0.5).
		joystick.Hold(new Vector2(Mathf.Clamp(x, -1f, 1f), Mathf.Clamp(y, -1f, 1f)));
	}

	static void Show(Transform t, string indent)
	{
		Text text = t.GetComponent<Text>();
		Engine.Print(indent + t.name + (text != null && !string.IsNullOrEmpty(text.text) ? ": \"" + text.text + "\"" : "") + (t.GetComponent<Button>() != null ? " [button]" : ""));
		foreach (Transform child in t)
		{
			// Inactive children are skipped along with their whole subtree, and each level is
			// indented two more spaces.
			if (child.gameObject.activeSelf)
			{
				Show(child, indent + "  ");
			}
		}
	}
}
