// Stand-in for the UnityEngine engine's UI (not available here): texts and images keep what they
// show; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
		public virtual Texture mainTexture { get { return null; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		string _text = "";
		public virtual string text { get { return _text; } set { _text = value ?? ""; } }
		public FontStyle fontStyle;
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		float _fillAmount = 1f;
		// Kept between 0 and 1, as in the engine.
		public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
		public override Texture mainTexture { get { return sprite != null ? sprite.texture : null; } }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
		public override Texture mainTexture { get { return texture; } }
	}
}

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}
