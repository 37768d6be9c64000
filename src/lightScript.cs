using UnityEngine; using System; using System.Linq; using System.IO;
using Random=UnityEngine.Random;
public class lightScript : MonoBehaviour
{
	
	bool Impact;
	public float Sqr;

	// Use this for initialization
	void Start ()
	{
		Impact = true;
		GetComponent<Light> ().intensity = 7;
		// Squares the intensity and keeps its sign: 7 gives 49.
		Sqr = GetComponent<Light> ().intensity * GetComponent<Light> ().intensity * (GetComponent<Light> ().intensity < 0 ? -1 : 1 );
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Impact == true) {
			// The drop is Sqr*0.36 a second: 49*0.36 ≈ 17.6, so the light reaches 0 in about 0.4 s
			// (24 frames at 60 fps).
			GetComponent<Light> ().intensity -= Time.deltaTime * Sqr * 0.36f;
			if (GetComponent<Light> ().intensity <= 0) {
				Destroy (this.gameObject);
			}
		}
	}
}
