/*
 * Gives this character a random avatar once avatar data has preloaded, then combines it at size
 * 512.
 */
using UnityEngine;

public class MakeRandomPlayer : MonoBehaviour {

	void Start ()
	{
		PlayerCustomizer c = this.GetComponent<PlayerCustomizer>();
		AvatarCombination.instance.PreloadData(
			delegate()
			{
                
				c.Customize(
					AvatarData.CreateRandom(),
						delegate() {
							c.CombineCurrent(true, 512);
						});
			});
	}
}
