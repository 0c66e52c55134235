/// <summary>
/// Element that Game pauses and resumes (Game.AddPausableElement, Game.Pause, Game.Resum).
/// </summary>
public interface IPausable
{
	void OnPause();
	void OnResum();
}
