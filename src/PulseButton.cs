/*
 * While enabled, pulses a UI element's scale: two squash-and-stretch cycles toward (0.6, 1.3, 0),
 * a one-second rest, then the same again forever. A pointer press stops the pulse by stopping all
 * coroutines and leaves the scale where it was. The next enable restarts the pulse.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class PulseButton : MonoBehaviour, IPointerDownHandler
{
	RectTransform rectTransfrom;

	Vector3 from = Vector3.one;
	Vector3 to = new Vector3(0.6f,1.3f,0);
	Tweener.EaseType ease = Tweener.EaseType.EaseInOutSine;
	float time = 0.6f;

	float restTime = 1f;
	WaitForSeconds waitForSecondsLonger;

	void Awake ()
	{
		rectTransfrom = GetComponent<RectTransform>();

		waitForSecondsLonger = new WaitForSeconds(restTime);
	}
	
	void OnEnable ()
	{
		StartCoroutine(ScaleButton_Coroutine(from, to, time ,ease));
	}

	void OnDisable ()
	{

	}

	public void OnPointerDown (PointerEventData eventData)
	{
		StopAllCoroutines();
	}

	IEnumerator ScaleButton_Coroutine(Vector3 from, Vector3 to, float time, Tweener.EaseType easeType)
	{	
		float lerpTime = 0;
		while(true)
		{
			int counter = 0;
			// counter goes up each time lerpTime wraps past time, so the inner loop covers two
			// 0.6-second cycles before the rest.
			while(counter <= 1)
			{
				lerpTime += Time.deltaTime;
				if(lerpTime > time)
				{
					lerpTime = 0;
					counter++;	
				}
				
				float t =  lerpTime / time; 
				
				float perc = Tweener.Interpolation(t, easeType);
				
				// The first half of a cycle (lerpTime under 0.3 s) goes from → to, and the second
				// half goes to → from; both halves use the same eased perc.
				if(time * 0.5 > lerpTime)
				{
					rectTransfrom.localScale = Vector3.LerpUnclamped(from, to, perc);
				}else
				{
					rectTransfrom.localScale = Vector3.LerpUnclamped(to, from, perc);
				}
				yield return null;
			}
			yield return waitForSecondsLonger;	
		}
	}
}
