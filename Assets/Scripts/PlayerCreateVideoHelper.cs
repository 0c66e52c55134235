using UnityEngine;

/// <summary>
/// Takes the character to the place of each phase of its video (think, record, edit) with the
/// create-video order, and leaves that phase's action as its next action; the object's state
/// starts it (JumpState) on arrival.
/// </summary>
public static class PlayerCreateVideoHelper
{
	/// <summary>
	/// Thinking the video: seated at the video's computer if it is complete; otherwise standing.
	/// </summary>
	public static void GoThink(PlayerStateManager player)
	{
		if (player == null)
			return;
		VideoMaker video = Engine.Get().GetCurrentWorkingVideo(player.youtuber.GetID());
		TComputer computer = GetComputer(video);
		if (computer != null && Game.instance.IsPCGroupComplete(computer.GetGroup()))
			Go(player, computer, EPlayerStates.PS_ComputerUse, EPlayerActions.PA_UseComputer);
		else
			Go(player, null, EPlayerStates.PS_StandThink, EPlayerActions.PA_StandThink);
		player.youtuber.SetFutureAction(YoutuberController.YoutuberAction.Thinking);
	}

	/// <summary>
	/// Recording: the vlog wherever it is, the unboxing at the box, the music with the guitar and
	/// the games on the device of their platform in the video's group; the rest, at the computer.
	/// </summary>
	public static void GoRecord(PlayerStateManager player)
	{
		if (player == null)
			return;
		VideoMaker video = Engine.Get().GetCurrentWorkingVideo(player.youtuber.GetID());

		if (video.videoType == VideoMaker.VideoType.Vlog)
		{
			Go(player, null, EPlayerStates.PS_RecordVlog, EPlayerActions.PA_RecordVlog);
		}
		else if (video.videoType == VideoMaker.VideoType.Game_Unboxing)
		{
			Go(player, Game.instance.tObjects.Find(o => o is TBoxGift), EPlayerStates.PS_BoxOpen, EPlayerActions.PA_BoxOpen);
		}
		else
		{
			TObject guitar = null;
			if (video.channelType == ChannelDAO.ChannelType.Music)
				guitar = Game.instance.tObjects.Find(o => o is TActionObject && !string.IsNullOrEmpty((o as TActionObject).literalName) && (o as TActionObject).literalName.ToLower().Contains("guitar"));

			TGenericConsole device = null;
			if (video.game != null)
			{
				GamingPlatformDAO.GamingPlatform platform = (GamingPlatformDAO.GamingPlatform)video.game.Id_platform;
				device = Game.instance.tObjects.Find(o => o is TGenericConsole && (o as TGenericConsole).platform == platform && o.GetGroup() == video.data.Id_group_pc) as TGenericConsole;
			}

			// An automatic video records by itself, with each device's Auto states.
			bool auto = video.data.Automatic > 0;
			if (guitar != null)
				Go(player, guitar, EPlayerStates.PS_GuitarUse, EPlayerActions.PA_UseGuitar);
			else if (auto && device is TConsole)
				Go(player, device, EPlayerStates.PS_ConsolePlayAuto, EPlayerActions.PA_ConsolePlayAuto);
			else if (auto && device is TPortable)
				Go(player, device, EPlayerStates.PS_PortablePlayAuto, EPlayerActions.PA_PortablePlayAuto);
			else if (auto && device is TTablet)
				Go(player, device, EPlayerStates.PS_TabletPlayAuto, EPlayerActions.PA_TabletPlayAuto);
			else if (auto && !(device is TMobile))
				Go(player, device != null ? device : GetComputer(video), EPlayerStates.PS_ComputerPlayAuto, EPlayerActions.PA_ComputerPlayAuto);
			else if (device is TConsole)
				Go(player, device, EPlayerStates.PS_ConsoleUse, EPlayerActions.PA_UseConsole);
			else if (device is TPortable)
				Go(player, device, EPlayerStates.PS_UsePortable, EPlayerActions.PA_UsePortable);
			else if (device is TTablet)
				Go(player, device, EPlayerStates.PS_UseTablet, EPlayerActions.PA_UseTablet);
			else if (device is TMobile)
				Go(player, device, EPlayerStates.PS_UseMobile, EPlayerActions.PA_UseMobile);
			else
				Go(player, device != null ? device : GetComputer(video), EPlayerStates.PS_ComputerUse, EPlayerActions.PA_UseComputer);
		}
		player.youtuber.SetFutureAction(YoutuberController.YoutuberAction.Recording);
	}

	/// <summary>
	/// Editing: at the video's computer; stopping the recording there goes on to editing. An
	/// automatic video edits by itself (PS_ComputerUseAuto).
	/// </summary>
	public static void GoEdit(PlayerStateManager player)
	{
		if (player == null)
			return;
		VideoMaker video = Engine.Get().GetCurrentWorkingVideo(player.youtuber.GetID());
		if (video.data.Automatic > 0)
			Go(player, GetComputer(video), EPlayerStates.PS_ComputerUseAuto, EPlayerActions.PA_ComputerUseAuto);
		else
			Go(player, GetComputer(video), EPlayerStates.PS_ComputerUse, EPlayerActions.PA_UseComputer);
		player.youtuber.SetFutureAction(YoutuberController.YoutuberAction.StopRecording);
	}

	/// <summary>
	/// The computer of the group the video is made with.
	/// </summary>
	private static TComputer GetComputer(VideoMaker video)
	{
		return Game.instance.tObjects.Find(o => o is TComputer && o.GetGroup() == video.data.Id_group_pc) as TComputer;
	}

	private static void Go(PlayerStateManager player, TObject target, EPlayerStates state, EPlayerActions action)
	{
		if (player.currentOrderQueue == null)
			player.currentOrderQueue = new OrderQueue(EOrderActions.OA_CreateVideo, player);
		player.currentOrderQueue.targetObject = target;
		player.currentOrderQueue.wantedState = state;
		player.currentAction = action;
	}
}
