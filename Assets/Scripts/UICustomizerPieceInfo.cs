using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Info row of CharacterCustomizerTest: one per piece type, its label shows the piece's model,
/// variation and colour.
/// </summary>
public class UICustomizerPieceInfo : MonoBehaviour
{
	public Text label;
}
