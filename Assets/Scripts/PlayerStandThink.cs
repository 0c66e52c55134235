using UnityEngine;

/// <summary>
/// Shows the player standing and thinking with a notebook in the left hand and a pen in the right.
/// Both come from the item factory and are returned on exit. Once the think idle animation plays, a
/// matching Thinking step advances the youtuber. A manual video also opens the planning screen. Any
/// other action returns the player to Idle.
/// </summary>
public class PlayerStandThink : BasePlayerState
{
	public PlayerStandThink(PlayerStateManager m) : base(m){}
	BipedBones bipedBones;
	GameObject goLlibreta;
	GameObject goBoli;
	public override void OnEnterState()
	{
        manager.AnimatorSetTrigger("stand_think");

		goLlibreta = Game.instance.itemsAssigner.GetFactoryItem("llibreta");
		goBoli = Game.instance.itemsAssigner.GetFactoryItem("boli");

		bipedBones = manager.customizer.smc.root.GetComponent<BipedBones>();
		// Parented to hand bones so the props follow the animation. The fixed local offsets and
		// rotations place them in each hand, and scale is reset to one.
		goLlibreta.transform.SetParent(bipedBones.handBoneL);
		
		goLlibreta.transform.localPosition = new Vector3(-0.044f, 0.025f, -0.041f);
		goLlibreta.transform.localRotation = Quaternion.Euler(new Vector3(346.544f,333.2473f,276.6905f));
		goLlibreta.transform.localScale = Vector3.one;
        goBoli.transform.SetParent(bipedBones.handBoneR);
		goBoli.transform.localPosition = new Vector3(-0.0392f,-0.0486f,0.0773f);
		goBoli.transform.localRotation = Quaternion.Euler(new Vector3(33.68394f,19.4819f,11.10043f));
		goBoli.transform.localScale = Vector3.one;

	}
	
	public override void OnExitState()
	{
        // Both props go back to the factory on exit.
        Game.instance.itemsAssigner.DisposeFactoyItem(goLlibreta);
        Game.instance.itemsAssigner.DisposeFactoyItem(goBoli);

	}

	public override void OnUpdate()
	{

		AnimatorStateInfo animatorStateInfo = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

		// Nothing is checked until the think idle animation is fully entered, so the state cannot
		// leave during the walk-in.
		if (animatorStateInfo.IsTag("think_idle") && !manager.root_animator_player.IsInTransition(0))
		{
			if(manager.currentAction == EPlayerActions.PA_StandThink)	{

				if (manager.youtuber.nextAction == YoutuberController.YoutuberAction.Thinking) {
				
					manager.youtuber.JumpState(YoutuberController.YoutuberAction.Thinking);
					// A manual video is thought on the planning screen, as at the computer.
					VideoMaker video = Engine.Get().GetCurrentWorkingVideo(manager.youtuber.GetID());
					if (video != null && video.data.Automatic == 0)
					{
						// Sets the video as the engine's current working video before opening the
						// planning screen.
						Engine.Get().currentWorkingVideoMaker = video;
						UIController.instance.ShowScreen(UIController.EPopup.VideoPlanning);
					}
				}
			}
			else
			{
				manager.ChangeState(EPlayerStates.PS_Idle);
			}
		}
	}
}
