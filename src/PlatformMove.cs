using UnityEngine;
using System.Collections;

/// <summary>
/// A platform that gives way once the player jumps off it: it moves by moveBy over speed seconds.
/// </summary>
public class PlatformMove : MonoBehaviour {
	public enum PlatformMoveState { Waiting, MovingAfterJump, Moved }
	public PlatformMoveState platformMoveState;
	public float speed = 2f;
	public Vector3 moveBy = new Vector3(0, -5, 0);
	/// <summary>
	/// The player stands on the platform while within this distance of its centre.
	/// </summary>
	public float halfWidth = 2f;

	void OnEnable() {
		EventManager.onPlayerJump += OnJump;
	}

	void OnDisable() {
		EventManager.onPlayerJump -= OnJump;
	}

	void OnJump(bool repeated) {
		if (platformMoveState == PlatformMoveState.Waiting && Mathf.Abs(PlayerInfo.position.x - transform.position.x) <= halfWidth) {
			StartCoroutine(Move_Coroutine());
		}
	}

	IEnumerator Move_Coroutine() {
		platformMoveState = PlatformMoveState.MovingAfterJump;
		Vector3 from = transform.position;
		float lerpTime = 0;
		while (lerpTime < speed) {
			lerpTime += Time.deltaTime;
			transform.position = Vector3.LerpUnclamped(from, from + moveBy, Mathf.Clamp01(lerpTime / speed));
			yield return null;
		}
		platformMoveState = PlatformMoveState.Moved;
	}
}
