/// <summary>
/// A screen whose list can be scrolled a step down or up.
/// </summary>
public interface IScrollable
{
	void ScrollDown();
	void ScrollUp();
}
