/*
 * Lights one star on the end menu: when the stars earned reach starNumber, the sprite switches to
 * starOn and the slide-in animation gets a different sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIChangeStarImage : MonoBehaviour, IChangeUI {

    public int starNumber;
    public Sprite starOn;
    public int starNumaberON;
    private Image image;
    private UIMoveFromSide _UIAnimation;
    // Use this for initialization
    void Awake()
    {
        image = GetComponent<Image>();
        _UIAnimation = GetComponent<UIMoveFromSide>();
    }


    public void ChangeUI()
    {
        // With 2 stars earned, stars numbered 1 and 2 light up and star 3 keeps its default
        // sprite.
        if (WinManager.stars >=  starNumber)
        {
            image.sprite = starOn;
            // Needs a UIMoveFromSide on the same object; the new sound takes effect only if set
            // before that animation's delayed call fires.
            _UIAnimation.soundNumber = starNumaberON;
        }
        
    }
  
}
