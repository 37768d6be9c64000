/*
 * Starts the game service connection in Start and, while enabled, routes player connect and
 * disconnect events to empty handlers.
 */
using UnityEngine;

public class GameServiceManager : MonoBehaviour {
	
	
	private void OnEnable() {
		UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
		UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;

	}
	
	private void OnDisable() {
		UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
		UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;

	}
	
	/// <summary>
	/// Awake runs before OnEnable subscribes, so an earlier connection would otherwise never reach
	/// OnPlayerConnected.
	/// </summary>
	void Awake() {
		if (UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
			OnPlayerConnected();
		}
	}
	
	
	void Start() {
		UM_GameServiceManager.Instance.Connect();
	}
	
	
	void OnPlayerConnected() {
	}
	
	void OnPlayerDisconnected() {
	}
}
