using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class FireOnEndMenuPopUp : MonoBehaviour
{
	void OnEnable ()
	{

	}

}
