using UnityEngine;

public class AI_ProYoutuber : AI_Base
{
    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// Returns true when the guard turns the caller away, or when no guard is present.
    /// </summary>
    public bool CallSecurity()
    {
        PlayerStateManager playerStateManager = Game.instance.friends.Find((PlayerStateManager f) => f.isSegurata);
        if (playerStateManager != null)
        {
            return playerStateManager.GetComponent<AI_Segurata>().SecurityBreach(base.transform);
        }
        return true;
    }
}
