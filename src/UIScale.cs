/*
 * Scales a RectTransform into place when PlayAnimation is called: after delay seconds it hands the
 * target scale to a UITransform, which runs the tween. Awake fills empty references from the
 * parent or grandparent and multiplies delay and duration by UITransform.speed.
 */
using UnityEngine;
using System.Collections;

public class UIScale : MonoBehaviour, IAnimatedUI
{
	[Tooltip("Rect Transform = this Rect Transform if field is empty")]
	public RectTransform rect;
	[Tooltip("Rect Transform = parent Rect Transform if field is empty")]
	public RectTransform rectMain;
	
	public UITransform uITransform;

	public float delay;
	public float scale;
	public float animationTime = 0.5f;
	public bool useEndScale;
	public Tweener.EaseType ease = Tweener.EaseType.EaseOutBounce;
	
	Vector3 endScale;
	
	void Awake ()
	{
		if(rect == null)
		{
			rect = this.GetComponent<RectTransform>();
		}
		if(rectMain == null)
		{
			rectMain = transform.parent.GetComponent<RectTransform>();
		}
		if(uITransform == null)
		{
			uITransform = transform.parent.GetComponentInChildren<UITransform>();
			if(uITransform == null)
			{
				uITransform = transform.parent.parent.GetComponentInChildren<UITransform>();
			}
		}
		// Without useEndScale, the current scale becomes the target and the rect starts at scale.
		// With it, the rect keeps its scale and animates to scale.
		if (!useEndScale)
		{
			endScale = rect.localScale;
			rect.localScale = new Vector3(scale,scale,scale);
		}
		
		// For example, speed 2 turns a 0.3 s delay and a 0.5 s animation into 0.6 s and 1 s.
		delay *= uITransform.speed;
		animationTime *= uITransform.speed;
	}

	public void PlayAnimation()
	{
		StartCoroutine(Animation_Coroutine());
	}
	
	void Animation()
	{
		uITransform.Scale(rect,animationTime,endScale,ease);
	}
	
	IEnumerator Animation_Coroutine ()
	{
		float time = 0;
		while (time < delay)
		{
			time+= Time.deltaTime;
			yield return null;
		}
		if(useEndScale)
		{
			endScale = new Vector3(scale,scale,scale);	
		}
		
		Animation();
	}
}
