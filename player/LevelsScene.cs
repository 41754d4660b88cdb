/*
 * Registers builders for the map tile and bonus pop-up prefabs, and builds the Levels scene. Build
 * loads both prefabs with Resources.Load under the same keys, so Register has to run first, and
 * Scenes.Register runs it. The LevelsController object also carries the ShopScript and Purchaser.
 * Build hands the controller references to the level holder, scroller, buttons, end-game animation
 * and the shared shop pop-up.
 */
using UnityEngine;
using UnityEngine.UI;
using B = Player.Build;

namespace Player
{
	/// <summary>The Levels scene (the map) and its prefabs: the level tile and the bonus pop-up.</summary>
	public static class LevelsScene
	{
		/// <summary>
		/// These keys are used both to register and to load the prefabs, so the two uses must stay
		/// identical.
		/// </summary>
		public const string LevelPrefab = "_prefabs/level";
		public const string BonusPrefab = "_prefabs/BonusPopup";

		// Five 20-level colour bands, shared by Level.levelColor and the scene's background.
		static readonly Color[] backgroundColors = {
			new Color(0.2f, 0.6f, 0.9f), new Color(0.4f, 0.8f, 0.4f), new Color(0.9f, 0.6f, 0.2f),
			new Color(0.8f, 0.3f, 0.5f), new Color(0.5f, 0.4f, 0.9f) };
		/// <summary>
		/// This array parallels backgroundColors: the same index picks the gradient for the same
		/// 20-level band.
		/// </summary>
		static readonly Color[] gradientColors = {
			new Color(0.1f, 0.3f, 0.6f), new Color(0.2f, 0.5f, 0.2f), new Color(0.6f, 0.3f, 0.1f),
			new Color(0.5f, 0.1f, 0.3f), new Color(0.3f, 0.2f, 0.6f) };

		public static void Register()
		{
			UnityHost.RegisterPrefab(LevelPrefab, BuildLevel);
			UnityHost.RegisterPrefab(BonusPrefab, BuildBonusPopup);
		}

		/// <summary>A map tile: tile variants, level text, rank badge, glow, bonus, friend and player markers.</summary>
		static GameObject BuildLevel()
		{
			var go = B.Obj("level", null);
			var level = go.AddComponent<Level>();
			// Every tile receives references to these same two arrays, not copies, so changing an
			// element through one tile changes it for all tiles.
			level.backgroundColors = backgroundColors;
			level.gradientColors = gradientColors;
			go.AddComponent<LevelsDropAnimation>();
			var t = go.transform;

			// 0 plain, 1 bonus, 2 and 3 the bosses of gamedata.json (bossLevels index + 2).
			var tiles = B.Obj("Tiles", t).transform;
			// Sibling order follows this array, and that order gives the indexes described in the
			// comment above.
			foreach (var n in new[] { "Plain", "Bonus", "Boss1", "Boss2" }) B.Image(n, tiles);
			B.Text("LevelText", t, "", false);

			var rank = B.Obj("Rank", t, false).transform;
			B.Text("Text", rank);
			B.Image("Flag", B.Obj("Frame", rank).transform);

			var glow = B.Image("Glow", t, false).gameObject.AddComponent<Glow>();
			glow.colors = new[] { Color.white, new Color(1f, 0.9f, 0.4f) };
			glow.glow = B.Image("Top", glow.transform).gameObject;

			var bonus = B.Image("Bonus", t, false);
			bonus.gameObject.AddComponent<LevelPopAnimation>();
			B.Image("Question", bonus.transform);

			B.Obj("Target", t);
			Marker("Friend", t);
			var player = Marker("Player", t);
			B.Image("BadgeImage", player);
			// Only the player marker gets the badge image and a BadgeCalculator with the sprites
			// Badge0 and Badge1.
			player.gameObject.AddComponent<BadgeCalculator>().badges = B.Sprites("Badge", 2);
			return go;
		}

