/*
 * Applies the inspector frame rate, turning vSync off so that the target frame rate takes effect.
 */
using UnityEngine;

public class TargetFPS : MonoBehaviour {

	public int FPS;

	void Awake()
	{
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = FPS;
	}

}
