/*
 * Drives the three difficulty buttons: the chosen one is tinted with selectedColor and its label
 * set bold. Choosing a mode raises the difficulty-change event, unless that mode is locked; then
 * the button flashes red and the locked-level menu opens. Lock states arrive through
 * EventManager.onLockedButtons while the component is enabled. The current choice is written to
 * GlobalPrefs and saved on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DifficultButtons : MonoBehaviour {
    public Image normalButton;
    public Image hardButton;
    public Image insaneButton;
    public Text normalText;
    public Text hardText;
    public Text insaneText;
    public Font fontNormal;
    public Font fontBold;
    private bool locked;
    private GlobalPrefs prefs;
    private int difficult;

    public Color notSelectedColor;
    public Color selectedColor;
    private Color redColor = Color.red;
    /// <summary>
    /// Lock flags for hard and insane; both stay false until the first onLockedButtons event, so no
    /// mode counts as locked before then.
    /// </summary>
    private bool h_locked;
    private bool i_locked;

    private ShowHideDifficultyMenu showHideDifficultyMenu;
    private UIPlayButtonSound playSound;

    private void OnEnable()
    {
        EventManager.onLockedButtons += CheckIfLocked;
    }
    private void OnDisable()
    {
        EventManager.onLockedButtons -= CheckIfLocked;

        prefs.GlobalDifficult = difficult;
        prefs.Save();
    }

    /// <summary>
    /// Lowers the stored difficulty to the highest open mode. Stored 3 with insane locked becomes
    /// 2; with hard locked it becomes 1 whatever insane is, because that check runs last.
    /// </summary>
    private void CheckIfLocked(bool hardLocked, bool insaneLocked)
    {
        h_locked = hardLocked;
        i_locked = insaneLocked;
        difficult = prefs.GlobalDifficult;

        if (difficult > 1)
        {
            if (i_locked) { difficult = 2; }
            if (h_locked) { difficult = 1; }
        }

        ChangeColor(difficult, selectedColor);

    }

    private void Awake()
    {
        // prefs must be set here because OnDisable and CheckIfLocked both write or read through
        // it.
        prefs = GlobalPrefs.Instance;
       
		difficult = prefs.GlobalDifficult;
        ChangeColor(difficult, selectedColor);
        showHideDifficultyMenu = GetComponent<ShowHideDifficultyMenu>();
        playSound = GetComponent<UIPlayButtonSound>();

    }

    private void ChangeColorOnClick(int number)
    {
       
    }

    /// <summary>
    /// Uses unscaled time, so the flash also runs while the game is paused. The button is red for
    /// 0.15 s, then the highlight returns to the unchanged current choice, and 0.075 s later the
    /// locked-level menu opens.
    /// </summary>
    private IEnumerator LockedColor_Coroutine(int number)
    {
        ChangeColor(number, redColor);
        float time = 0.0f;
        while (time < 0.15f)
        {
            time += Time.unscaledDeltaTime;
            yield return null;
        }

        ChangeColor(difficult, selectedColor);

        time = 0.0f;
        while (time < 0.075f)
        {
            time += Time.unscaledDeltaTime;
            yield return null;
        }

        showHideDifficultyMenu.OnLockedLevelOpen();
        yield return null;

    }

    private void ChangeColor(int number, Color color)
    {
        // All buttons are reset first, so a number outside 1 to 3 leaves none highlighted.
        normalButton.color = notSelectedColor;
        hardButton.color = notSelectedColor;
        insaneButton.color = notSelectedColor;

        normalText.font = fontNormal;
        hardText.font = fontNormal;
        insaneText.font = fontNormal;

        if (playSound != null)
        {
            // Plays sound 3 on every call, including the one from Awake and each lock check.
            playSound.PlaySound(3);
        }

        switch (number)
        {
            case 1:
                {


                    normalButton.color = color;

                    normalText.font = fontBold;
                    break;
                }
            case 2:
                {
                    hardButton.color = color;

                    hardText.font = fontBold;
                    break;
                }
            case 3:
                {
                    insaneButton.color = color;

                    insaneText.font = fontBold;
                    break;
                }
            default:
                break;
        }
    }

    public void ChangeDifficult(int number)
    {
        // Only modes 2 and 3 are checked against the lock flags; 1 and any other number pass as
        // unlocked.
        switch (number)
        {
            case 2:
                {
                    SetColor(h_locked, number);
                    break;
                }

            case 3:
                {
                    SetColor(i_locked, number);

                    break;
                }

            default:
                {
                    SetColor(false, number);
                    break;

                }

        }


    }

    public void LoadScene()
    {
        EventManager.OnLoadScene();
    }

    private void SetColor(bool locked, int number)
    {

        // A locked choice only flashes and opens the locked menu; difficult is not changed.
        if (locked)
        {
            StartCoroutine(LockedColor_Coroutine(number));
        }
        else
        {
            EventManager.OnDifficultChange(number);
            ChangeColor(number, selectedColor);
            // Recorded so OnDisable saves this choice and later lock checks start from it.
            difficult = number;
        }
    }
}
