using UnityEngine;

/// <summary>
/// Starts every child animation and then applies the result-based UI changes.
/// </summary>
public class PlayEndMenuAnimationUI : MonoBehaviour {
    IAnimatedUI[] animations;
    IChangeUI[] changeUI;
	// Use this for initialization
	void Awake () {

        animations = GetComponentsInChildren<IAnimatedUI>();

        changeUI = GetComponentsInChildren<IChangeUI>();
    }
	
	void Start () {
        foreach (IAnimatedUI animation in animations)
        {
           
            animation.PlayAnimation();
        }

        //last level on Awake don't have WinManager.buildIndex calculated. So we have to move it to start;
        foreach (IChangeUI change in changeUI)
        {
            change.ChangeUI();
        }
    }
}
