/*
 * Toggles an image delay seconds after PlayAnimation is called. With setInactive the image starts
 * shown and is then hidden; otherwise it starts hidden and is then shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISetActiveImage : MonoBehaviour, IAnimatedUI 
{
	public Image image;

	public float delay;
	public bool setInactive;

	void Awake()
	{
		if(image == null)
		{
			image = GetComponent<Image>();
		}
		if(setInactive)
		{
			image.enabled = true;
		}else{
			image.enabled = false;
		}
	}

	public void PlayAnimation()
	{
		Invoke("SetImageActive", delay);
	}

	void SetImageActive()
	{
		if(setInactive)
		{
			image.enabled = false;
		}else{
			image.enabled = true;
		}
	}
}
