/*
 * IAnimatedUI that turns a rect from a set start angle back to the rotation it had when placed.
 * Awake resolves the rect and a shared UITransform. Start records the world rotation as the end,
 * turns the rect to the start angle, and scales delay and duration by UITransform.speed.
 * PlayAnimation invokes the tween after the delay and plays a menu sound.
 */
using UnityEngine;

public class UIRotate : MonoBehaviour, IAnimatedUI
{
    public float delay;
    /// <summary>
    /// Start angle in degrees on the chosen axis.
    /// </summary>
    public float angels;
    public enum Axis { Z, X, Y }
    public Axis axis;

    [Tooltip("Rect Transform = this Rect Transform if field is empty")]
    public RectTransform rect;
    [Tooltip("Rect Transform = parent Rect Transform if field is empty")]
    public RectTransform rectMain;
    public UITransform uITransform;
    Vector3 endRotation;
    public float animationTime = 0.5f;
    public Tweener.EaseType ease = Tweener.EaseType.EaseOutBounce;
    public int soundNumber;

    void Awake()
    {
        if (rect == null)
        {
            rect = GetComponent<RectTransform>();
        }

        if (rectMain == null)
        {
            rectMain = transform.parent.GetComponent<RectTransform>();
        }

        if (uITransform == null)
        {
            // Searches the parent and its children first, then the grandparent's hierarchy, for a
            // UITransform.
            uITransform = transform.parent.GetComponentInChildren<UITransform>();
            if (uITransform == null)
            {
                uITransform = transform.parent.parent.GetComponentInChildren<UITransform>();
            }
        }
    }

    void Start()
    {
        
        // World rotation, read before the next line replaces it.
        endRotation = rect.rotation.eulerAngles;
        rect.rotation = Quaternion.Euler(ReturnStartRotation());
        // Speed multiplies both values, so speed 2 doubles the delay and the duration.
        delay *= uITransform.speed;
        animationTime *= uITransform.speed;
    }

    public void PlayAnimation()
    {
        // Called by name, so Aimation must keep that spelling.
        Invoke("Aimation", delay);
    }


    private Vector3 ReturnStartRotation()
    {
        // Only the chosen axis gets the angle and the other two are 0; Axis Z with angels 90 gives
        // (0, 0, 90).
        Vector3 returnMe = Vector3.zero;

        switch (axis)
        {
            case Axis.X:
               
                returnMe =new Vector3(angels, 0, 0);
                break;
            case Axis.Y:
               
                returnMe = new Vector3(0, angels, 0);
                break;
            case Axis.Z:
              
                returnMe = new Vector3(0, 0, angels);
                break;
            default:
                break;
        }

        return returnMe;
    }
    public void Aimation()
    {
        uITransform.Rotate(rect, animationTime, endRotation, ease);
        // Plays soundNumber without checking for 0.
        EventManager.OnPlayMenuSound(soundNumber);
    }
}
