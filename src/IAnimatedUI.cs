/// <summary>
/// A menu animation that its screen starts.
/// </summary>
public interface IAnimatedUI {
	void PlayAnimation();
}
