/*
 * Tweens the local position, local scale or world rotation of a RectTransform through coroutines;
 * each public method has one overload for this object's cached RectTransform and one for a given
 * RectTransform, and both run the same loop. Every frame the elapsed fraction is eased by
 * Tweener.Interpolation and applied with an unclamped lerp, and after the loop the exact end value
 * is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
public class UITransform : MonoBehaviour {

	private RectTransform rect;	
	public float speed = 1f;	

	/// <summary>
	/// Overloads without a transform argument use this cached value, so they work only after Awake
	/// has run.
	/// </summary>
	void Awake () {
		
		rect = GetComponent <RectTransform>();
	}
	/// <summary>
	/// Each call starts a separate coroutine; two running on the same property both write it every
	/// frame.
	/// </summary>
	public void Move(float time, Vector3 endPosition, Tweener.EaseType ease){
		StartCoroutine (Move_Coroutine(time, endPosition, ease));
	}
	
	public void Move(RectTransform transform, float time, Vector3 endPosition, Tweener.EaseType ease){
		StartCoroutine (Move_Coroutine(transform, time, endPosition, ease));
	}
	public void Scale(float time, Vector3 endScale, Tweener.EaseType ease){
		StartCoroutine (Scale_Coroutine(time, endScale, ease));
	}
	
	public void Scale(RectTransform transform, float time, Vector3 endScale, Tweener.EaseType ease){
		StartCoroutine (Scale_Coroutine(transform, time, endScale, ease));
	}
	public void Rotate(float time, Vector3 endRotateValue, Tweener.EaseType ease){
		StartCoroutine (Rotate_Coroutine(time, endRotateValue, ease));
	}
	public void Rotate(RectTransform transform, float time, Vector3 endRotateValue, Tweener.EaseType ease){
		StartCoroutine (Rotate_Coroutine(transform, time, endRotateValue, ease));
	}
	/// <summary>
	/// With time 1 and frames of 0.3 s the fraction goes 0.3, 0.6, 0.9, 1.2, so the last frame's
	/// fraction can exceed 1; unclamped lerps let an easing curve overshoot, and the assignment
	/// after the loop snaps to endPosition. A time of zero or less skips the loop entirely.
	/// </summary>
	private IEnumerator Move_Coroutine(float time, Vector3 endPosition, Tweener.EaseType ease){
		float lerpTime = 0f;
		Vector3 startPos = rect.localPosition;
		while(lerpTime < time){
			lerpTime += Time.deltaTime;
			float percentage = lerpTime / time;
			percentage = Tweener.Interpolation(percentage, ease);
			rect.localPosition = Vector3.LerpUnclamped(startPos, endPosition, percentage);
			yield return null;
		}
		rect.localPosition = endPosition;	
	}
	/// <summary>
	/// The parameter hides Component.transform, so the given RectTransform is moved, not this
	/// object.
	/// </summary>
	private IEnumerator Move_Coroutine(RectTransform transform, float time, Vector3 endPosition, Tweener.EaseType ease){
		float lerpTime = 0f;
		Vector3 startPos = transform.localPosition;
		while(lerpTime < time){
			lerpTime += Time.deltaTime;
			float percentage = lerpTime / time;
			percentage = Tweener.Interpolation(percentage, ease);
			transform.localPosition = Vector3.LerpUnclamped(startPos, endPosition, percentage);
			yield return null;
		}
		transform.localPosition = endPosition;	
	}
	private IEnumerator Scale_Coroutine(float time, Vector3 endScale, Tweener.EaseType ease){
		float lerpTime = 0f;
		Vector3 startScale = rect.localScale;
		while(lerpTime < time){
			lerpTime += Time.deltaTime;
			float percentage = lerpTime / time;
			percentage = Tweener.Interpolation(percentage, ease);
			rect.localScale = Vector3.LerpUnclamped(startScale, endScale, percentage);
			yield return null;
		}
		rect.localScale = endScale;	
	}
	
	private IEnumerator Scale_Coroutine(RectTransform transform, float time, Vector3 endScale, Tweener.EaseType ease){
		float lerpTime = 0f;
		Vector3 startScale = transform.localScale;
		while(lerpTime < time){
			lerpTime += Time.deltaTime;
			float percentage = lerpTime / time;
			percentage = Tweener.Interpolation(percentage, ease);
			transform.localScale = Vector3.LerpUnclamped(startScale, endScale, percentage);
			yield return null;
		}
		transform.localScale = endScale;	
	}
	/// <summary>
	/// Works on world rotation; endRotation is Euler angles in degrees, and the start is captured
	/// once so every frame interpolates from the same origin.
	/// </summary>
	private IEnumerator Rotate_Coroutine(float time, Vector3 endRotation, Tweener.EaseType ease){
		float lerpTime = 0f;
		Quaternion endRotQuaterion = Quaternion.Euler (endRotation);		
		Quaternion startRotation = rect.rotation;
		while(lerpTime < time){
			lerpTime += Time.deltaTime;
			float percentage = lerpTime / time;
			percentage = Tweener.Interpolation(percentage, ease);
			rect.rotation = Quaternion.LerpUnclamped(startRotation, endRotQuaterion, percentage);
			yield return null;
		}
		rect.rotation = endRotQuaterion;	
	}
	private IEnumerator Rotate_Coroutine(RectTransform transform, float time, Vector3 endRotation, Tweener.EaseType ease){
		float lerpTime = 0f;
		Quaternion endRotQuaterion = Quaternion.Euler (endRotation);		
		Quaternion startRotation = transform.rotation;
		while(lerpTime < time){
			lerpTime += Time.deltaTime;
			float percentage = lerpTime / time;
			percentage = Tweener.Interpolation(percentage, ease);
			transform.rotation = Quaternion.LerpUnclamped(startRotation, endRotQuaterion, percentage);
			yield return null;
		}
		transform.rotation = endRotQuaterion;	
	}	
}
