/// <summary>
/// Elemento que Game pausa y reanuda (Game.AddPausableElement, Game.Pause, Game.Resum).
/// </summary>
public interface IPausable
{
	void OnPause();
	void OnResum();
}
