using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Mini mission a black-market seller asks for before selling: meet, talk or dance with people,
/// ask for a date, raise relations or score points in the mini-game. It counts the progress
/// through PlayerStateManager's static events.
/// </summary>
public class EventMiniGameController
{
	public enum MinigameType
	{
		MeetSomeone,
		TalkWith,
		DanceWith,
		AskDate,
		IncreaseRelation,
		IncreaseToFriend,
		PlayeMinigame
	}

	public MinigameType type;
	/// <summary>
	/// Different people needed, or points in the mini-game.
	/// </summary>
	public int objective;
	public int progress;
	public PlayerTalkState.ETalkSubject subject;

	// youtubers already counted, so that each one counts once
	private List<int> counted = new List<int>();

	public void SetupMinigame(MinigameType _type, int _objective)
	{
		Unsubscribe();
		type = _type;
		objective = _objective;
		progress = 0;
		counted.Clear();
		Subscribe();
	}

	/// <summary>
	/// A random people mission (only the consoles and games stalls ask for the mini-game).
	/// </summary>
	public void GenerateRandom()
	{
		MinigameType t = (MinigameType)Random.Range(0, (int)MinigameType.PlayeMinigame);
		int n = 1;
		if (t == MinigameType.MeetSomeone || t == MinigameType.TalkWith)
			n = Random.Range(2, 5);
		else if (t == MinigameType.DanceWith || t == MinigameType.IncreaseRelation)
			n = Random.Range(1, 3);
		SetupMinigame(t, n);
	}

	public bool IsComplete()
	{
		return progress >= objective;
	}

	public string GetMiniMisisonName()
	{
		return LocaleManager.getLiteral("_minimission_" + type.ToString(), "num", objective.ToString());
	}

	private void Subscribe()
	{
		switch (type)
		{
		case MinigameType.MeetSomeone: PlayerStateManager.event_MetWithSomeone += OnPerson; break;
		case MinigameType.TalkWith: PlayerStateManager.event_TalkedWith += OnPerson; break;
		case MinigameType.DanceWith: PlayerStateManager.event_DancedWith += OnPerson; break;
		case MinigameType.AskDate: PlayerStateManager.event_AskedDate += OnPerson; break;
		case MinigameType.IncreaseRelation: PlayerStateManager.event_IncreasedRelation += OnPerson; break;
		case MinigameType.IncreaseToFriend: PlayerStateManager.event_IncreaseToFriend += OnPerson; break;
		case MinigameType.PlayeMinigame: PlayerStateManager.event_MinigameCompleteWithScore += OnScore; break;
		}
	}

	private void Unsubscribe()
	{
		PlayerStateManager.event_MetWithSomeone -= OnPerson;
		PlayerStateManager.event_TalkedWith -= OnPerson;
		PlayerStateManager.event_DancedWith -= OnPerson;
		PlayerStateManager.event_AskedDate -= OnPerson;
		PlayerStateManager.event_IncreasedRelation -= OnPerson;
		PlayerStateManager.event_IncreaseToFriend -= OnPerson;
		PlayerStateManager.event_MinigameCompleteWithScore -= OnScore;
	}

	private void OnPerson(int id_youtuber)
	{
		if (counted.Contains(id_youtuber))
			return;
		counted.Add(id_youtuber);
		progress++;
		if (IsComplete())
			Unsubscribe();
	}

	private void OnScore(int score)
	{
		if (score > progress)
			progress = score;
		if (IsComplete())
			Unsubscribe();
	}
}
