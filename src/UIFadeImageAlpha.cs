/*
 * IAnimatedUI that fades an image's alpha through UIColor after a delay and can play a menu sound.
 * For a fade-in, Start first makes the image fully transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFadeImageAlpha : MonoBehaviour, IAnimatedUI {

    public float animationTime = 0.5f;
    public float delay;
    public bool fadeIn;
    public Tweener.EaseType ease;
    public Image image;
    public UIColor uIColor;
    public int soundNumber;
    void Awake()
    {
        if (uIColor == null)
        {

            // Falls back to the first UIColor found on the parent or any of its children.
            uIColor = transform.parent.GetComponentInChildren<UIColor>();
        }

        if (image == null)
        {

            // Defaults to the Image on this same object.
            image = GetComponent<Image>();
        }

    }
    // Use this for initialization
    void Start()
    {
        if (fadeIn)
        {
            // Alpha drops to 0 so the image stays hidden until the fade-in runs.
            Color colo = image.color;
            colo.a = 0;
            image.color = colo;
        }

    }

    public void PlayAnimation()
    {

        Invoke("Animation", delay);
       
    }

    void Animation()
    {
        uIColor.FadeImageAlapha(image, animationTime, ease, fadeIn);

        // Sound number 0 means no sound.
        if(soundNumber != 0)
        {
            EventManager.OnPlayMenuSound(soundNumber);
        }


    }
}
