using UnityEngine;
using System.Collections;

/// <summary>
/// Travels to its end point over moveDuration seconds and back again, for as long as it lives. It
/// moves the object by its own change each frame, so another motion of the object adds to it.
/// </summary>
public class MovingEnemy : MonoBehaviour {
	public Vector3 endOffset = new Vector3(0, 3, 0);
	public float moveDuration = 1.5f;
	public bool movingToEndPos;

	IEnumerator Start() {
		while (true) {
			movingToEndPos = true;
			yield return StartCoroutine(Move_Coroutine(Vector3.zero, endOffset));
			movingToEndPos = false;
			yield return StartCoroutine(Move_Coroutine(endOffset, Vector3.zero));
		}
	}

	IEnumerator Move_Coroutine(Vector3 from, Vector3 to) {
		float lerpTime = 0;
		Vector3 moved = from;
		while (lerpTime < moveDuration) {
			lerpTime += Time.deltaTime;
			Vector3 next = Vector3.LerpUnclamped(from, to, Mathf.Clamp01(lerpTime / moveDuration));
			transform.localPosition += next - moved;
			moved = next;
			yield return null;
		}
	}
}
