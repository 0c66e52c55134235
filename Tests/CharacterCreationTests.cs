using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class CharacterCreationTests
	{
		static bool Interactable(string path)
		{
			return EngineHost.Find(path).GetComponent<Button>().interactable;
		}

		// J6: the editor's pieces and colours, one trait, the channel type, both names; the new
		// youtuber, its avatar pieces and channel are saved and the house loads with it.
		[Fact]
		public void CreationWalksItsStepsAndSavesTheYoutuber()
		{
			TestWorld.ToMainMenu();
			TestWorld.Play("click buttonNew");
			Assert.True(EngineHost.RunUntil(() => EngineHost.Find("/UICCMain/uiEditor/buttonNext") != null && !UILoading.instance.IsShowing(), 600), "character creation never showed");
			CharacterCreation cc = Object.FindObjectOfType<CharacterCreation>();

			// Female, no hair (the first hair box), then the third colour of the torso.
			TestWorld.Play("click boxFemale", "click tabHair", "click /UICCMain/uiEditor/trContent/originalEditorBox(Clone)", "click tabTorso");
			UICCColorBox[] swatches = EngineHost.Find("/UICCMain/uiEditor/trContentColor").GetComponentsInChildren<UICCColorBox>();
			Assert.Equal(3, swatches.Length);
			swatches[2].button.onClick.Invoke();
			Assert.Equal(AvatarData.ESex.Female, cc.avatar.sex);
			Assert.Equal(0, cc.avatar.GetPiece(PieceData.Type.hair).Type);
			Assert.Equal(2, cc.avatar.GetPiece(PieceData.Type.torso).Color);
			// The customizer dressed the avatar with it: no hair, the torso tinted.
			Assert.Null(cc.transform.Find("root_smr/hair_1_1"));
			Transform torso = cc.transform.Find("root_smr/torso_1_0/mesh");
			Assert.Equal(cc.avatar.GetCurrentColor(PieceData.Type.torso), torso.GetComponent<Renderer>().material.color);

			// One trait: Next waits for it.
			TestWorld.Play("click /UICCMain/uiEditor/buttonNext");
			Assert.False(Interactable("/UICCMain/uiPersonality/buttonNext"));
			TestWorld.Play("click trait2");
			YoutuberDAO.Perks trait = cc.selectedPerks;
			Assert.Equal(trait, EngineHost.Find("trait2").GetComponent<UICCPersonalityBox>().perk);
			Assert.True(Interactable("/UICCMain/uiPersonality/buttonNext"));
			TestWorld.Play("click /UICCMain/uiPersonality/buttonNext");

			// The channel types: Gaming, the one open, is chosen.
			Assert.True(EngineHost.Find("/UICCMain/uiChannels/channel0/toggle").GetComponent<Toggle>().isOn);
			TestWorld.Play("click /UICCMain/uiChannels/buttonNext");

			// Both names: Next waits for each.
			TestWorld.Play("type inputText ", "type inputChannelName Ana Tube");
			Assert.False(Interactable("/UICCMain/uiName/buttonNext"));
			TestWorld.Play("type inputText Ana", "type inputChannelName ");
			Assert.False(Interactable("/UICCMain/uiName/buttonNext"));
			TestWorld.Play("type inputChannelName Ana Tube", "click /UICCMain/uiName/buttonNext");

			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0" && Engine.Get() != null && Engine.Get().youtuber != null && Engine.Get().youtuber.GetID() > 0, 1000), "the house never loaded the new youtuber");
			int id = Engine.Get().youtuber.GetID();
			DAO.Youtuber saved = new DAO.Youtuber(id);
			Assert.Equal("Ana", saved.Name);
			Assert.Equal((long)trait, (long)saved.Perks);
			DAO.Avatar_pieces pieces = AvataDataDAO.GetAvatarPieces(id);
			Assert.Equal(PieceData.PieceDataValuesHelper.Length, pieces.Count);
			Assert.Equal(0, pieces.Find(p => p.Enum_type == (int)PieceData.Type.hair).Type);
			Assert.Equal(2, pieces.Find(p => p.Enum_type == (int)PieceData.Type.torso).Color);
			DAO.Channels channels = new DAO.Channels();
			channels.GetBySqlStatement("select * from channel where id_youtuber={0}", id);
			Assert.Equal("Ana Tube", Assert.Single(channels).Name);
			Assert.Equal((int)ChannelDAO.ChannelType.Gaming, Assert.Single(channels).Type);
		}
	}
}
