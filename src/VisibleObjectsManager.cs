using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each frame tells every registered object whether it is near the player: visible from
/// invisibleValue behind the player to visibleValue ahead of it, invisible elsewhere.
/// </summary>
public class VisibleObjectsManager : MonoBehaviour {
	public static List<IVisualizable> iVisualizable = new List<IVisualizable>();
	public static float visibleValue = 30f;
	public static float invisibleValue = 10f;

	void Update() {
		// Objects of a scene that is gone are dropped.
		iVisualizable.RemoveAll(o => (o as Object) == null);
		float playerX = PlayerInfo.position.x;
		foreach (IVisualizable o in iVisualizable.ToArray()) {
			float ahead = o.TransformPosition.x - playerX;
			if (ahead >= 0 ? ahead <= visibleValue : -ahead <= invisibleValue) {
				o.ObjectIsVisible();
			} else {
				o.ObjectIsInvisilbe();
			}
		}
	}
}
