using UnityEngine;

namespace Player
{
	/// <summary>The shop's prefabs (shop item, LoadingPanel, purchase animation) and pop-up, shared by the scenes.</summary>
	public static class Shop
	{
		public static void Register()
		{
		}
	}
}
