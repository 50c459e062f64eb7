using UnityEngine;

/// <summary>
/// The scene build list, in the order the scripts rely on (Application.loadedLevel 3 is the
/// gameplay scene), with the code that builds each scene's objects.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("Splash", SplashScene.Build);
		Engine.AddScene(Constants.PLUGIN_MENU, () => { });
		Engine.AddScene(Constants.SCENE_MENU, MenuScene.Build);
		Engine.AddScene(Constants.SCENE_EPISODE1, GamePlayScene.Build);
		MenuViews.Register();
		GameViews.Register();
		InhabitantViews.Register();
	}
}
