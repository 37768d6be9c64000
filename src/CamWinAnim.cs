/*
 * Animates the camera for the win sequence. The player-win event starts two effects at once: an
 * eased rotation to a fixed local orientation and an eased zoom-in. The win-animation event starts
 * a five-second shake whose swing grows over time. Each effect is its own coroutine on this
 * component, so the effects run side by side. Awake must have cached the end quaternion and the
 * Camera before either event arrives.
 */
using UnityEngine;
using System.Collections;

public class CamWinAnim : MonoBehaviour
{
    Vector3 endRotation = new Vector3(28.5f, 39f, 18.8f);
    Quaternion endRotationQuat;
    /// <summary>
    /// This value is the rotation's duration in seconds, not a rate.
    /// </summary>
    float rotationSpeed = 4f;
    Camera cam;

    void OnEnable()
    {
        EventManager.onPlayerWin += OnWin;
        EventManager.onStartWinAnim += OnAnim;

    }
    void OnDisable()
    {
        EventManager.onPlayerWin -= OnWin;
        EventManager.onStartWinAnim -= OnAnim;
    }

    void Awake()
    {
        endRotationQuat = Quaternion.Euler(endRotation);
        cam = GetComponent<Camera>();
    }

    void OnWin(int number)
    {
        StartCoroutine(CamRotation_Coroutine(rotationSpeed));
        StartCoroutine(CamFieldOfView_Coroutine(2.5f));
    }

    /// <summary>
    /// Eases fieldOfView from its current value to 10 over time seconds. On the last frame perc can
    /// pass 1, and Mathf.Lerp clamps it, so the value stops at 10.
    /// </summary>
    IEnumerator CamFieldOfView_Coroutine(float time)
    {
        float startPos = cam.fieldOfView;
        float lerpTime = 0;
        while (lerpTime < time)
        {
            lerpTime += Time.deltaTime;
            float perc = lerpTime / time;
            perc = Tweener.Interpolation(perc, Tweener.EaseType.EaseInCubic);
            float val = Mathf.Lerp(startPos, 10, perc);
            cam.fieldOfView = val;
            yield return null;
        }
    }

    IEnumerator CamRotation_Coroutine(float time)
    {
        Quaternion startRotatePoint = transform.localRotation;
        float lerpTime = 0;
        while (lerpTime < time)
        {
            lerpTime += Time.deltaTime;
            float perc = lerpTime / time;
            perc = Tweener.Interpolation(perc, Tweener.EaseType.EaseInOutSpecial);
            //lirpin f-cia
            // LerpUnclamped lets the ease curve go past 0 or 1 without being clamped, and the last
            // frame can overshoot the target.
            transform.localRotation = Quaternion.LerpUnclamped(startRotatePoint, endRotationQuat, perc);
            yield return null;
        }
    }

    void OnAnim()
    {
        StartCoroutine(Shake_Coroutine(5));

    }

    /// <summary>
    /// Each frame flips the sign in one and adds sensitivity * perc * one to all three axes, plus a
    /// jitter of up to ±0.02 per axis. The camera swings back and forth with a swing that grows to
    /// 0.2 units; at perc 0.5 a frame moves it 0.1 on each axis. While timeScale is 0 it waits
    /// without advancing.
    /// </summary>
    IEnumerator Shake_Coroutine(float durration)
    {
        float lerpTime = 0f;
        float sensitivity = 0.2f;
        float random = 0.02f;
        int one = 1;
        while (lerpTime < durration)
        {
            if (Time.timeScale == 0)
            {
                while (Time.timeScale <= 0)
                    yield return null;
            }
            if (one == 1)
                one = -1;
            else
                one = 1;
            lerpTime += Time.deltaTime;
            float perc = lerpTime / durration;
            Vector3 pos = transform.position;
            pos.y += sensitivity * perc * one;
            pos.x += sensitivity * perc * one;
            pos.z += sensitivity * perc * one;
            pos.y += UnityEngine.Random.Range(-random, random);
            pos.x += UnityEngine.Random.Range(-random, random);
            pos.z += UnityEngine.Random.Range(-random, random);
            transform.position = pos;
            yield return null;
        }
    }
}
