/*
 * Collects the IAnimatedUI components on this object and its children in Awake and starts each
 * animation in Start.
 */
using UnityEngine;

public class PlayInitSceneAnimation : MonoBehaviour {
    IAnimatedUI[] animations;

    void Awake () {
        // By default GetComponentsInChildren skips inactive children, so their animations are not
        // played.
        animations = GetComponentsInChildren<IAnimatedUI>();
    }

    void Start () {
        foreach (IAnimatedUI animation in animations)
        {
            animation.PlayAnimation();
        }
    }
}
