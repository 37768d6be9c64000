/*
 * Fades the background image toward a color tied to the difficulty of the level page shown in a
 * snapping scroll view. Start copies each ChooseLevel child's diff value into an array indexed by
 * page. While this component is enabled, the static ScrollSnapRect.onPageChange event passes it
 * the new page number, which picks the target color and starts a fade coroutine. A button sound
 * also plays on each page change when a UIPlayButtonSound sits on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ChangeBGColor: MonoBehaviour {
	public Image backgroundImage;
    public GameObject contentLevels;
   
    /// <summary>
    /// Duration in seconds of every color fade.
    /// </summary>
    public float fadeSpeed = 0.5f;
    private Color blueColor = new Color32(0, 15, 200, 255);
    private Color cyanColor = new Color32(0, 221, 221, 255);
    private Color greenColor = new Color32(167, 231, 0, 255);
    private Color orangeColor = new Color32(208, 158, 0, 255);
    private Color redColor = new Color32(231, 0, 0, 255);
    /// <summary>
    /// One entry per ChooseLevel under contentLevels, in GetComponentsInChildren order, so page N
    /// maps to the Nth level's difficulty.
    /// </summary>
    private int[] difficultyState;
    private UIPlayButtonSound playSound;

    private void OnEnable()
    {
        ScrollSnapRect.onPageChange += OnPageChange;
    }

    private void OnDisable()
    {
        ScrollSnapRect.onPageChange -= OnPageChange;
    }

    // Use this for initialization
    void Start () {
        Init();
        playSound = GetComponent<UIPlayButtonSound>();
    }

    private void OnPageChange(int number)
    {
       // The page number indexes the array directly, so it must be below the number of ChooseLevel
       // children found in Init.
       int diff= difficultyState[number];

        if(playSound != null)
        {
            playSound.PlaySound(5);
        }

        // Difficulty 0 gives cyan, 1 green, 2 orange, 3 red, and any other value blue.
        switch (diff)
        {
            case 0:
                FadeToCyanColor();
                break;
            case 1:
                FadeToGreenColor();
                break;
            case 2:
                FadeToOrangeColor();
                break;
            case 3:
                FadeToRedColor();
                break;
            default:
                FadeToBlueColor();
                break;
        }
    }
  
    private void Init()
    {
        ChooseLevel[] chooseLevel = contentLevels.GetComponentsInChildren<ChooseLevel>();
      
        difficultyState = new int[chooseLevel.Length];
      
        for (int i=0; i< chooseLevel.Length; i++)
        {
            difficultyState[i] = chooseLevel[i].diff;
        }
    }

    private void FadeToBlueColor()
    {
        StartCoroutine(ChangeColor_Coroutine(fadeSpeed, blueColor));
    }

    private void FadeToCyanColor()
    {
        StartCoroutine(ChangeColor_Coroutine(fadeSpeed, cyanColor));
    }

    private void FadeToGreenColor()
    {
        StartCoroutine(ChangeColor_Coroutine(fadeSpeed, greenColor));
    }

    private void FadeToOrangeColor()
    {
        StartCoroutine(ChangeColor_Coroutine(fadeSpeed, orangeColor));
    }

    private void FadeToRedColor()
    {
        StartCoroutine(ChangeColor_Coroutine(fadeSpeed, redColor));
    }

  

    private IEnumerator ChangeColor_Coroutine(float time, Color toColor)
    {
        // Each fade starts from the image's color at the moment it begins. With time 0.5 and 0.1 s
        // frames, perc runs 0.2, 0.4, 0.6, 0.8, 1.0.
        float lerpTime = 0.0f;
        Color fromColor = backgroundImage.color;
        while (lerpTime < time)
        {
           
            // Scaled delta time, so the fade stalls while Time.timeScale is 0.
            lerpTime += Time.deltaTime;
            float perc = lerpTime / time;

           
            backgroundImage.color = Color.Lerp(fromColor, toColor, perc);
            yield return null;
        }

        // Lands exactly on the target color after the loop, whatever the last frame's step was.
        backgroundImage.color = toColor;
    }
}
