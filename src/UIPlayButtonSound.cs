using UnityEngine;

/// <summary>
/// Plays a menu sound for the controls on its object.
/// </summary>
public class UIPlayButtonSound : MonoBehaviour {

	public void PlaySound(int number) {
		EventManager.OnPlayMenuSound(number);
	}
}
