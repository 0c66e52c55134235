using UnityEngine;

public class AI_Segurata : AI_Base
{
	public enum ObjectiveType
	{
		NumFollowers = 0,
		HaveConsole = 1,
		HaveGamesForConsole = 2
	}

	public PlayerStateManager myVIP;

	private bool wantedRotationReached = true;

	private bool backToStartingRotation = true;

	/// <summary>
	/// Its meaning depends on objective: the minimum subscriber count for NumFollowers, and a
	/// platform id for the other two.
	/// </summary>
	public int valueObjective;

	/// <summary>
	/// Despite the name, this holds a forward direction, which is turned back into a rotation with
	/// LookRotation.
	/// </summary>
	private Vector3 startingRotation;

	public ObjectiveType objective;

	public bool mayTalkWithClient;

	private bool hasAllowedTalk;

	public override void Init()
	{
		base.Init();
		startingRotation = base.transform.forward;
	}

	private void Update()
	{
		if (Game.instance.loading || hasAllowedTalk)
		{
			return;
		}
		// The verdict is shown only on the frame when RotateUpdate reports the turn is done.
		if (!wantedRotationReached && manager.currentState.RotateUpdate(Quaternion.LookRotation(Game.instance.player[0].transform.position - base.transform.position)))
		{
			wantedRotationReached = true;
			Invoke("RotateBack", 2.5f);
			if (mayTalkWithClient)
			{
				// The key is built from the enum name, so NumFollowers gives
				// "segurata_yes_NumFollowers", and the placeholder is filled below.
				string text = "segurata_yes_" + objective;
				if (objective == ObjectiveType.HaveConsole)
				{
					DAO.Gaming_platform obj = new DAO.Gaming_platform(valueObjective);
					string literal = GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(obj.Id));
					text = LocaleManager.getLiteral(text, "name", literal);
				}
				else if (objective == ObjectiveType.HaveGamesForConsole)
				{
					DAO.Gaming_platform obj = new DAO.Gaming_platform(valueObjective);
					string literal = GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(obj.Id));
					text = LocaleManager.getLiteral(text, "name", literal);
				}
				else if (objective == ObjectiveType.NumFollowers)
				{
					text = LocaleManager.getLiteral(text, "n", LocaleManager.formatNumber(valueObjective));
				}
				UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("segurata_yes"), text, AssetsLoader.images["Other/segurata_face"].sprite, null, 8f);
				manager.AnimatorSetTrigger("security_pass");
				// Set only when the player is allowed; it stops Update, so the turn back queued by
				// RotateBack is never carried out.
				hasAllowedTalk = true;
			}
			else
			{
				string text2 = "segurata_no_desc_" + objective;
				if (objective == ObjectiveType.HaveConsole || objective == ObjectiveType.HaveGamesForConsole)
				{
					DAO.Gaming_platform obj2 = new DAO.Gaming_platform(valueObjective);
					string literal2 = GamingGameLibraryDAO.getConsoleFullName(GamingPlatformDAO.GetConsoleEnumName(obj2.Id));
					text2 = LocaleManager.getLiteral(text2, "name", literal2);
				}
				else if (objective == ObjectiveType.NumFollowers)
				{
					text2 = LocaleManager.getLiteral(text2, "n", LocaleManager.formatNumber(valueObjective));
				}
				UIController.instance.ShowGenericPopupHomo(LocaleManager.getLiteral("segurata_no"), text2, AssetsLoader.images["Other/segurata_face"].sprite, null, 8f);
				manager.AnimatorSetTrigger("security_stop");
			}
		}
		else if (!backToStartingRotation && manager.currentState.RotateUpdate(Quaternion.LookRotation(startingRotation)))
		{
			backToStartingRotation = true;
		}
	}

	private void RotateBack()
	{
		backToStartingRotation = false;
	}

	public bool SecurityBreach(Transform vip)
	{
		bool flag = false;
		if (objective == ObjectiveType.NumFollowers)
		{
			// Example: with valueObjective 1000 and 999 subscribers, flag is false, so talking is
			// refused and the method returns true.
			flag = ChannelDAO.total_subscribers >= valueObjective;
		}
		else if (objective == ObjectiveType.HaveConsole)
		{
			DAO.Gaming_platforms_owneds platformsOwned = GamingPlatformDAO.GetPlatformsOwned();
			foreach (DAO.Gaming_platforms_owned item in platformsOwned)
			{
				if (item.Id_platform == valueObjective)
				{
					flag = true;
					break;
				}
			}
		}
		else if (objective == ObjectiveType.HaveGamesForConsole)
		{
			flag = GamingGamesOwnedDAO.HasGameForConsole(valueObjective);
		}
		mayTalkWithClient = flag;
		wantedRotationReached = false;
		// Returns true when the objective is not met.
		return !flag;
	}
}
