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

		// The editor's pieces and colours, one trait, the channel type, both names; the new
		// youtuber, its avatar pieces and channel are saved and the house loads with it.
		[Fact]
		public void CreationWalksItsStepsAndSavesTheYoutuber()
		{
			TestWorld.ToMainMenu();
			TestWorld.ClearSaves();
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
			TestWorld.Play("type inputText Zoe", "type inputChannelName ");
			Assert.False(Interactable("/UICCMain/uiName/buttonNext"));
			TestWorld.Play("type inputChannelName Ana Tube", "click /UICCMain/uiName/buttonNext");

			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "habitacio_marc_house0" && Engine.Get() != null && Engine.Get().youtuber != null && Engine.Get().youtuber.name == "Zoe" && Game.instance.loaded, 1000), "the house never loaded the new youtuber");
			int id = Engine.Get().youtuber.GetID();
			DAO.Youtuber saved = new DAO.Youtuber(id);
			Assert.Equal("Zoe", saved.Name);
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
	
		// The developer panels, which no game scene loads, built as their scenes hold them.
		// The avatar tester shows a row a part and its buttons change the avatar and tell the
		// cloth editor, which keeps a cloth_item row per piece in the shipped database (here a
		// copy) and writes the avatar's code, which the preview creator shows; the random player
		// dresses itself; the pieces tester turns its parts; the facial parser lists the face events.
		[Fact]
		public void DeveloperPanelsChangeWhatTheySay()
		{
			TestWorld.ToMainMenu();
			string dataPath = Application.dataPath, dbPath = DAO.SQL.DBPATH;
			Application.dataPath = System.IO.Path.Combine(Application.persistentDataPath, "Assets");
			foreach (string file in System.IO.Directory.GetFiles(dataPath, "*", System.IO.SearchOption.AllDirectories))
			{
				string copy = System.IO.Path.Combine(Application.dataPath, System.IO.Path.GetRelativePath(dataPath, file));
				System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(copy));
				System.IO.File.Copy(file, copy, true);
			}
			try
			{
				Scenes.AvatarCombinationRoot();
				CharacterCustomizerTest tester = Scenes.Root<CharacterCustomizerTest>("CharacterCustomizerTest");
				tester.showCustomizer = true;
				tester.customizer = Scenes.Customizer(Scenes.Child<Transform>(tester.gameObject, "Player").gameObject);
				tester.content = Scenes.Child<RectTransform>(tester.gameObject, "content");
				UICustomizerPieceInfo info = Scenes.Child<UICustomizerPieceInfo>(tester.gameObject, "info");
				info.label = Scenes.Child<Text>(info.gameObject, "label");
				tester.info = info.gameObject;
				UIClothPropertiesEditor editor = tester.editor = Scenes.Child<UIClothPropertiesEditor>(tester.gameObject, "editor");
				editor.home = Scenes.Child<Dropdown>(editor.gameObject, "home");
				for (int i = 0; i < 6; i++) editor.home.options.Add(new Dropdown.OptionData("house" + i));
				editor.price = Scenes.Child<InputField>(editor.gameObject, "price");
				editor.price.onValueChanged.AddListener(v => editor.priceChanged());
				EngineHost.FillSerializedFields(tester.gameObject);
				Assert.True(EngineHost.RunUntil(() => !tester.goLoading.activeSelf && editor.dresscode.options.Count > 0, 1000), "the avatar tester never loaded");
				EngineHost.RunFrame();
				Text hair = tester.content.GetChild((int)PieceData.Type.hair).GetComponent<UICustomizerPieceInfo>().label;
				Assert.Equal("hair\nmodel = 1\nvar = 0\ncolor = 0", hair.text);

				// Hair type: the next model (none), the hair taken off, the editor on its row.
				GUI.Press("hair type");
				EngineHost.RunFrames(2);
				Assert.Equal("hair\nmodel = 0\nvar = 0\ncolor = 0", hair.text);
				Assert.Null(tester.customizer.transform.Find("root_smr/hair_0_1"));
				Assert.Equal("0#2##Avatar/blank#0", editor.KeyText.text);
				Assert.Equal(14, editor.dataresult.text.Split(',').Length);
				// A price typed in the editor is saved when the next piece is shown.
				TestWorld.Play("type /CharacterCustomizerTest/editor/price 30");
				GUI.Press("torso color");
				EngineHost.RunFrames(2);
				DAO.Cloth_items row = new DAO.Cloth_items();
				row.GetBySqlStatement("select * from cloth_item where key={0}", "0#2##Avatar/blank#0");
				Assert.Equal(30, (int)Assert.Single(row).Price);
				Assert.Equal(Color.red, tester.customizer.transform.Find("root_smr/torso_0_0/mesh").GetComponent<Renderer>().material.color);
				GUI.Press("Sex");
				EngineHost.RunFrames(2);
				Assert.Equal(AvatarData.ESex.Female, tester.avatar.sex);
				Assert.NotNull(tester.customizer.transform.Find("root_smr/body_1_0"));
				Object.Destroy(tester.gameObject);

				// The avatar code the editor wrote shows its avatar in the preview creator.
				CustomPlayerCreator preview = new GameObject("CustomPlayerCreator").AddComponent<CustomPlayerCreator>();
				preview.customizer = Scenes.Customizer(preview.gameObject);
				preview.anim = preview.customizer.smc.GetComponent<Animator>();
				preview.data = editor.dataresult.text;
				Assert.True(EngineHost.RunUntil(() => preview.avatar != null, 100), "the preview never loaded");
				Assert.Equal(1, preview.avatar.GetPiece(PieceData.Type.torso).Color);
				Assert.Equal(Color.red, preview.transform.Find("root_smr/torso_0_0/mesh").GetComponent<Renderer>().material.color);
				Object.Destroy(preview.gameObject);

				// The random player dresses itself as a random avatar.
				MakeRandomPlayer random = new GameObject("MakeRandomPlayer").AddComponent<MakeRandomPlayer>();
				PlayerCustomizer randomCustomizer = Scenes.Customizer(random.gameObject);
				Assert.True(EngineHost.RunUntil(() => randomCustomizer.GetCurrentAvatar() != null, 100), "the random player was never dressed");
				Assert.NotNull(random.transform.Find("root_smr/body_" + (int)randomCustomizer.GetCurrentAvatar().sex + "_0"));
				Object.Destroy(random.gameObject);
			}
			finally
			{
				Application.dataPath = dataPath;
				IEnumeratorRun(SqliteDatabase.instance.cStartDB(dbPath, null));
			}

			// The pieces tester: each button shows the next of its parts; skin tints the head.
			ChangingPieces pieces = Scenes.Root<ChangingPieces>("ChangingPieces");
			foreach (var parts in new[] { pieces.hair, pieces.head, pieces.eyebrows, pieces.eyes, pieces.mouth, pieces.torso, pieces.legs, pieces.shoes, pieces.xtra })
				for (int i = 0; i < 2; i++) parts.Add(Scenes.Child<MeshRenderer>(pieces.gameObject, "part" + i).gameObject);
			EngineHost.FillSerializedFields(pieces.gameObject);
			EngineHost.RunFrame();
			Assert.True(pieces.hair[0].activeSelf && !pieces.hair[1].activeSelf);
			GUI.Press("hair");
			EngineHost.RunFrame();
			Assert.True(!pieces.hair[0].activeSelf && pieces.hair[1].activeSelf);
			GUI.Press("skin");
			EngineHost.RunFrame();
			Assert.Equal(new Color(0.859375f, 0.78125f, 0.78125f, 1f), pieces.head[0].GetComponent<Renderer>().material.color);
			Object.Destroy(pieces.gameObject);

			// The facial parser logs the clips with a face event and the faces they play.
			GameObject holder = new GameObject("FacialParser");
			holder.SetActive(false);
			holder.AddComponent<FacialParser>().AnimList = new System.Collections.Generic.List<AnimationClip> {
				new AnimationClip { name = "anim_laugh", events = new[] { new AnimationEvent { functionName = "PlayFaceAnimation", stringParameter = "face_laugh" } } },
				new AnimationClip { name = "anim_walk", events = new AnimationEvent[0] } };
			System.IO.StringWriter log = new System.IO.StringWriter();
			System.IO.TextWriter console = System.Console.Out;
			System.Console.SetOut(log);
			Debug.enabled = true;
			try { holder.SetActive(true); }
			finally { Debug.enabled = false; System.Console.SetOut(console); }
			Assert.Contains("anim_laugh\n", log.ToString());
			Assert.Contains("face_laugh\n", log.ToString());
			Assert.DoesNotContain("anim_walk", log.ToString());
			Object.Destroy(holder);
		}

		static void IEnumeratorRun(System.Collections.IEnumerator routine)
		{
			System.Collections.Generic.Stack<System.Collections.IEnumerator> steps = new System.Collections.Generic.Stack<System.Collections.IEnumerator>();
			steps.Push(routine);
			while (steps.Count > 0)
			{
				if (!steps.Peek().MoveNext()) steps.Pop();
				else if (steps.Peek().Current is System.Collections.IEnumerator inner) steps.Push(inner);
			}
		}
	}
}
