using UnityEngine;

/// <summary>
/// Marks a death effect with the number of the death it shows.
/// </summary>
public class DeathNumber : MonoBehaviour {
	public int deathNumber;
}
