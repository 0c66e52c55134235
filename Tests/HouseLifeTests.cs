using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	// J26, J33, J9: the house's closet, bookshelf, armchair and the things the mother cleans,
	// played with the program's input lines in a new game's first house.
	public class HouseLifeTests
	{
		const string Menu = "/UISpawner/circularMenu/itemTemplate(Clone)/btn";

		static Game ToHouse()
		{
			TestWorld.ToMainMenu();
			TestWorld.ClearSaves();
			TestWorld.Play("click buttonNew", "wait 100", "click /UICCMain/uiEditor/buttonNext", "click trait2",
				"click /UICCMain/uiPersonality/buttonNext", "click /UICCMain/uiChannels/buttonNext",
				"type inputText Ana", "type inputChannelName Ana Tube", "click /UICCMain/uiName/buttonNext");
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0", 1000), "the house never came");
			Assert.True(EngineHost.RunUntil(() => Game.instance.loaded && !UILoading.instance.IsShowing(), 1000), "the house never loaded");
			return Game.instance;
		}

		static DAO.Avatar_piece Torso(int youtuber)
		{
			return AvataDataDAO.GetAvatarPieces(youtuber).Find(p => p.Enum_type == (int)PieceData.Type.torso);
		}

		// Opens the closet from the mirror's menu, as the player does, and goes to the torsos.
		static PlayerStateManager OpenCloset(Game game)
		{
			TestWorld.Play("click closet");
			Assert.Equal("Mirror", TestWorld.TextOf("/UISpawner/circularMenu/labelTitle"));
			TestWorld.Play("click " + Menu);
			PlayerStateManager p = game.player[0];
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_ClosetUse, 300), "never reached the closet");
			Assert.True(UIController.instance.popups[(int)UIController.EPopup.Closet].gameObject.activeSelf);
			TestWorld.Play("click section1");
			return p;
		}

		[Fact]
		public void J26_ADressedPieceIsWornAndKeptInTheSave()
		{
			Game game = ToHouse();
			int me = game.GetEngine().youtuber.GetID();
			// A bought shirt, as a delivered box leaves it.
			ClothDAO.AddPurchaseCloth(29);
			PlayerStateManager p = OpenCloset(game);
			Assert.Equal(0, Torso(me).Type);
			// The shirt is the second torso; its hover names it.
			UICCEditorBox shirt = UIController.instance.popups[(int)UIController.EPopup.Closet].GetComponentsInChildren<UICCEditorBox>()[1];
			Assert.Equal("Shirt", shirt.hover.labelName.text);
			TestWorld.Play("click /CommonClon/UI/Closet/content/closetItem(Clone)#2", "wait 5");
			Assert.Equal(1, game.GetEngine().youtuber.avatar.pieces.Find(x => x.Enum_type == (int)PieceData.Type.torso).Type);
			Assert.Equal(0, Torso(me).Type);
			TestWorld.Play("click buttonAccept", "wait 5");
			Assert.Equal(1, Torso(me).Type);
			Assert.Equal(1, p.customizer.GetCurrentAvatar().pieces.Find(x => x.Enum_type == (int)PieceData.Type.torso).Type);
			Assert.Contains(ClothDAO.GetClothEquipped(game.GetEngine().youtuber), c => c.Id == 29);
			Assert.True(EngineHost.RunUntil(() => p.currentStateEnum == EPlayerStates.PS_Idle, 100), "still at the closet");
			Assert.False(UIController.instance.popups[(int)UIController.EPopup.Closet].gameObject.activeSelf);
		}

		[Fact]
		public void J26_ClosingTheClosetPutsTheOldClothesBack()
		{
			Game game = ToHouse();
			int me = game.GetEngine().youtuber.GetID();
			ClothDAO.AddPurchaseCloth(29);
			OpenCloset(game);
			TestWorld.Play("click /CommonClon/UI/Closet/content/closetItem(Clone)#2", "wait 5", "click buttonClose", "wait 5");
			Assert.Equal(0, Torso(me).Type);
			Assert.Equal(0, game.GetEngine().youtuber.avatar.pieces.Find(x => x.Enum_type == (int)PieceData.Type.torso).Type);
		}
	}
}
