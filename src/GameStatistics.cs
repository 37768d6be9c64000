/*
 * Fills the statistics screen from GlobalPrefs each time it is enabled: jump and death counts,
 * distance in km, and play time. It also finds the Text labels under levels whose text equals
 * compareString and writes each level's completed difficulty into them in order.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;

public class GameStatistics : MonoBehaviour 
{

	public Text _jumps;
	public Text _deaths;
	public Text _time;
	public Text _distance;
	public Font fontBold;

	public GameObject levels;

	public string compareString;
	
	GlobalPrefs _globalPrefs;

	void OnEnable ()
	{
		_globalPrefs = GlobalPrefs.Instance;

		_jumps.text = _globalPrefs.Jumps.ToString();

		_deaths.text = _globalPrefs.Deaths.ToString();

		// Dividing by 1000 and formatting to two decimals turns 1234 into "1.23 km".
		float totalKm = _globalPrefs.TotalDistance / 1000.0f;
		
		_distance.text = string.Format("{0:0.00} km",totalKm);

		// Play time is truncated to whole seconds, so 3725.9 prints as 01:02:05.
		TimeSpan t = TimeSpan.FromSeconds( (int)_globalPrefs.GameTime );

		_time.text = string.Format("{0}",t);	

		var child = levels.GetComponentsInChildren<Text>();
		// Matched labels keep hierarchy order, and the i-th label is filled for the level at
		// firstLevelBuildIndex + i.
		var levelText = child.Where(n => n.text == compareString).ToArray();

		for(int i = 0; i < levelText.Length; i++)
		{
			LevelPrefs lp = new LevelPrefs(i + PlayerInfo.firstLevelBuildIndex);
			switch(lp.levelDif)
			{
			case 0:
				levelText [i].text = "Not Completed";
				break;
			case 1:
				levelText [i].text = "Normal Completed";
				levelText [i].font = fontBold;
				break;
			case 2:
				levelText [i].text = "Hard Completed";
				levelText [i].font = fontBold;
				levelText [i].color = Color.yellow;
			break;
			case 3:
				levelText [i].text = "Insane Completed";
				levelText [i].font = fontBold;
				levelText [i].color = Color.red;
			break;
			default:
				levelText [i].text = "Unknow";
				break;
			} 
		}
	}
}
