/*
 * Reads the stored difficulty from the GlobalPrefs singleton on Awake and shows the matching icon.
 * ChangeDifficult only changes a local copy, which is written back to GlobalPrefs when the
 * component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeDifficulPause : MonoBehaviour {

    public Image icons;

    public Sprite normal;
    public Sprite hard;
    public Sprite insane;
    private int diff;
    private GlobalPrefs diffPrefss;

    private void Awake()
    {
        diffPrefss = GlobalPrefs.Instance;
        diff = diffPrefss.GlobalDifficult;

        // Any value other than 1, 2 or 3 leaves the icon's current sprite in place.
        switch (diff)
        {
            case 1:
                {
                    icons.sprite = normal;
                    break;
                }
            case 2:
                {

                    icons.sprite = hard;
                    break;
                }
            case 3:
                {

                    icons.sprite = insane;
                    break;
                }
        }


    }

    private void OnDisable()
    {
        // This is the only place the chosen value reaches GlobalPrefs, so a choice made through
        // ChangeDifficult counts only once this component is disabled.
        diffPrefss.GlobalDifficult = diff;
    }

    public void ChangeDifficult(int number)
    {
        // Stores the number unchecked and does not change the icon.
        diff = number;
    }

    
}
