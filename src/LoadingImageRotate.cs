/*
 * Turns the object about z by -speed degrees per second; Time.deltaTime makes the rate independent
 * of frame rate.
 */
using UnityEngine;

public class LoadingImageRotate : MonoBehaviour 
{
	public float speed = 250;

	void Update () 
	{
		transform.Rotate (0,0,-speed*Time.deltaTime);
	}
}
