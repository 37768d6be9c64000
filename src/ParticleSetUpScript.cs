/*
 * Component whose Start hook runs no code, so it adds no behaviour when the scene starts.
 */
using UnityEngine;

public class ParticleSetUpScript : MonoBehaviour 
{
	void Start () 
	{
		
	}
}
