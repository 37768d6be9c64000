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
			// The per-frame drop is Sqr*0.00005/deltaTime: at 60 fps that is 25*0.00005*60 =
			// 0.075, so the light reaches 0 in about 67 frames.
			GetComponent<Light> ().intensity -= (1 / Time.deltaTime) * Sqr * 0.00005f;
			if (GetComponent<Light> ().intensity <= 0) {
				Destroy (this.gameObject);
			}
		}
	}
}
