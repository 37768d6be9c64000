/*
 * Keeps a title Text in step with the scene-index event by turning the build index into a Sector
 * label counted from PlayerInfo.firstLevelBuildIndex.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTitle : MonoBehaviour 
{
	public Text title;

	void OnEnable()
	{
		EventManager.onChangeSceneIndex += ChangeTitle;
	}

	void OnDisable()
	{
		EventManager.onChangeSceneIndex -= ChangeTitle;
	}

	void Awake ()
	{
		// Replaces title with the first Text on title's own object.
		title = title.GetComponent<Text>();
	}
	
	void ChangeTitle(int number)
	{
		// Offsets 0 to 15 become Sector 01 to 16, and anything else "Not Defined!".
		int index = number - PlayerInfo.firstLevelBuildIndex;

		// For example, with firstLevelBuildIndex 5, index 9 gives offset 4 and "Sector 05".
		switch(index)
		{
		case 0:
			title.text = "Sector 01";
			break;
		case 1:
			title.text = "Sector 02";
			break;
		case 2:
			title.text = "Sector 03";
			break;
		case 3:
			title.text = "Sector 04";
			break;
		case 4:
			title.text = "Sector 05";
			break;
		case 5:
			title.text = "Sector 06";
			break;
		case 6:
			title.text = "Sector 07";
			break;
		case 7:
			title.text = "Sector 08";
			break;
		case 8:
			title.text = "Sector 09";
			break;
		case 9:
			title.text = "Sector 10";
			break;
		case 10:
			title.text = "Sector 11";
			break;
		case 11:
			title.text = "Sector 12";
			break;
		case 12:
			title.text = "Sector 13";
			break;
		case 13:
			title.text = "Sector 14";
			break;
		case 14:
			title.text = "Sector 15";
			break;
		case 15:
			title.text = "Sector 16";
			break;
		default:
			title.text = "Not Defined!";
			break;
		}
	}
}
