using UnityEngine;
using System;


public class LoaderRotateCube : MonoBehaviour {
	public float speed = -5;
	
	// Update is called once per frame
	void Update () {
		float rotator = speed * Time.deltaTime;
		// The step is rounded to three decimals, e.g. -5 * 0.016 = -0.08 degrees per frame.
		transform.Rotate(new Vector3(0, 0, (float)System.Math.Round(rotator,3)));

	}
}
