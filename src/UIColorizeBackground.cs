/*
 * Implements IChangeUI by picking a color for the won level's difficulty and, after delay seconds,
 * asking UIColor to animate the image to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIColorizeBackground : MonoBehaviour, IChangeUI {

	public UIColor uIColor;
	public float animationTime = 1.0f;
	public float delay;
	public Image image;
	private Color color;
	private int number;

	public void ChangeUI () {

		// Difficulties 1 to 3 use the same green, orange and red as the level menu background;
		// anything else is black.
		switch (WinManager.difficulty) {
			case 1:
				color = new Color32(167, 231, 0, 255);
				break;
			case 2:
				color = new Color32(208, 158, 0, 255);
				break;
			case 3:
				color = new Color32(231, 0, 0, 255);
				break;
			default:
				color = Color.black;
				break;

		}

		// Called by name, so Animation must keep that name.
		Invoke("Animation", delay);

	}

	void Animation() {

		uIColor.ChangeColor(image, animationTime, color);
	}


}
