using UnityEngine;
using System.Collections;

/// <summary>
/// Travels to its end point over moveDuration seconds and back again, for as long as it lives.
/// </summary>
public class MovingEnemy : MonoBehaviour {
	public Vector3 endOffset = new Vector3(0, 3, 0);
	public float moveDuration = 1.5f;
	public bool movingToEndPos;

	IEnumerator Start() {
		Vector3 start = transform.localPosition;
		while (true) {
			movingToEndPos = true;
			yield return StartCoroutine(Move_Coroutine(start, start + endOffset));
			movingToEndPos = false;
			yield return StartCoroutine(Move_Coroutine(start + endOffset, start));
		}
	}

	IEnumerator Move_Coroutine(Vector3 from, Vector3 to) {
		float lerpTime = 0;
		while (lerpTime < moveDuration) {
			lerpTime += Time.deltaTime;
			transform.localPosition = Vector3.LerpUnclamped(from, to, Mathf.Clamp01(lerpTime / moveDuration));
			yield return null;
		}
	}
}
