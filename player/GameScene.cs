using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// <summary>
	/// The Game scene: the board (Canvas/Board/Letter{row}{col}), timer, level and mission texts, the
	/// game-over pop-up (Canvas/PopupHolder/Popup) with its solutions list and end-game shop slots.
	/// </summary>
	public static class GameScene
	{
		public const string LetterPrefab = "_prefabs/letter";

		/// <summary>Registers this scene's prefabs and clips.</summary>
		public static void Register()
		{
			UnityHost.RegisterPrefab(LetterPrefab, Letter);
		}

		/// <summary>The board letter: Image and LetterScript on the root, LetterText and LetterAnimImg (alpha 0) below.</summary>
		static GameObject Letter()
		{
			var letter = Player.Build.Obj("Letter", null);
			letter.AddComponent<Image>();
			letter.AddComponent<LetterScript>();
			Player.Build.Text("LetterText", letter.transform);
			Player.Build.Image("LetterAnimImg", letter.transform).color = new Color(1, 1, 1, 0);
			return letter;
		}

		public static void Build()
		{
			var canvas = Player.Build.Common();
			var controller = Player.Build.Obj("GameController", null);
			// TimerScript first: its Start sets the colour bands before GameManager sets the time.
			var timer = controller.AddComponent<TimerScript>();
			var touch = controller.AddComponent<TouchRecognizer>();
			var solution = controller.AddComponent<SolutionScript>();
			var gm = controller.AddComponent<GameManager>();
			var fade = controller.AddComponent<FadeAnimator>();
			var shop = controller.AddComponent<ShopScript>();
			Player.Build.Obj<AdManager>("AdManager", null);

			gm.levelText = Player.Build.Text("LevelText", canvas);

			var timerBG = Player.Build.Image("Timer", canvas);
			timer.timerBGAnimator = Player.Build.Animator(timerBG.gameObject);
			timer.timerImg = Player.Build.Image("TimerImg", timerBG.transform);
			timer.timerImgAnimator = Player.Build.Animator(timer.timerImg.gameObject);
			timer.timerText = Player.Build.Text("TimerText", timerBG.transform);
			timer.gm = gm;

			var missions = Player.Build.Obj("Missions", canvas).transform;
			gm.missionTexts = new Text[5];
			for (int i = 0; i < 5; i++) gm.missionTexts[i] = Player.Build.Text("Mission" + (i == 4 ? "7+" : (i + 3).ToString()), missions);

			var board = Player.Build.Obj<BoardScript>("Board", canvas);
			board.letterPrefab = Resources.Load<GameObject>(LetterPrefab);
			board.letterSprites = new Sprite[5];
			foreach (LetterColors c in System.Enum.GetValues(typeof(LetterColors))) board.letterSprites[(int)c] = new Sprite("Letter" + c);
			touch.gm = gm;
			touch.board = board;

			// The game-over pop-up, shown by GameManager.GameOver.
			var holder = Player.Build.Obj("PopupHolder", canvas);
			var popupController = holder.AddComponent<PopupController>();
			var popup = Player.Build.Obj("Popup", holder.transform, false).transform;
			popupController.titleText = Player.Build.Text("TitleText", popup);
			popupController.lifeText = Player.Build.Text("LifeText", popup);
			popupController.retryText = Label(Player.Build.Button("RetryButton", popup, popupController.RetryButtonOnClick, ""));
			popupController.revealText = Label(Player.Build.Button("RevealButton", popup, popupController.RevealButtonOnClick, ""));
			Player.Build.Button("MenuButton", popup, popupController.MenuButtonOnClick);
			var slots = new[] { Player.Build.Obj("Slot1", popup).transform, Player.Build.Obj("Slot2", popup).transform };

			// The unfound words by length, under the pop-up; hidden by SolutionScript.Start.
			var solutions = Player.Build.Obj("Solutions", popup);
			solution.solutions = solutions;
			solution.title = Player.Build.Text("Title", solutions.transform);
			solution.letters = Player.Build.Obj("Letters", solutions.transform).transform;
			solution.letterTexts = new Text[5];
			solution.words = new Text[5];
			for (int i = 0; i < 5; i++)
			{
				var row = Player.Build.Obj("Row" + (i == 4 ? "7+" : (i + 3).ToString()), solution.letters).transform;
				solution.letterTexts[i] = Player.Build.Text("Label", row);
				solution.words[i] = Player.Build.Text("Words", row);
			}
			popupController.continueText = Label(Player.Build.Button("ContinueButton", solutions.transform, popupController.ContinueButtonOnClick, ""));
			solution.board = board.transform;
			popupController.solution = solution;

			gm.timer = timer;
			gm.board = board;
			gm.touch = touch;
			gm.solution = solution;
			gm.popup = popup.gameObject;
			gm.popupController = popupController;
			gm.shop = shop;
			gm.fadeAnimator = fade;

			// Also adds the Purchaser beside the ShopScript.
			Shop.Link(shop, slots, Shop.Popup(canvas));

			// Last, so it covers the scene while it fades out.
			fade.panel = Player.Build.Image("FadePanel", canvas);
		}

		static Text Label(Button button)
		{
			return button.transform.Find("Text").GetComponent<Text>();
		}
	}
}
