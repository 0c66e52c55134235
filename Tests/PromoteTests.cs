using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	// Leftovers of issues 8 and 9 that were mended.
	public class PromoteTests
	{
		static int score = -1;

		static void Scored(int points) { score = points; }

		// J15: the falling game, as the arcade machine's controller shows it, gives back the items
		// caught over its rounds as its score (it gave 0 whatever was caught).
		[Fact]
		public void TheFallingGameGivesTheItemsCaughtAsItsScore()
		{
			TestWorld.ToHouse();
			UIController.instance.HideActiveScreen();
			MiniGameController controller = Object.FindObjectOfType<MiniGameController>();
			MiniGameFalling game = Object.Instantiate(controller.miniGames.OfType<MiniGameFalling>().First().gameObject).GetComponent<MiniGameFalling>();
			MiniGameController.ShowMiniGame(game);
			Transform catcher = game.transform.Find("catcher"), items = game.transform.Find("items");
			// The mouse keeps the catcher under the lowest item for the first round's start.
			for (int frame = 0; frame < 400; frame++)
			{
				Transform lowest = items.Cast<Transform>().Where(t => t.gameObject.activeSelf).OrderBy(t => t.localPosition.y).FirstOrDefault();
				if (lowest != null) Input.mousePosition += new Vector3((lowest.localPosition.x - catcher.localPosition.x) * Screen.width / 4f / 1.2f, 0f, 0f);
				EngineHost.RunFrame();
			}
			int caught = int.Parse(game.GetPoints());
			// Then at the far left it misses every item: four misses end each round, the third the
			// game.
			score = -1;
			PlayerStateManager.event_MinigameCompleteWithScore += Scored;
			try
			{
				Input.mousePosition -= new Vector3(Screen.width, 0f, 0f);
				Assert.True(EngineHost.RunUntil(() => MiniGameController.currentMiniGame == null, 3000), "the game never ended");
			}
			finally
			{
				PlayerStateManager.event_MinigameCompleteWithScore -= Scored;
				Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
			}
			Assert.True(caught >= 5 && score == caught, "caught " + caught + ", score " + score);
		}
	}
}
