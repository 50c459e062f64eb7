using System.Reflection;
using UnityEngine;

public static class SplashScene
{
	public static void Build()
	{
		GameObject game = Parts.Node("GameManager");
		game.AddComponent<GameManager>().gameLog = GameManager.GameDebug.ON;
		Parts.Node("SubMenuManager", game.transform).AddComponent<SubMenuManager>();
		Parts.Node("GAManager", game.transform).AddComponent<GAManager>();
		Parts.Node("AdsManager", game.transform).AddComponent<AdsManager>();
		Parts.Node("MenuManager").AddComponent<MenuManager>();
		Parts.Node("Config").AddComponent<Config>();

		GameObject sound = Parts.Node("SoundManager");
		sound.AddComponent<AudioSource>().loop = true;
		SoundManager manager = sound.AddComponent<SoundManager>();
		manager.isDualSound = true;
		foreach (FieldInfo field in typeof(SoundManager).GetFields())
		{
			if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(manager, AudioClip.Create(field.Name, field.Name.EndsWith("BGSound") ? 120f : 1f));
			}
			else if (field.FieldType == typeof(AudioSource))
			{
				field.SetValue(manager, Parts.Node(field.Name, sound.transform).AddComponent<AudioSource>());
			}
		}
		manager.hitSound = new[] { AudioClip.Create("hitSound1", 0.5f), AudioClip.Create("hitSound2", 0.5f) };
	}
}
