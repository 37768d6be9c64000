using UnityEngine; using System; using System.Linq; using System.IO;
using Random=UnityEngine.Random;
/// <summary>
/// Has no behaviour of its own; Start and Update are empty.
/// </summary>
public class Projectile : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