		/// <summary>The friend or player marker: avatar, level frame and rank with the language flag.</summary>
		static Transform Marker(string name, Transform parent)
		{
			var m = B.Obj(name, parent).transform;
			m.gameObject.AddComponent<LevelPopAnimation>();
			// The avatar is a RawImage at Frame/Mask/Avatar, with the Mask between the frame and
			// the avatar.
			B.Obj<RawImage>("Avatar", B.Obj("Mask", B.Obj("Frame", m).transform).transform);
			B.Text("LevelText", B.Obj("LevelFrame", m).transform);
			var rank = B.Obj("Rank", m).transform;
			B.Text("Text", rank);
			B.Image("Flag", B.Obj("Mask", rank).transform);
			return m;
		}

		/// <summary>The bonus pop-up: a moving holder around the pop-up, whose dismiss clip ends in Destroy.</summary>
		static GameObject BuildBonusPopup()
		{
			var root = B.Obj("BonusPopup", null);
			// BonusAnimationMove sits on the root, so after setPosition the whole pop-up, children
			// included, moves toward its parent's position.
			root.AddComponent<BonusAnimationMove>();
			var popup = B.Obj("BonusAnimation", root.transform);
			popup.AddComponent<BonusAnimationScript>();
			B.Animator(popup);
			popup.AddComponent<GeneralFunctions>();
			B.Image("Stars", popup.transform);
			var holder = B.Obj("RotationHolder", popup.transform).transform;
			B.Text("ItemText", holder);
			B.Image("time", holder, false);
			B.Image("refill", holder, false);
			B.Image("Frame", holder);
			B.Image("FadeIn", holder);
			return root;
		}

		public static void Build()
		{
			var canvas = B.Common();
			var controllerObj = B.Obj("LevelsController", null);
			var controller = controllerObj.AddComponent<LevelsController>();
			var shop = controllerObj.AddComponent<ShopScript>();
			// The Purchaser is added here so that Shop.Link below finds it with GetComponent
			// instead of adding a second one.
			controllerObj.AddComponent<Purchaser>();

			var background = B.Image("Background", canvas);
			var gradient = B.Image("Gradient", canvas);
			var scroller = B.Obj("Scroller", canvas).transform;
			var holder = B.Obj("LevelHolder", scroller).transform;
			// Added after LevelsController, so its Start (which reads tile 17) runs once the tiles exist.
			var colors = holder.gameObject.AddComponent<BackgroundColorController>();
			colors.background = background.gameObject;
			colors.gradient = gradient.gameObject;
			colors.adContainer = B.Image("AdContainer", canvas).gameObject;

			var shadow = B.Image("ShadowIso", canvas);
			// The shadow starts fully transparent, so it shows nothing until its colour changes.
			shadow.color = Color.clear;
			shadow.gameObject.AddComponent<FadeAnimation>();

			// Both end-of-level animations start inactive; the badge animation gets the level
			// holder as its container and the controller object as its controller.
			var badge = B.Image("BadgeAnimation", canvas, false).gameObject.AddComponent<BadgeAnimation>();
			badge.container = holder.gameObject;
			badge.controller = controllerObj;
			var done = B.Image("EndGameAnimation", canvas, false).gameObject.AddComponent<LevelDoneAnimation>();
			done.badgeAnimation = badge.gameObject;
			done.controller = controller;

			controller.levelPrefab = Resources.Load<GameObject>(LevelPrefab);
			controller.BonusLevel = Resources.Load<GameObject>(BonusPrefab);
			controller.levelHolder = holder;
			controller.scroller = scroller;
			controller.hole = B.Obj("Hole", canvas).transform;
			controller.EndGameAnimation = done.gameObject;
			controller.homeButton = B.Button("HomeButton", canvas, controller.HomeButtonOnClick);
			controller.nextButton = B.Button("NextButton", canvas, controller.NextButtonOnClick);
			controller.nextButton.interactable = false;
			B.Button("RemoveAdsButton", B.Obj("BottomPanelHolder", canvas).transform, controller.RemoveAdsButtonOnClick);

			controller.singleShopItemController = Shop.Popup(canvas);
			// The slot array is empty because this scene's shop lays out no item slots and uses
			// only the single-item pop-up.
			Shop.Link(shop, new Transform[0], controller.singleShopItemController);
		}
	}
}
