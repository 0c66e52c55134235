// Some files name the enum OrderActions.EOrderActions and most just EOrderActions: the
// namespace is used throughout the project.
global using OrderActions;

namespace OrderActions
{
	/// <summary>
	/// Order added to the queue (OrderQueue). OA_AskParty has the same value as
	/// FriendData.EFriendActions.InviteParty (14): TPlayer compares npc_cross_actions' action with it.
	/// </summary>
	public enum EOrderActions
	{
		OA_None,
		OA_WalkTo,
		OA_CreateVideo,
		OA_WaitVideo,
		OA_Eat,
		OA_Rest,
		OA_Study,
		OA_Course,
		OA_GoExam,
		OA_Job,
		OA_Shop,
		OA_Mobile,
		OA_Collection,
		OA_ChangeAppearance,
		OA_AskParty,
		OA_Talk,
		OA_ChatWithFriend,
		OA_AskDate,
		OA_AskEngage,
		OA_AskRelation,
		OA_AskCollaboration,
		OA_Flirt,
		OA_Kiss,
		OA_SuperKiss,
		OA_Hug,
		OA_Gift,
		OA_Dance,
		OA_BreakCol,
		OA_BreakRel,
		OA_GoParty,
		OA_PartyInvite,
		OA_ClothingPreparty,
		OA_VideoOutside,
		OA_BoxOpen,
		OA_Repair,
		OA_Recreativa,
		OA_PhotocallEnter,
		OA_PhotocallExit,
		OA_Pose
	}
}
