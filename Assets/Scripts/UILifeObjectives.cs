/*
 * Drives a three-tab panel whose rows show narrative objectives (section 0), stories (section 1),
 * or one mission followed by life objectives (section 2), drawing on one shared pool of row slots.
 * Update polls static dirty flags on Missions, StoryFactory and ObjetivosNarrativa and handles at
 * most one per frame, in that priority. When the changed section is not the tab on screen, it
 * lights that tab's alert and the shared "new" banner, then calls FillData. FillData stores
 * per-row keys in idMissions, lifeObjs and narObjs. claimMission and plusButtonClicked read those
 * keys back by row position, so they depend on the last FillData for the current tab.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.Linq;

public class UILifeObjectives : MonoBehaviour {

	/// <summary>
	/// Lets the first pending Missions update fill the panel without raising the new-task alert. It
	/// is cleared after that first fill, so later mission changes alert normally.
	/// </summary>
	bool isFirstTime = true;
	/// <summary>
	/// Also indexes activeTabs and alertasUIMissions, so each of those lists needs at least three
	/// entries; the panel starts on the missions tab.
	/// </summary>
	int current_section = 2;				// 0 = life objectives, 1 = stories, 2 = missions

	public Text sectionTitle;
	public List<GameObject> plusButtons;
	public List<GameObject> rewardButtons;
	public List<GameObject> activeMissions;
	public List<Text> misTitleTexts;
	public List<Text> misProgressTexts;
	public List<Image> misChecks;

	public List<GameObject> alertasUIMissions;
	public List<Text> numAlertasMissions;

	public GameObject newSomethingGO;
	public Text newSomethingText;

	/// <summary>
	/// Row lookups rebuilt by FillData: idMissions holds the mission id for row 0 of section 2,
	/// lifeObjs the life-objective keys for rows 1 onward, and narObjs the narrative objective for
	/// each row of section 0.
	/// </summary>
	private List<int> idMissions;
	private List<string> lifeObjs;
	private List<ObjetivosNarrativa.EObjetivoNarrativa> narObjs;

	public List <GameObject> activeTabs;

	public UIMissionHover missionBrief;

	public GameObject[] highlights;


	private void Awake()
	{
		// Subscribed here and removed in OnDestroy so the handlers keep running while the object
		// is inactive; OnTutorialChange needs that to reactivate it.
		TutorialManager.OnTutorialLoaded += OnTutorialReady;
		TutorialManager.OnTutorialChange +=OnTutorialChange;
	}
	
	private void OnDestroy()
	{
		TutorialManager.OnTutorialLoaded -= OnTutorialReady;
		TutorialManager.OnTutorialChange -= OnTutorialChange;
	}

	void OnEnable() {

		// Clears the three tab alerts, one per section, each time the panel is shown.
		for(int i=0; i <3; i++)
		{
			alertasUIMissions[i].SetActive(false);
		}
		newSomethingGO.SetActive(false);

		missionBrief.gameObject.SetActive(false);

		// Makes Update rebuild the rows on the first frame that isn't loading.
		Missions.needs_update = true;

		// Subscribes only after loading has finished and lifeObjectives exists, so objective
		// changes refill the rows directly while the panel is visible.
		if(!Game.instance.loading && Game.instance.loaded && !(Engine.Get().lifeObjectives == null))
		{
			Engine.Get().lifeObjectives.OnUpdateObjective += FillData;
		}		

	}

	void OnDisable() {

		if(!Game.instance.loading && Game.instance.loaded && !(Engine.Get().lifeObjectives == null))
		{
			Engine.Get().lifeObjectives.OnUpdateObjective -= FillData;
		}

	}

	private void OnTutorialReady()
	{
		if(Game.instance.loading)
			return;
		
		// Keeps the panel hidden until the TutorialStateEstudiar step is complete; the check is
		// skipped during loading.
		if(Game.instance.GetEngine().tutorial.IsCompleted<TutorialStateEstudiar>() == false)
		{
			if (gameObject != null) {
				gameObject.SetActive(false);
			}
		}
	}
	private void OnTutorialChange(TutorialState.EObjective objCompleted)
	{
		// Shows the panel once that step is complete, or at the moment the Estudiar2 objective
		// finishes, and always switches to the missions tab.
		if(Game.instance.GetEngine().tutorial.IsCompleted<TutorialStateEstudiar>() || objCompleted == TutorialState.EObjective.Estudiar2
		  )
		{
			if (gameObject != null) {
				gameObject.SetActive(true);
			}
			
			current_section = 2;

			// Que pinte inmediatamente despues del update
			Missions.needs_update = true; //necesita True porque lo fuerza en el UPDATE() del UILifeObjetives

		}
	}



	void Start () {
	}

	// Update is called once per frame
	void Update () {

		// Flags raised during loading stay set and are handled on the first frame after loading.
		if(Game.instance.loading)
			return;

		// The else-if chain handles one flag per frame, so several flags raised together are
		// drained over successive frames.
		if(Missions.needs_update && isFirstTime)
		{
			FillData();
			
			isFirstTime = false;
			
			Missions.needs_update = false;

		}else if(Missions.needs_update)
		{
			// The alert only appears when another tab is on screen; on the missions tab the
			// rebuild itself shows the change. The badge text is always "1", not a count.
			if(current_section != 2)
			{
				numAlertasMissions[2].text = "1";
				alertasUIMissions[2].SetActive(true);
				
				newSomethingText.text = LocaleManager.getLiteral("_new_task");
				newSomethingGO.SetActive(true);
			}

			FillData();
			
			Missions.needs_update = false;
		}
		else if(StoryFactory.needs_update)
		{
			// Rebuilds first, then alerts only if some story is active and the stories tab is not
			// the one shown.
			FillData();
			
			if (StoryFactory.activeStories.Count > 0 && current_section != 1)
			{
				numAlertasMissions[1].text = "1";
				alertasUIMissions[1].SetActive(true);
				
				newSomethingText.text = LocaleManager.getLiteral("_new_story");
				newSomethingGO.SetActive(true);
			}
			
			StoryFactory.needs_update = false;

		}else if(ObjetivosNarrativa.needUpdate)
		{		
			// The narrative alert is raised before the rebuild whenever another tab is shown.
			if(current_section != 0)
			{
				numAlertasMissions[0].text = "1";
				alertasUIMissions[0].SetActive(true);
				
				newSomethingText.text = LocaleManager.getLiteral("_new_objetive");
				newSomethingGO.SetActive(true);
			}

			// Visible rows before the rebuild, compared with the count after it; for example, 3
			// before and 4 after raises the alert again when section 0 isn't shown.
			int countActiveMissions = activeMissions.FindAll(o => o.activeSelf == true ).Count;
			
			FillData();

			int countActiveMissionsFinal = activeMissions.FindAll(o => o.activeSelf == true ).Count;

			// aqui si que el numero de misiones sea mayor que antes!
			if(countActiveMissions < countActiveMissionsFinal && current_section != 0)
			{
				numAlertasMissions[0].text = "1";
				alertasUIMissions[0].SetActive(true);

				newSomethingText.text = LocaleManager.getLiteral("_new_objetive");
				newSomethingGO.SetActive(true);
			}

			// Cleared only after the rebuild so the next frame doesn't process the same change
			// again.
			ObjetivosNarrativa.needUpdate = false;

		}
	}

	private void Highlight(int i)
	{
	}
	/// <summary>
	/// Turns off every highlight object; tabButtonClicked does the same inline.
	/// </summary>
	private void HideHighlight()
	{
		foreach(GameObject h in highlights)
		{
			h.SetActive(false);
		}

	}

	/// <summary>
	/// Each section branch first hides every row, then fills and activates rows from index 0
	/// upward, so rows left over from another tab disappear. Each row's buttons, check and texts
	/// are the same index across the parallel lists.
	/// </summary>
	public void FillData() {

		if(Game.instance.loading)
			return;

// Fill top section
		foreach(GameObject at in activeTabs)
		{
			at.SetActive(false);
		}

		activeTabs[current_section].SetActive(true);

		// Viewing a section acknowledges its alert; the shared banner is hidden only when this
		// section's alert was lit.
		if(alertasUIMissions[current_section].activeSelf)
		{
			newSomethingGO.SetActive(false);
		}

		alertasUIMissions[current_section].SetActive(false);

// Fill low section
		// Life Objectives & Narrativa
		if(current_section == 0){

			sectionTitle.text = LocaleManager.getLiteral("_objetivos");

			// desactivar todas las misiones (se activaran desde lifeObjectives)
			foreach (GameObject m in activeMissions) {
				m.SetActive(false);
			}

			narObjs = new List<ObjetivosNarrativa.EObjetivoNarrativa>();
			narObjs.Clear();
			int i = 0;
			// Each active narrative objective takes the next row, and narObjs[i] records which one
			// row i shows. Rows are indexed without a bound check, so the row lists must be at
			// least as long as the number of objectives that can be active at once.
			foreach (ObjetivosNarrativa.EObjetivoNarrativa o in EnumUtil.GetValues<ObjetivosNarrativa.EObjetivoNarrativa>())
			{
				if(Engine.Get().objetivos.IsActive(o))
				{
					misChecks[i].gameObject.SetActive(false);
					plusButtons[i].SetActive(true);
					rewardButtons[i].SetActive(false);
					
					misTitleTexts[i].text = LocaleManager.getLiteral(o.ToString() + "_title");
					
					misProgressTexts[i].gameObject.SetActive(false);

					activeMissions[i].SetActive(true);

					// Row heights differ by section: 50 here, 70 for stories, 40 for missions and
					// life objectives.
					activeMissions[i].GetComponent<LayoutElement>().preferredHeight = 50;

					narObjs.Add(o);
					i++;
				}

			}

		}

		// Encargos
		else if(current_section == 1)
		{		
			sectionTitle.text = LocaleManager.getLiteral("_encargos");

			// desactivar todas las misiones (se activaran desde stories)
			foreach (GameObject m in activeMissions) {
				m.SetActive(false);
			}

			int i = 0;

			// Stories are loaded lazily the first time this tab is drawn.
			if(StoryFactory.hasInited == false)
			{
				StoryFactory.LoadStories();
			}

			// Skipped stories do not advance i, so plusButtonClicked skips the same stories when
			// mapping a row position back to StoryFactory.activeStories.
			foreach(Story s in StoryFactory.activeStories)
			{
				// no mostrar estas stories (se mostrarán desde otros lugares (nuevos)
				if(s is StoryEventCinemaParty || s is StoryMakeVideoOutside)
					continue;

				// Stories beyond the available rows still advance i but get no row.
				if(i<activeMissions.Count)
				{
					misChecks[i].gameObject.SetActive (false);
					plusButtons[i].SetActive (true);
					rewardButtons[i].SetActive (false);

					misTitleTexts[i].text = s.GetBrief();
					
					misProgressTexts[i].gameObject.SetActive(false);

					activeMissions[i].SetActive(true);

					activeMissions[i].GetComponent<LayoutElement>().preferredHeight = 70;
					i++;
				}
				else
				{
					i++;
				}
			}
			


		}
		// Missions
		else if(current_section == 2)
		{
			sectionTitle.text = LocaleManager.getLiteral("_misiones");

			// desactivar todas las misiones (se activaran desde lifeObjectives o missions)
			foreach (GameObject m in activeMissions) {
				m.SetActive(false);
			}
			// Row 0 is reserved for the active mission. When no mission data comes back, the
			// engine is asked to reload missions and the fetch is retried before the life
			// objectives are drawn.
			int i = 0;



			//MISSIONS PURAS Y DURAS!
			while(i<1)
			{

				DAO.Mission_datas missionDatas = MissionDAO.GetActiveMissionDatas();
				DAO.Missions missions = MissionDAO.GetActiveMissions();
				idMissions = new List<int>();
				if (idMissions.Count > 0) {
					idMissions.Clear();
				}
				lifeObjs = new List<string>();
				if (lifeObjs.Count > 0) {
					lifeObjs.Clear();
				}

				if(missionDatas != null)
				{

					// Only the first active mission is shown; life objectives start at row 1.
					for(int j = 0; j < 1; ++j)
					{
						string prog = string.Empty;

						plusButtons[j].SetActive (false);
						rewardButtons[j].SetActive (false);

						// Three states: not completed shows progress, no check and the + button;
						// completed and claimed shows a check and the + button; completed but not
						// claimed shows a check and the reward button.
						if(missions[j].Completed == 0)
						{
							prog = LocaleManager.formatNumberShort(missions[j].Progress)+" / "+LocaleManager.formatNumberShort(missionDatas[j].Milestone);
							misChecks[j].gameObject.SetActive(false);

							// Si la mision no esta completada!, no hay check y esta activa
							plusButtons[j].SetActive(true);

						}
						else if(missions[j].Completed == 1 && missions[j].Claimed == 1)
						{
							prog = LocaleManager.formatNumberShort(missions[j].Progress)+" / "+LocaleManager.formatNumberShort(missionDatas[j].Milestone);
							
							misChecks[j].gameObject.SetActive(true);

							// Hay check, queda completada
							plusButtons[j].SetActive(true);

						}
						else
						{
							prog = LocaleManager.formatNumberShort(missions[j].Progress)+" / "+LocaleManager.formatNumberShort(missionDatas[j].Milestone);
							
							misChecks[j].gameObject.SetActive(true);

							// Si esta completada, muestro el botón!
							rewardButtons[j].SetActive(true);

						}

						// For a milestone of 1 or less the progress text is blanked, so "0 / 1" is
						// never shown.
						if(missionDatas[j].Milestone <=1)
						{
							prog = string.Empty;
						}

						misTitleTexts[j].text = LocaleManager.getLiteral(missionDatas[j].Objective+"_title");
						
						misProgressTexts[j].gameObject.SetActive(true);
						misProgressTexts[j].text = prog;

						idMissions.Add((int)missions[j].Id);

						activeMissions[j].SetActive(true);

						activeMissions[j].GetComponent<LayoutElement>().preferredHeight = 40;
						
						i++;
					}
				}
				else
				{
					Game.instance.GetEngine().missions.ReloadMissions();

				}
			}






			//OBJETIVOS DE VIDA
			LifeObjectivesDAO lifeObjectivesDAO = Game.instance.GetEngine().lifeObjectives;
			Dictionary<string, DAO.Life_objective> auxmyObjectives = lifeObjectivesDAO.myObjectives;
			YoutuberDAO.Perks perks = Game.instance.GetEngine().youtuber.perks;
			// Each life objective takes the next row after the mission, so row i maps to
			// lifeObjs[i-1]. obj_cursos is hidden while current_house is 0 and obj_examen
			// otherwise, so at most one of the two appears.
			foreach(KeyValuePair<string, DAO.Life_objective> pair in auxmyObjectives)
			{

				if(pair.Key == "obj_cursos" && Game.instance.GetEngine().current_house == 0)
					continue;
				if(pair.Key == "obj_examen" && Game.instance.GetEngine().current_house != 0)
					continue;


				plusButtons[i].SetActive(false);
				rewardButtons[i].SetActive(false);

				DAO.Life_objective_count objectiveAux = lifeObjectivesDAO.GetObjectiveCount(pair.Key);
				// Without a count record the objective is skipped and i is not advanced, so the
				// next objective reuses this row.
				if(objectiveAux == null)
					continue;

				// Not complete and below 100% shows the + button; not complete at 100% or more
				// shows a check and the claim button; otherwise only the check is shown.
				if(objectiveAux.Complete == 0 && lifeObjectivesDAO.GetObjectivePercentage(pair.Key) < 1)
				{
					misChecks[i].gameObject.SetActive (false);

					// Hay boton + SOLO en las no completadas
					plusButtons[i].SetActive(true);
				}
				else if(objectiveAux.Complete == 0 && lifeObjectivesDAO.GetObjectivePercentage(pair.Key) >= 1)
				{
					// Hay check y boton de CLAIM
					misChecks[i].gameObject.SetActive (true);
					rewardButtons[i].gameObject.SetActive(true);

				}
				else
				{
					// Hay check, pero no hay ni + ni CLAIM
					misChecks[i].gameObject.SetActive (true);
				}

				if(lifeObjs == null)
				{
					lifeObjs = new List<string>();
				}
				lifeObjs.Add(pair.Key);
				
				misTitleTexts[i].text = LocaleManager.getLiteral(pair.Value.Objetivo+"_title");
				
				misProgressTexts[i].gameObject.SetActive(true);

				// Milestone holds one value per tier separated by ';', and the current tier picks
				// one; for example, "10;50;200" at tier 1 gives 50.
				string millestone = pair.Value.Milestone.Split(';')[Game.instance.GetEngine().lifeObjectives.GetObjectiveTier(pair.Key)];
				float milles = 0;
				try
				{
						milles = float.Parse(millestone);
				}
				catch(UnityException ex){				
					Debug.LogError(ex.Message + " " + ex.StackTrace);
				}
				// Objectives with Rasgo 2 show their progress and goal as money.
				if(pair.Value.Rasgo == 2)
				{
					misProgressTexts[i].text = LocaleManager.formatMoneyShortDigits(objectiveAux.Progress,0,5)+" / "+LocaleManager.formatMoneyShortDigits(milles,0,5);

				}
				else
				{
					misProgressTexts[i].text = LocaleManager.formatNumberShortDigits(objectiveAux.Progress,0,5)+" / "+LocaleManager.formatNumberShortDigits(milles,0,5);

				}

					activeMissions[i].SetActive(true);

					activeMissions[i].GetComponent<LayoutElement>().preferredHeight = 40;

				i++;
			}

		}




	}




	/// <summary>
	/// Row 0 claims the mission by id, and the brief opens only if ClaimMission succeeds. Any other
	/// row claims lifeObjs[posMission-1] directly; for example, row 2 claims lifeObjs[1]. The
	/// refill at the end updates the checks and buttons.
	/// </summary>
	public void claimMission(int posMission) {
		

		if(posMission == 0)
		{
			int idMission = idMissions[posMission];
			
			if(Game.instance.GetEngine().missions.ClaimMission(idMission))
			{                
				missionBrief.FillData(idMission);
				missionBrief.In();
				Invoke("startRewardAnim", 1f);
			}

		}else{
			
			Game.instance.GetEngine().lifeObjectives.ClaimReward(lifeObjs[posMission-1]);

			missionBrief.FillLifeObjective(lifeObjs[posMission-1]);
			missionBrief.In();
			Invoke("startRewardAnim", 1f);
		}
		
		FillData();
	}
	
	public void plusButtonClicked(int pos) {

		if(current_section == 0)
		{
			missionBrief.FilObjective(narObjs[pos]);
			missionBrief.In();

		}
		else if(current_section == 1)
		{
			

			// Uses the same story filter as FillData, so pos lands on the story drawn in that row.
			missionBrief.FillStory(StoryFactory.activeStories.Where(s => !(s is StoryEventCinemaParty || s is StoryMakeVideoOutside)).ElementAt(pos), true);
			missionBrief.In();
		}
		else if(current_section == 2)
		{

			if(pos == 0)
			{
				int idMission = idMissions[pos];
				missionBrief.FillData(idMission);
				missionBrief.In();
			}else{

				missionBrief.FillLifeObjective(lifeObjs[pos-1]);
				missionBrief.In();
			}

		}
	}

	/// <summary>
	/// Rebuilding for the new section also clears that tab's alert.
	/// </summary>
	public void tabButtonClicked(int pos) {

		// 0 = life objectives, 1 = stories, 2 = missions
		foreach(GameObject h in highlights)
		{
			h.SetActive(false);
		}

		current_section = pos;

		FillData();

	}

	public void startRewardAnim() {
	}
}
