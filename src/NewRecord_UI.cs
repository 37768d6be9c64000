/*
 * Hides a text mesh at start. On the new-record event it shows the mesh, fades its white alpha
 * from 1 to 0 over 2 seconds and then disables the renderer.
 */
using UnityEngine;
using System.Collections;

public class NewRecord_UI : MonoBehaviour 
{
	public MeshRenderer textRenderer;
	public TextMesh meshText;

	void OnEnable ()
	{
		EventManager.onNewRecord += ShowNewRecord;
	}
	
	void OnDisable ()
	{
		EventManager.onNewRecord -= ShowNewRecord;
	}

	void Start ()
	{
		textRenderer.enabled = false;
	}

	void ShowNewRecord()
	{
		textRenderer.enabled = true;

		StartCoroutine (FadePercTextOut_Coroutine(2.0f));
	}

	IEnumerator FadePercTextOut_Coroutine(float time)
	{
		Color color = Color.white;
		
		while(true)
		{
			float lerpTime = time;
			while(lerpTime > 0.0f)
			{	
				lerpTime -= Time.deltaTime;
				
				float t =  lerpTime / time;
				
				color.a = Mathf.LerpUnclamped (0, 1, t);
				meshText.color = color;
				
				yield return null;
			}
			yield return null;	

			// After the hide, the outer loop runs the fade again with the renderer still disabled.
			textRenderer.enabled = false;
		}
		
	}
}
