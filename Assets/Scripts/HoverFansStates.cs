/*
 * Before the delayed show, copies each fan state object's active flag onto the hover object at the
 * same index.
 */
using UnityEngine;

public class HoverFansStates : NewHover {

    public GameObject[] fanStates;
    public GameObject[] fanStatesHovers;

    public override void ActiveHover()
    {
        for(int i = 0; i < fanStatesHovers.Length; i++)
        {
            fanStatesHovers[i].SetActive(fanStates[i].activeSelf);
        }

        base.ActiveHover();
    }
}
