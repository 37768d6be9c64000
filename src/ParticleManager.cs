/*
 * Instantiates the star particle prefab once in Start and reuses that single instance for every
 * star pickup, moving it to the pickup position and replaying it. The instance is destroyed along
 * with this component.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
	/// <summary>
	/// Pairs a spawned object with its ParticleSystem; as a struct it is copied on every pass, but
	/// both fields are references, so each copy acts on the same objects.
	/// </summary>
	struct MyParticle
	{
		public ParticleSystem particleSystem;
		public GameObject myObject;
	}
	public GameObject landingParticleObject;
	public GameObject jumpParticleObject;
	public GameObject starParticleObject;
	public GameObject bloodParticleObject;
	public GameObject laserParticleObject;
	public GameObject lavaParticleObject;
	public GameObject watherParticleObject;

	MyParticle starParticle;

	void OnEnable()
	{
		EventManager.onPickUpStar += OnPickUpStar;
	}
	void OnDisable()
	{		
		EventManager.onPickUpStar -= OnPickUpStar;
	}

	void Start()
	{
		starParticle = MakeParticle (starParticle,starParticleObject);
	}

	void OnPickUpStar(Vector3 pos)
	{
		PlayParticle (starParticle, pos); 
	}
	GameObject SetUpParticleOnStart(GameObject particle)
	{
		return Instantiate(particle);
	}
	MyParticle MakeParticle(MyParticle myParticle,GameObject myGameObject)
	{
		GameObject o = SetUpParticleOnStart (myGameObject);
		// The incoming value is discarded and a fresh one is built.
		myParticle = new MyParticle();
		myParticle.myObject = o;
		myParticle.particleSystem = o.GetComponent<ParticleSystem>();
		return myParticle;
	}
	void PlayParticle(MyParticle particle)
	{
		particle.particleSystem.Play ();
		particle.myObject.transform.position = PlayerInfo.position;
	}
	void PlayParticle(MyParticle particle, Vector3 position)
	{
		particle.particleSystem.Play ();
		particle.myObject.transform.position = position;
	}
	void OnDestroy()
	{
		// The instance has no parent, so it must be destroyed explicitly.
		if (starParticle.myObject != null) {
			Destroy (starParticle.myObject);
		}

	}
}
