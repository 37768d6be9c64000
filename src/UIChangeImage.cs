/*
 * Implements IChangeUI by swapping this object's Image sprite to match the difficulty of the level
 * just won, read from WinManager.difficulty.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIChangeImage : MonoBehaviour,IChangeUI {
    public Sprite _normal;
    public Sprite _hard;
    public Sprite _insane;

    private Image image;
    // Use this for initialization
    void Awake () {
        // The Image must be on this same object; ChangeUI relies on it being fetched here.
        image = GetComponent<Image>();
	}
	

	public void ChangeUI()
    {
        switch (WinManager.difficulty)
        {
            case 1:
                image.sprite = _normal;
                
                break;
            case 2:
                image.sprite = _hard;
                
                break;
            case 3:
                image.sprite = _insane;
              
                break;
            // Unknown difficulty values fall back to the normal sprite.
            default:
                image.sprite = _normal;
                break;
                
        }
    }

}
