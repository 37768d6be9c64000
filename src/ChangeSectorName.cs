/*
 * Fills two labels on Awake: a sector number derived from the active scene's build index, and a
 * mode name for the difficulty stored in GlobalPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChangeSectorName : MonoBehaviour {

    public Text sceneName;
    public Text sceneMode;
	// Use this for initialization
	void Awake () {

        // Sector numbers are offset by 7 from build indexes, so build index 8 gives sector 1.
        int sceneIndex = SceneManager.GetActiveScene().buildIndex-7;
        // Pads single digits with a zero: build index 15 gives 8, shown as "Sector 08", while 17
        // gives "Sector 10".
        if(sceneIndex < 10)
        {
            sceneName.text = string.Format("Sector 0{0}", sceneIndex);
        }
        else
        {
            sceneName.text =  string.Format("Sector {0}", sceneIndex);
        }

        string difficult;
        switch (GlobalPrefs.Instance.GlobalDifficult)
        {
            case 1:
                {
                    difficult = "Normal Mode";
                    break;
                    
                }
            case 2:
                {
                    difficult = "Hard Mode";
                    break;
                    
                }
            case 3:
                {
                    difficult = "Insane Mode";
                    break;

                }
            // Any difficulty outside 1 to 3 leaves the mode label empty.
            default:
                {
                    difficult = string.Empty;
                    break;
                    
                }
        }

        sceneMode.text = difficult;

    }
	
	
}
