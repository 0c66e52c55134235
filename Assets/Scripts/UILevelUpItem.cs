using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reward slot of the level-up popup: the reward's image, the count on its badge (the badge is
/// textNum's parent) and the texts above, below and beside it.
/// </summary>
public class UILevelUpItem : MonoBehaviour
{
	public Image image;
	public Text textNum;
	public Text textup;
	public Text textDown;
	public Text textExtra;
}
