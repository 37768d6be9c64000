/*
 * Spawns chosenEffect at this transform, destroys it after loopTimeLimit seconds and spawns the
 * next, each cycle starting a fresh coroutine through PlayEffect, for as long as the object stays
 * active.
 */
using UnityEngine; using System; using System.Linq; using System.IO;
using System.Collections;
using System.Collections.Generic;
using Random=UnityEngine.Random;
public class loopScript : MonoBehaviour
{
	public GameObject chosenEffect;
	public float loopTimeLimit = 2;
	
	// Use this for initialization
	void Start ()
	{
		PlayEffect ();
	}
	
	public void PlayEffect ()
	{
		StartCoroutine ("EffectLoop");
	}
	
	private IEnumerator EffectLoop ()
	{
		GameObject effectPlayer = Instantiate (chosenEffect, transform.position, transform.rotation);
		yield return new WaitForSeconds (loopTimeLimit);
		Destroy (effectPlayer);
		PlayEffect ();
	}
}
