/*
 * Makes an image flicker forever by easing a black color's alpha from fromValue to toValue and
 * back. Each leg lasts a random time between time.x and time.y seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FlickeringBackgroundUi : MonoBehaviour 
{
	public Vector2 time;
	public float fromValue;
	public float toValue;
	public Image flickeringImange;

	void Start ()
	{
		StartCoroutine (Fade(time,fromValue,toValue));
	}

	IEnumerator Fade(Vector2 time,float fromValue,float toValue)
	{
		bool repeat = false;
		Color color = Color.black;
		while (true)
		{
			float lerpTime = 0;
			// Random.Range with float arguments can return either end, so equal x and y give every
			// leg the same length.
			float newTime = Random.Range (time.x, time.y); 
			while (lerpTime < newTime)
			{
				lerpTime += Time.deltaTime;
						
				float perc = 	lerpTime / newTime;

				if(!repeat)
				{
					color.a = Mathf.Lerp (fromValue, toValue, perc);
				}else
				{
					color.a = Mathf.Lerp (toValue, fromValue, perc);
				}
				flickeringImange.color = color;
				yield return null;	
			}
			repeat = !repeat;
			yield return null;	
		}
	}
}
