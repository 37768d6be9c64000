using UnityEngine;

/// <summary>
/// One piece of an effect: plays the particle system on its object.
/// </summary>
public class AnimationObjectsScript : MonoBehaviour {
	ParticleSystem particles;

	void Awake() {
		particles = GetComponent<ParticleSystem>();
	}

	public void PlayAnimation() {
		particles.Play();
	}
}
