/*
 * IAnimatedUI that slides a rect in from one edge of a parent rect. Start records the rect's
 * placed position as the end point, moves the rect to the chosen edge, and scales delay and
 * duration by the shared UITransform's speed. PlayAnimation later invokes the tween back to the
 * end point through UITransform and plays a menu sound.
 */
using UnityEngine;

public class UIMoveFromSide : MonoBehaviour, IAnimatedUI
{

 
    public float delay;

    public enum Side { Top, Left, Bottom, Right }
    public Side side;

    [Tooltip("Rect Transform = this Rect Transform if field is empty")]
    public RectTransform rect;
    [Tooltip("Rect Transform = parent Rect Transform if field is empty")]
    public RectTransform rectMain;
    public UITransform uITransform;
    /// <summary>
    /// Position set in the editor, captured in Start before the rect is moved away.
    /// </summary>
    Vector3 endPosition;
    public float animationTime = 0.5f;
    public Tweener.EaseType ease = Tweener.EaseType.EaseOutBounce;

    public int soundNumber;

    void Start()
    {
        if (rect == null)
        {
            rect = GetComponent<RectTransform>();
        }

        if (rectMain == null)
        {
            // Defaults to the parent rect, whose edges decide the start position.
            rectMain = transform.parent.GetComponent<RectTransform>();
        }

        if(uITransform == null)
        {
            // Searches the parent and its children first, then the grandparent's hierarchy, for a
            // UITransform.
            uITransform = transform.parent.GetComponentInChildren<UITransform>();
            if(uITransform == null)
            {
                uITransform = transform.parent.parent.GetComponentInChildren<UITransform>();
            }
        }


        // Must be read before ReturnStartPosition replaces localPosition; otherwise the end point
        // would be the edge itself.
        endPosition = rect.localPosition;
        rect.localPosition = ReturnStartPosition();
        // Speed multiplies both values: speed 2 turns delay 0.3 and time 0.5 into 0.6 and 1.0 s.
        delay *= uITransform.speed;
        animationTime *= uITransform.speed;
     

    }
  
    public void Aimation()
    {
        uITransform.Move(rect, animationTime, endPosition, ease);
        // Plays soundNumber without checking for 0.
        EventManager.OnPlayMenuSound(soundNumber);
    }

    public void PlayAnimation()
    {
        // Called by name, so Aimation must keep that spelling.
        Invoke("Aimation", delay);
    }

    private Vector3 ReturnStartPosition()
    {
        // Keeps the other coordinate and moves this one to the parent rect's edge in its local
        // space, with z set to 0. Left on an 800-wide centered parent gives x = -400.
        Vector3 returnMe = Vector3.zero;

        switch (side)
        {
            case Side.Top:
                returnMe = new Vector3(rect.localPosition.x, rectMain.rect.yMax);
                break;
            case Side.Bottom:
                returnMe = new Vector3(rect.localPosition.x, rectMain.rect.yMin);
                break;
            case Side.Right:
                returnMe = new Vector3(rectMain.rect.xMax, rect.localPosition.y);
                break;
            case Side.Left:
                returnMe = new Vector3(rectMain.rect.xMin, rect.localPosition.y);
                break;
            default:
                break;
        }

        return returnMe;
    }
}
