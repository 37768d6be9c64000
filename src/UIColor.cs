/*
 * Fades the alpha of an Image or Text, or blends an Image to a new color, over a given time
 * through coroutines on this component. The shorter overloads default to a fade-out and, without
 * an ease, to Tweener's Linear ease.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class UIColor : MonoBehaviour {

	
	public void FadeImageAlapha(Image image, float time, Tweener.EaseType ease, bool fadeIn){
		StartCoroutine (FadeImageAlapha_Coroutine(image, time, ease, fadeIn));
	}
	public void FadeImageAlapha(Image image, float time, Tweener.EaseType ease){
		StartCoroutine (FadeImageAlapha_Coroutine(image, time, ease, false));
	}
	public void FadeImageAlapha(Image image, float time){
		StartCoroutine (FadeImageAlapha_Coroutine(image, time, Tweener.EaseType.Linear, false));
	}
	public void FadeTextAlapha(Text text, float time, Tweener.EaseType ease, bool fadeIn){
		StartCoroutine (FadeTextAlapha_Coroutine(text, time, ease, fadeIn));
	}
	
	public void FadeTextAlapha(Text text, float time, Tweener.EaseType ease){
		StartCoroutine (FadeTextAlapha_Coroutine(text, time, ease, false));
	}
	
	public void FadeTextAlapha(Text text, float time){
		StartCoroutine (FadeTextAlapha_Coroutine(text, time, Tweener.EaseType.Linear, false));
	}
	
	public void ChangeColor(Image image, float time, Color toColor){
		StartCoroutine (ChangeColor_Coroutine(image, time, toColor));
	}
	/// <summary>
	/// Only alpha changes: RGB is kept from the current color, while alpha runs from 1 to 0 or 0 to
	/// 1 whatever its starting value. With time 0.5 and frames of 0.1 s the raw fraction is about
	/// 0.2, 0.4, up to 1.0 before easing; a time of zero or less runs no frame and leaves the color
	/// as it is.
	/// </summary>
	public IEnumerator FadeImageAlapha_Coroutine(Image image, float time, Tweener.EaseType ease, bool fadeIn){
		float lerpTime = 0f;
		Color targetColor = image.color;
		while(lerpTime < time){
			lerpTime += Time.deltaTime;
			float percentage = lerpTime / time;
			percentage = Tweener.Interpolation (percentage, ease);
			// Mathf.Lerp clamps its fraction to 0..1, so an eased value outside that range cannot
			// push alpha past the endpoints.
			targetColor.a = fadeIn ? Mathf.Lerp (0f, 1f, percentage) : Mathf.Lerp (1f, 0f, percentage);
			image.color = targetColor;
			yield return null;
		}
	}
	public IEnumerator FadeTextAlapha_Coroutine(Text text, float time, Tweener.EaseType ease, bool fadeIn){
		float lerpTime = 0f;
		Color targetColor = text.color;
		while(lerpTime < time){
			lerpTime += Time.deltaTime;
			float percentage = lerpTime / time;
			percentage = Tweener.Interpolation(percentage, ease);
			targetColor.a = fadeIn ? Mathf.Lerp (0f, 1f, percentage) : Mathf.Lerp (1f, 0f, percentage);
			text.color = targetColor;
			yield return null; 
		}
	}
	private IEnumerator ChangeColor_Coroutine(Image image, float time, Color toColor){
		float lerpTime = 0f;
		Color fromColor = image.color;
		while(lerpTime < time){
			lerpTime += Time.deltaTime;
		    float perc = lerpTime / time;
			image.color = Color.Lerp(fromColor, toColor, perc);
			yield return null;
		}
		// Color.Lerp clamps as well, and this assignment makes the color exactly toColor even when
		// the last frame stops short or time is zero.
		image.color = toColor;
	}
}
