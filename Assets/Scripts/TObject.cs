/*
 * Tracks the wear of a usable scene object in a shared health table on the engine, keyed by
 * GetUniqueID, and shows stronger smoke as that health drops. Update seeds health once, then each
 * frame picks a smoke stage from the current value and, while the object is in use, lowers health
 * by the subclass rate. initHealthStatus and saveNewHealthStatus move health and remaining
 * lifetime between that table and the saved technology_owned row for the object's group. Repair
 * and Replace reset health to 100 and save it. The queue helpers pass a group key to Game.
 */
using System.Collections.Generic;
using UnityEngine;
using DAO;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TObject:MonoBehaviour {
	[Header("TObject common")]
	public int id = 0;
	public bool isBeingUsed = false;
	public Transform trSmoke;
	public bool canBreak = false;
	public bool isDead = false;
	protected int hpFactor = 500;
	protected bool _activeByFloor = true;

	protected float lifeTime;
	/// <summary>
	/// Static fallback lifetime, used when no row exists, when the saved remaining lifetime is 0,
	/// and on Replace.
	/// </summary>
	public static int startingLifetime = 30;
	protected float price;

	/// <summary>
	/// After it is cleared, the broken-computer popup stays off until health passes back through
	/// the 15 to 40 band, which sets it again.
	/// </summary>
	private bool hasToShowPopupBroken = true;

	/// <summary>
	/// Stays -1 until initHealthStatus finds an owned row; saveNewHealthStatus compares the current
	/// row against it.
	/// </summary>
	private long idTech = -1;

	/// <summary>
	/// While set, no new smoke is spawned, whatever the health.
	/// </summary>
	private bool overridingSmoke = false;

	public void Awake() {
		fxSmokes = new List<GameObject>();
		hasGame = Game.instance != null;
	}
	public virtual void Start () {
	}
	public bool IsActiveByFloor() {
		return _activeByFloor;
	}
	public virtual int GetUniqueID() {
		return id;
	}
	public virtual int GetGroup() {
		return -1;
	}
	/// <summary>
	/// One flag per stage (below 5, 5 to 15, 15 to 40), so each stage spawns its effect only once;
	/// stopSmoke clears all three.
	/// </summary>
	private bool bBrokenShown1 = false;
	private bool bBrokenShown2 = false;
	private bool bBrokenShown3 = false;

	List<GameObject> fxSmokes;
	bool hasGame;
	bool healthInitialized = false;
	public virtual void Update () {
		if (!hasGame || Game.instance.loading) {
			return;
		}

		if(!canBreak) {
			return;
		}
		// Health is seeded on the first frame that runs, after the loading check, rather than in
		// Start.
		if(!healthInitialized) {
			initHealthStatus();
			healthInitialized = true;
		}
		int uid = GetUniqueID();

		// Stages by health: 3 gives SMOKE3, 12 gives SMOKE2, 30 gives SMOKE1, and 40 or more calls
		// stopSmoke every frame.
		if(Game.instance.GetEngine().techHealth.objects[uid] < 5)
		{
			// isDead is only set in this band and is cleared again by stopSmoke.
			isDead = true;
			if(!bBrokenShown1) {
				

				// When smoke is suppressed, the stage flag stays false, so the effect spawns on a
				// later frame once it is allowed.
				if(!overridingSmoke && _activeByFloor) {
					Debug.Log(gameObject.name);
					Vector3 pos = transform.position;
					if(trSmoke != null) {
						pos = trSmoke.position;
					}
					GameObject go = FXPool.instance.ShowEffect(FXPool.EEffect.SMOKE3, pos);
					SoundManager.playSound("pc_trencat", transform.position);

					// Borramos el que hubiese antes
					if(fxSmokes.Count == 1) {
						fxSmokes[0].SetActive(false);
						Destroy(fxSmokes[0]);
						fxSmokes.Clear();
					}



					fxSmokes.Add(go);
					bBrokenShown1 = true;
				}

				if(Game.instance != null && Game.instance.GetEngine() != null && this is TComputer) {

					// The popup shows only when this call does not start the repair post-tutorial,
					// and only while the popup flag is set.
					if(!Game.instance.GetEngine().tutorial.StartPostTutorial(TutorialManager.PostTutorial.Reparar) && hasToShowPopupBroken) {
						hasToShowPopupBroken = false;
						UIController.instance.GetOldMeFace((Sprite s, UnityEngine.Object data) => {
							UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("_ordenador_roto_title"), LocaleManager.getLiteral("_ordenador_roto_desc"), s, null, 8);
						});
					}
				}
			}
		} else if(Game.instance.GetEngine().techHealth.objects[uid] < 15 && Game.instance.GetEngine().techHealth.objects[uid] >= 5) {

			if(!bBrokenShown2) {
				if(!overridingSmoke && _activeByFloor) {
					Vector3 pos = transform.position;
					if(trSmoke != null) {
						pos = trSmoke.position;
					}
					GameObject go = FXPool.instance.ShowEffect(FXPool.EEffect.SMOKE2, pos);
					SoundManager.playSound("pc_xispes", transform.position);

					if(fxSmokes.Count == 1) {
						fxSmokes[0].SetActive(false);
						Destroy(fxSmokes[0]);
						fxSmokes.Clear();
					}

					fxSmokes.Add(go);
					bBrokenShown2 = true;
				}

				if(Game.instance != null && Game.instance.GetEngine() != null && this is TComputer) {
					Game.instance.GetEngine().tutorial.StartPostTutorial(TutorialManager.PostTutorial.Reparar);
				}
			}
		} else if(Game.instance.GetEngine().techHealth.objects[uid] < 40 && Game.instance.GetEngine().techHealth.objects[uid] >= 15) {
			if(!bBrokenShown3) {
				if(!overridingSmoke && _activeByFloor) {
					Vector3 pos = transform.position;
					if(trSmoke != null) {
						pos = trSmoke.position;
					}
					GameObject go = FXPool.instance.ShowEffect(FXPool.EEffect.SMOKE1, pos);
					SoundManager.playSound("pc_xispes", transform.position);

					if(fxSmokes.Count == 1) {
						fxSmokes[0].SetActive(false);
						Destroy(fxSmokes[0]);
						fxSmokes.Clear();
					}

					fxSmokes.Add(go);
					bBrokenShown3 = true;
				}

				if(Game.instance != null && Game.instance.GetEngine() != null && this is TComputer) {
					Game.instance.GetEngine().tutorial.StartPostTutorial(TutorialManager.PostTutorial.Reparar);
				}
				// Sets the popup again so a later drop below 5 can show it.
				hasToShowPopupBroken = true;
			}
		} else {
			stopSmoke();
		}


		// Health only drains while the object is in use, the game is not paused and no tutorial is
		// active.
		if (isBeingUsed && !Engine.Get().game_paused && !Engine.Get().tutorial.istutorialActive)
		{
			float val = Engine.Get().techHealth.objects[uid];
			// With the default rate of -20, one second of use takes 20 points, so full health
			// reaches 0 in about five seconds.
			val += Engine.Get().delta_time * GetDecreaseHealthRate();

			// The lower bound of -0.01 lets health settle just below zero, inside the first band.
			val = Mathf.Clamp(val,-0.01f,100f);

			Engine.Get().techHealth.objects[uid] = val;

		}

	}

	/// <summary>
	/// Also resets the stage flags, so a later drop in health shows smoke again from the right
	/// stage.
	/// </summary>
	public void stopSmoke() {
		isDead = false;
		bBrokenShown1 = false;
		bBrokenShown2 = false;
		bBrokenShown3 = false;


		if(fxSmokes != null) {
			foreach (var item in fxSmokes) {
				// Only effects that are still active are destroyed; the rest are just removed from
				// the list.
				if(item && item.activeSelf) {
					item.SetActive(false);
					DestroyObject(item);
				}
			}
			fxSmokes.Clear();
		}else {
			fxSmokes = new List<GameObject>();
		}
	}

	public void SetStatusByFloor(bool value) {
		_activeByFloor = value;
		if (_activeByFloor) {
			recoverSmokeState();
		} else {
			forceStopSmoke();
		}
	}

	/// <summary>
	/// Stops the smoke first and then sets the override, so Update does not spawn it again until
	/// recoverSmokeState runs.
	/// </summary>
	public void forceStopSmoke() {
		stopSmoke();
		overridingSmoke = true;
	}

	public void recoverSmokeState() {
		overridingSmoke = false;
	}

	/// <summary>
	/// Finds the active owned row of this save and group among items of model 0 and takes its
	/// item's price; a price of 0 becomes 100.
	/// </summary>
	public void loadPrice() {
		Technology_items technology_items = new Technology_items();
		technology_items.GetBySqlStatement("select * from technology_item where technology_item.model = {0};", 0);
		string[] ids = new string[technology_items.Count];

		for(int index = 0; index < technology_items.Count; index++) {
			ids[index] = ((Technology_item)technology_items[index]).Id.ToString();
		}
		string sIds = string.Join(",", ids);
		Technology_owneds technology_owneds = new Technology_owneds();
		// The item ids are joined into the IN list, for example "3,7,9".
		technology_owneds.GetBySqlStatement("select * from technology_owned where id_savegame = {0} and active = 1 and id_group = {1} and id_technology in (" + sIds + ")", Engine.GetSavegame(), GetGroup());

		var tItem = new Technology_item(((Technology_owned)technology_owneds[0]).Id_technology);

		price = ((DAOData.Technology_item)tItem).Price;
		if(price == 0) {
			price = 100;
		}
	}

	/// <summary>
	/// A new uid starts at 100 health with the engine's starting lifetime; only computers go on to
	/// load their saved row.
	/// </summary>
	public void initHealthStatus() {
		
		recoverSmokeState();
		
		//init dictionary position
		int uid = GetUniqueID();
		if(!Game.instance.GetEngine().techHealth.objects.ContainsKey(uid)) {
			Game.instance.GetEngine().techHealth.objects.Add(uid, 100);

			lifeTime = Game.instance.GetEngine().techHealth.startingLifetime;
			Game.instance.GetEngine().techHealth.lifeTimes.Add(uid, lifeTime);
		}

		if(!(this is TComputer)) {
			return;
		}

		Technology_items technology_items = new Technology_items();
		technology_items.GetBySqlStatement("select * from technology_item where technology_item.model = {0};", 0);
		string[] ids = new string[technology_items.Count];

		for(int index = 0; index < technology_items.Count; index++) {
			ids[index] = ((Technology_item)technology_items[index]).Id.ToString();
		}
		string sIds = string.Join(",", ids);
		Technology_owneds technology_owneds = new Technology_owneds();
		technology_owneds.GetBySqlStatement("select * from technology_owned where id_savegame = {0} and active = 1 and id_group = {1} and id_technology in (" + sIds + ")", Engine.GetSavegame(), GetGroup());

		//Y tb mejor que vida=0 le ponga un lifetime completo entonces

		//Si es cero entonces es q queremos reiniciar el objeto

		if(technology_owneds.Count == 0 || ((Technology_owned)technology_owneds[0]).Remaining_lifetime == 0)
		{
			//es q aun no esta comprado
			lifeTime = startingLifetime;
		} else {
			lifeTime = ((Technology_owned)technology_owneds[0]).Remaining_lifetime;
		}

		//necesito la vida de la BBDD

		if (technology_owneds.Count != 0)
		{
			// Saved health replaces the 100 seeded above; with no row, health stays 100 and idTech
			// stays -1.
			Game.instance.GetEngine().techHealth.objects[uid] = (float)((Technology_owned)technology_owneds[0]).Health;

		}
		else
		{
			Game.instance.GetEngine().techHealth.objects[uid] = 100;
			return;
		}

		idTech = ((Technology_owned) technology_owneds[0]).Id;

		var tItem = new Technology_item(((Technology_owned)technology_owneds[0]).Id_technology);

		price = ((DAOData.Technology_item)tItem).Price;
	}

	/// <summary>
	/// Writes current health, cut down to a whole number, and optionally lifeTime, to the active
	/// row, but only if that row is the one loaded at init; otherwise smoke is force-stopped and
	/// nothing is saved.
	/// </summary>
	public void saveNewHealthStatus(bool replaceLifetime = true) {
		Technology_items technology_items = new Technology_items();
		technology_items.GetBySqlStatement("select * from technology_item where technology_item.model = {0};",0);
		string[] ids = new string[technology_items.Count];

		for(int index = 0; index < technology_items.Count; index++) {
			ids[index] = ((Technology_item)technology_items[index]).Id.ToString();
		}
		string sIds = string.Join(",", ids);
		Technology_owneds technology_owneds = new Technology_owneds();
		technology_owneds.GetBySqlStatement("select * from technology_owned where id_savegame = {0} and active = 1 and id_group = {1} and id_technology in (" + sIds + ")", Engine.GetSavegame(), GetGroup());

		if(((Technology_owned)technology_owneds[0]).Id != idTech) {
			//no es lo mismo en el momento q terminamos q en el momento q guardamos...
			forceStopSmoke();
			return;
		}

		// Repair passes false, so the saved remaining lifetime is kept.
		if(replaceLifetime) {
			((Technology_owned)technology_owneds[0]).Remaining_lifetime = lifeTime;
		}

		int uid = GetUniqueID();

		((Technology_owned)technology_owneds[0]).Health = (long) Game.instance.GetEngine ().techHealth.objects[uid];

		((Technology_owned)technology_owneds[0]).Save ();

	}

	/// <summary>
	/// Health change per second of use; a negative value means wear, and subclasses override it.
	/// </summary>
	protected virtual float GetDecreaseHealthRate() {
		return -20.0f;
	}

	/// <summary>
	/// Sets health to 100 and saves it, keeping the saved lifetime; no money is spent here.
	/// </summary>
	public void Repair()
	{
		float multiplier = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);
		Game.instance.GetEngine().techHealth.objects[GetUniqueID()] = 100;
		saveNewHealthStatus(false);
	}

	/// <summary>
	/// Costs price times (1 + perk): a price of 100 with a perk of 0.2 costs 120. If SpendMoney
	/// fails, nothing changes.
	/// </summary>
	public void Replace()
	{
		float multiplier = 1 + Game.instance.GetEngine().lifeObjectives.GetPerkPowerup(LifeObjectivesDAO.Recompensas.ShopPrices);

		if(Game.instance.GetEngine().SpendMoney(price*multiplier)) {
			Game.instance.GetEngine().techHealth.objects[GetUniqueID()] = 100;
			lifeTime = startingLifetime;
			saveNewHealthStatus();
			Game.instance.GetEngine().save();
		}

	}

	/// <summary>
	/// Lets smoke appear again after OnDisable suppressed it.
	/// </summary>
	void OnEnable() {
		recoverSmokeState();
	}

	void OnDisable() {
		// Destroys current smoke and keeps new smoke suppressed until OnEnable.
		forceStopSmoke();

		if(fxSmokes == null) {
			return;
		}

		foreach (GameObject fx in fxSmokes)
		{
			if(fx != null)
			{
				Debug.Log("FX : "+fx.name);
				fx.SetActive(false);
			}

		}

		bBrokenShown1 = false;
		bBrokenShown2 = false;
		bBrokenShown3 = false;

		fxSmokes.Clear();


	}

	/// <summary>
	/// Returns no camera by default; subclasses override it.
	/// </summary>
	public virtual CameraWebCamRealtimeRT GetCameraWebcamController()
	{
		return null;
	}

	/// <summary>
	/// The queue key is the group, plus 10 for computers (group 2 gives key 12). The four queue
	/// methods must build the same key.
	/// </summary>
	public void AddToUseQueue(PlayerStateManager pmanager)
	{
		int group = GetGroup();

		if(this is TComputer)
		{
			group = group + 10;
		}


		Game.instance.AddToUseQueue(group, pmanager);


	}


	public PlayerStateManager NextUser()
	{
		int group = GetGroup();

		if (this is TComputer)
		{
			group = group + 10;
		}

		return Game.instance.NextUser(group);
	}

	public bool IsNextUser(PlayerStateManager pmanager)
	{
		int group = GetGroup();

		if (this is TComputer)
		{
			group = group + 10;
		}
		
		return Game.instance.IsNextUser(group, pmanager);
	}

	public void RemoveFromQueue(PlayerStateManager pmanager)
	{
		int group = GetGroup();

		if (this is TComputer)
		{
			group = group + 10;
		}

		Game.instance.RemoveFromQueue(group, pmanager);
	}


}
