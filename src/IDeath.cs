/// <summary>
/// A part of a death effect, played when the player dies that death.
/// </summary>
public interface IDeath {
	void PlayAnimation();
}
