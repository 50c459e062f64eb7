/*
 * Builds the splash scene's long-lived objects: GameManager with its SubMenuManager, GAManager and
 * AdsManager children, then MenuManager, Config and the SoundManager. The SoundManager gets a
 * looping source on itself, four child sources and blank clips made by Clip, whose length defaults
 * to 1.
 */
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
		SoundManager s = sound.AddComponent<SoundManager>();
		s.isDualSound = true;
		// A local helper that adds a child under the SoundManager, each with its own AudioSource.
		AudioSource Source(string name) => Parts.Node(name, sound.transform).AddComponent<AudioSource>();
		s.gamePlayEffectsSource = Source("GamePlayEffects");
		s.BackgroundSoundSource = Source("Background");
		s.runSoundSource = Source("Run");
		s.healthSoundSource = Source("Health");
		s.healthSoundSource.clip = Clip("heartBeatSound");
		s.healthSoundSource.loop = true;
		// The two background music clips are 120 long; the click, hit, shot and star clips are
		// shorter than the default.
		s.menuBGSound = Clip("menuBGSound", 120f);
		s.gamePlayBGSound = Clip("gamePlayBGSound", 120f);
		s.buttonClickSound = Clip("buttonClickSound", 0.2f);
		s.levelCompleteSound = Clip("levelCompleteSound");
		s.levelFailSound = Clip("levelFailSound");
		s.screamSound = Clip("screamSound");
		s.grabEatSound = Clip("grabEatSound");
		s.maleScreamSound = Clip("maleScreamSound");
		s.attackSound = Clip("attackSound");
		s.waterSplashSound = Clip("waterSplashSound");
		s.hitSound = new[] { Clip("hitSound1", 0.5f), Clip("hitSound2", 0.5f) };
		s.runSound = Clip("runSound");
		s.swimSound = Clip("swimSound");
		s.sheep = Clip("sheep");
		s.deer = Clip("deer");
		s.chicken = Clip("chicken");
		s.shotGunFire = Clip("shotGunFire", 0.5f);
		s.starSound = Clip("starSound", 0.5f);
		s.birdsFlewSound = Clip("birdsFlewSound");
	}

	static AudioClip Clip(string name, float length = 1f)
	{
		return AudioClip.Create(name, length);
	}
}
