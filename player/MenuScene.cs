using UnityEngine;

namespace Player
{
	public static class MenuScene
	{

		public static void Build()
		{
			Player.Build.Common();
		}
	}
}
