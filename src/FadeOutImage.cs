/*
 * Drives one image's alpha from game events: a black fade-in at start, a red flash when the
 * player-death event carries a nonzero number, and a fade to black after the win animation or
 * shortly before a reload time. Every fade runs through FadeAlpha_Coroutine, which eases alpha
 * between zero and a start value over a duration.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeOutImage : MonoBehaviour 
{
	public float time;
	public bool reverse;
	public Tweener.EaseType ease;
	public float fadeTime;
	public Image image;
	
	void OnEnable()
	{
		EventManager.onPlayerDeath += OnPlayerDeath;
		EventManager.onStartWinAnim += OnAnim;
		EventManager.onReloadAfterSec += GetRealodTime;
		EventManager.onFadeImage += OnFadeImage;
	}
	
	void OnDisable()
	{
		EventManager.onPlayerDeath -= OnPlayerDeath;
		EventManager.onStartWinAnim -= OnAnim;
		EventManager.onReloadAfterSec -= GetRealodTime;
		EventManager.onFadeImage -= OnFadeImage;
	}

	void OnFadeImage(bool fadeIn, float time, Color color, float fromValue)
	{
		image.enabled = true;
		StartCoroutine(FadeAlpha_Coroutine(fadeIn,time,ease,color,fromValue));
	}

	void GetRealodTime(float time)
	{
		// Starts the fade 0.2 seconds before the given time, so a time of 1 gives a delay of 0.8.
		fadeTime = time - 0.2f;

		Invoke ("FadeToBlack", fadeTime);
	}
	
	void OnPlayerDeath(int number)
	{
		if (number != 0)
		{
			FadeToRed ();
		}
	}

	void OnAnim()
	{
		Invoke ("FadeToBlack", 3.5f);
	}

	void Start ()
	{
		FadeFromBlack ();
	}

	/// <summary>
	/// With reverse true, alpha rises from 0 to from; otherwise it falls from from to 0 and the
	/// image is disabled at the end. Mathf.Lerp clamps perc, so alpha stays between 0 and from even
	/// when the eased value passes 1 on the last frame.
	/// </summary>
	public IEnumerator FadeAlpha_Coroutine(bool reverse,float time,Tweener.EaseType ease,Color color,float from)
	{
		float lerpTime = 0.0f;
		while (lerpTime < time)
		{
			lerpTime += Time.deltaTime;
			
			float perc = 	lerpTime / time;
			
			perc = Tweener.Interpolation(perc, ease);
			
			color.a = reverse ? Mathf.Lerp (0, from, perc) : Mathf.Lerp (from, 0, perc);

			image.color = color;

			yield return null;
		}
		image.color = color;

		if (!reverse)
		{
			image.enabled = false;
		}
	}

	void FadeToRed()
	{
		image.enabled = true;
		reverse = true;
		// Red flash: alpha drops from 0.4 to 0 over half the usual time, and then the image is
		// disabled.
		StartCoroutine(FadeAlpha_Coroutine(false,time * 0.5f,ease,Color.red,0.4f));
	}

	void FadeToBlack()
	{
		// Stops a red flash still running, which would otherwise disable the image when it ends.
		StopAllCoroutines();
		image.enabled = true;
		reverse = true;
		StartCoroutine(FadeAlpha_Coroutine(reverse,time,ease,Color.black,1));
	}

	void FadeFromBlack()
	{
		image.enabled = true;
		reverse = false;
		StartCoroutine(FadeAlpha_Coroutine(reverse,time,ease,Color.black,1));
	}
}
