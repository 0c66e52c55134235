/*
 * Base of the player state machine, holding the owning PlayerStateManager and virtual enter,
 * update and exit hooks. Subclasses also get helpers: readiness checks against the animator's idle
 * tag and facing direction, a smoothed turn toward a wanted rotation that feeds turn speed to the
 * animator, and a check whether a PC's group is busy rendering or uploading.
 */
using UnityEngine;

public class BasePlayerState {

	public PlayerStateManager manager;
    /// <summary>
    /// Yaw saved at enter and at each base update; RotateUpdate divides the change since then by
    /// deltaTime to get turn speed.
    /// </summary>
    private float lastRotationY;

    public BasePlayerState(PlayerStateManager _manager) {
		manager = _manager;
	}

	public virtual void OnUpdate() {
        lastRotationY = manager.transform.eulerAngles.y;
    }

    public virtual void OnEnterState()
    {
        lastRotationY = manager.transform.eulerAngles.y;
    }

	public virtual void OnExitState() {
		
	}

	/// <summary>
	/// True if any video maker in Engine.Get().videoMaker is Rendering or Uploading on the same PC
	/// group as wantedPc.
	/// </summary>
	protected bool IsComputerRenderingOrUploading(TComputer wantedPc)
    {
		bool rendering = false;

		foreach (VideoMaker v in Engine.Get().videoMaker) {
			if (v != null) {
				if (v.status == VideoMaker.EState.Rendering || v.status == VideoMaker.EState.Uploading) {
					if (wantedPc.GetGroup () == (int)v.data.Id_group_pc) {
						rendering = true;
						break;
					}
				}
			}
		}
		return rendering;
	}

	/// <summary>
	/// Ready only when idle and not transitioning. When a target is given and the player is not
	/// seated, the player must also face it with a dot of at least 0.95, about 18 degrees off.
	/// </summary>
	public bool ReadyToStartAnimation(PlayerStateManager targetPlayer = null) {
		AnimatorStateInfo info = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        bool rotated = true;

        if (targetPlayer != null && !info.IsTag("butaca_idle"))
        {
            Vector3 distToTarget = targetPlayer.transform.position - manager.transform.position;
            distToTarget.y = 0;
            float lookingDot = Vector3.Dot(manager.transform.forward, distToTarget.normalized);            
            rotated = lookingDot >= 0.95f;
        }
        
        return info.IsTag("idle") && !manager.root_animator_player.IsInTransition(0) && rotated;
	}

    public bool ReadyToStartDuo()
    {
        AnimatorStateInfo info = manager.root_animator_player.GetCurrentAnimatorStateInfo(0);

        bool rotated = true;

        
        // Same idle check, plus the current state's enum name must contain "Duo".
        return info.IsTag("idle") && !manager.root_animator_player.IsInTransition(0) && rotated && manager.currentStateEnum.ToString().Contains("Duo");

    }

    /// <summary>
    /// Lerps at deltaTime times 4 and reports done once the quaternion dot exceeds 0.99. Otherwise
    /// yaw speed is computed, for example 3 degrees over 0.02 s gives 150 per second, and smoothed
    /// into the animator's "velx".
    /// </summary>
    public bool RotateUpdate(Quaternion wantedRotation)
    {
        manager.transform.rotation = Quaternion.Lerp(manager.transform.rotation, wantedRotation, Time.deltaTime * 4f);

        float rotationDot = Quaternion.Dot(Quaternion.LookRotation(manager.transform.forward), wantedRotation);

        if (rotationDot > 0.99f)
        {
            return true;
        }

        float rotationSpeed = (manager.transform.eulerAngles.y - lastRotationY)/Time.deltaTime;
        manager.root_animator_player.SetFloat("velx", Mathf.Lerp(manager.root_animator_player.GetFloat("velx"), rotationSpeed, Time.deltaTime * 6f));

        
        return false;
    }
}
