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
			// The per-frame drop is Sqr*0.0001/deltaTime: at 60 fps that is 49*0.0001*60 ≈ 0.29,
			// so the light reaches 0 in about 24 frames.
			GetComponent<Light> ().intensity -= (1 / Time.deltaTime) * Sqr * 0.0001f;
			if (GetComponent<Light> ().intensity <= 0) {
				Destroy (this.gameObject);
			}
		}
	}
}
