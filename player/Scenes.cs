using UnityEngine;

namespace Player
{
	/// <summary>The scenes and prefabs that Unity's editor would hold, registered with the engine.</summary>
	public static class Scenes
	{
		public static void Register()
		{
			UnityHost.RegisterScene("Menu", MenuScene.Build);
			UnityHost.RegisterScene("Game", GameScene.Build);
			UnityHost.RegisterScene("Levels", LevelsScene.Build);
			Shop.Register();
			GameScene.Register();
			LevelsScene.Register();
		}
	}
}
