/*
 * Ties one death animation to one death number. It reads the number from the assigned prefab and
 * clones the prefab. When a player-death event with that number arrives, it raises the
 * camera-shake, stop-move and reload events and then plays every IDeath in the clone.
 */
using UnityEngine;

public class PlayDeathAnimation : MonoBehaviour
{

    [Header("Desired Death")]
    public GameObject deathObject;
    int deathNumber;
    bool readyToPlayAnim;
    IDeath[] deathInterface;

    [Header("Camera Shake")]
    [Range(0f, 3f)]
    public float amount = 0.5f;
    [Range(0f, 3f)]
    public float time = 0.5f;

    [Header("Stop player move")]
    [Range(0f, 3f)]
    public float stopMoveTime;
    public Tweener.EaseType ease;

    [Header("Reloat Time")]
    [Range(0f, 3f)]
    public float timeToRealod = 1f;

    void OnEnable()
    {
        EventManager.onPlayerDeath += OnDeath;
    }

    void OnDisable()
    {
        EventManager.onPlayerDeath -= OnDeath;
    }

    void Awake()
    {
        //set dath object variables
        deathNumber = deathObject.GetComponent<DeathNumber>().deathNumber;

        //Clone animation death prefab
        deathObject = Instantiate(deathObject);
        // These are collected from the clone, so the animations play on the instance that
        // OnDestroy destroys.
        deathInterface = deathObject.GetComponentsInChildren<IDeath>();
    }

    void OnDeath(int number)
    {


        if (deathNumber == number)
        {

            readyToPlayAnim = true;

            //do camera shake
            EventManager.OnCameraShake(amount, time);

            //stop player move
            EventManager.OnPlayerStopMove(stopMoveTime, ease);

            EventManager.OnReloadAfterSec(timeToRealod);
        }
    }
    void LateUpdate()
    {

        // The flag defers playback to LateUpdate and is cleared after one run, so the animations
        // play once however many matching events came in before it.
        if (readyToPlayAnim)
        {
            for (int i = 0; i < deathInterface.Length; i++)
            {
                deathInterface[i].PlayAnimation();
            }

            readyToPlayAnim = false;
        }
    }

    void OnDestroy()
    {
        Destroy(deathObject);
    }
}
