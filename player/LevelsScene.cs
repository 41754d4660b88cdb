using UnityEngine;

namespace Player
{
	public static class LevelsScene
	{
		/// <summary>Registers this scene's prefabs and clips.</summary>
		public static void Register()
		{
		}

		public static void Build()
		{
			Player.Build.Common();
		}
	}
}
