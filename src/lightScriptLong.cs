using UnityEngine; using System; using System.Linq; using System.IO;
using Random=UnityEngine.Random;
public class lightScriptLong : MonoBehaviour
{
	
	bool Impact;
	public float Sqr;

	// Use this for initialization
	void Start ()
	{
		Impact = true;
		GetComponent<Light> ().intensity = 5;
		// Squares the intensity and keeps its sign: 5 gives 25.
		Sqr = GetComponent<Light> ().intensity * GetComponent<Light> ().intensity * (GetComponent<Light> ().intensity < 0 ? -1 : 1 );
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Impact == true) {
			// The drop is Sqr*0.18 a second: 25*0.18 = 4.5, so the light reaches 0 in about 1.1 s
			// (67 frames at 60 fps).
			GetComponent<Light> ().intensity -= Time.deltaTime * Sqr * 0.18f;
			if (GetComponent<Light> ().intensity <= 0) {
				Destroy (this.gameObject);
			}
		}
	}
}
