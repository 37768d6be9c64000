/*
 * Turns touch presence into a per-frame input flag. The flag is switched off for good on a win or
 * a nonzero death, and held at its last value while the game is paused, through EventManager
 * subscriptions kept between OnEnable and OnDisable.
 */
using UnityEngine;
using System.Collections;
public class InputManager : MonoBehaviour
{
    [HideInInspector]
    public bool input;

    IEnumerator input_Coroutine;

    bool inactiveInput;
    bool gamePaused;

    void OnEnable()
    {
        //Subscribe 'StopMove' to the onPlayerDeath event
        EventManager.onPlayerDeath += StopMove;
        EventManager.onPlayerWin += PlayerWin;
        EventManager.onPauseGame += OnPause;
    }

    void OnDisable()
    {
        //Unsubscribe 'StopMove' from the onPlayerDeath event
        EventManager.onPlayerDeath -= StopMove;
        EventManager.onPlayerWin -= PlayerWin;
        EventManager.onPauseGame -= OnPause;
    }

    void Update()
    {
        // Pausing keeps input at its last value, and nothing in this class clears inactiveInput.
        if (inactiveInput || gamePaused) return;

        if (Input.touchCount > 0)
            input = true;
        else
            input = false;
    }
    void PlayerWin(int number)
    {
        inactiveInput = true;
        input = false;
    }

    //Stop movement after player die
    void StopMove(int number)
    {
        if (number != 0)
        {
            inactiveInput = true;
            input = false;
        }
    }

    void OnPause(bool pause)
    {
        gamePaused = pause;

    }

}
