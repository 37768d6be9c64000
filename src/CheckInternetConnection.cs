using UnityEngine;

/// <summary>
/// Keeps the device's internet state current; the banner waits for a connection.
/// </summary>
public class CheckInternetConnection : MonoBehaviour {
	public enum InternetConnection { Disconected, Connected }
	public InternetConnection internetConnection;

	void Update() {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			internetConnection = InternetConnection.Disconected;
		} else {
			internetConnection = InternetConnection.Connected;
		}
	}
}
