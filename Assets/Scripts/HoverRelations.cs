/*
 * Activates at most one relation icon in the hover, chosen by relationYoutuber, and then starts
 * the delayed show.
 */
using UnityEngine;

public class HoverRelations : NewHover {

    public int relationYoutuber;
    public GameObject[] relationTypes;

    public override void ActiveHover()
    {
        for (int i = 0; i < relationTypes.Length; i++)
            relationTypes[i].SetActive(false);

        // Values 0 to 3 map to the same index. 4 maps to index 6 and 5 to index 4. 6 and 8 share
        // index 5, and 7 maps to index 7. Any other value leaves every icon hidden.
        if (relationYoutuber == 0)
            relationTypes[0].SetActive(true);
        else if (relationYoutuber == 1)
            relationTypes[1].SetActive(true);
        else if (relationYoutuber == 2)
            relationTypes[2].SetActive(true);
        else if (relationYoutuber == 3)
            relationTypes[3].SetActive(true);
        else if (relationYoutuber == 5)
            relationTypes[4].SetActive(true);
        else if (relationYoutuber == 6 || relationYoutuber == 8)
            relationTypes[5].SetActive(true);
        else if (relationYoutuber == 4)
            relationTypes[6].SetActive(true);
        else if (relationYoutuber == 7)
            relationTypes[7].SetActive(true);

        base.ActiveHover();
    }
}
