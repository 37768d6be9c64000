using UnityEngine;

/// <summary>
/// An object that works only near the player; VisibleObjectsManager tells it each frame.
/// </summary>
public interface IVisualizable {
	Vector2 TransformPosition { get; }
	void ObjectIsVisible();
	void ObjectIsInvisilbe();
}
