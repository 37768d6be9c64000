/// <summary>
/// A part of the end menu that changes with the result of the level.
/// </summary>
public interface IChangeUI {
	void ChangeUI();
}
