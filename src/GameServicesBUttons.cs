/*
 * Greys out and disables the game-services buttons whenever the UM_GameServiceManager connection
 * state is anything but CONNECTED. Awake collects every Image and Button under playServices and
 * applies the current state once. After that, the connection-change event reapplies it: full white
 * when connected, one-third alpha and disabled buttons otherwise.
 */
using UnityEngine;

using UnityEngine.UI;

public class GameServicesBUttons : MonoBehaviour 
{
	public GameObject playServices;
	public Image playServiceButtonImage;

	private Image[] playServicesImages;
	private Button[] playServicesButtons;

	private Color inactiveColor = new Color(1,1,1, 0.33f);
		
	private bool connectedToPlayServices; 

	void OnEnable ()
	{
		UM_GameServiceManager.OnConnectionStateChnaged += OnConnectionStateChnaged;
	}

	void OnDisable()
	{
		UM_GameServiceManager.OnConnectionStateChnaged -= OnConnectionStateChnaged;
	}
	
	void Awake ()
	{
		playServicesImages = playServices.GetComponentsInChildren<Image>();
		playServicesButtons = playServices.GetComponentsInChildren<Button>();

		 // Applies the state at load instead of waiting for the next connection event.
		 OnConnectionStateChnaged(UM_GameServiceManager.Instance.ConnectionSate);
	}

	void OnConnectionStateChnaged (UM_ConnectionState state) 
	{
		if(state == UM_ConnectionState.CONNECTED) 
		{
			connectedToPlayServices = true;
		}else
		{
			connectedToPlayServices = false;
		}
		SetGameServicesIcons();
	}

	/// <summary>
	/// playServiceButtonImage is only recolored inside the first loop, so it keeps its old color if
	/// playServices holds no Image.
	/// </summary>
	void SetGameServicesIcons()
	{
		for(int i = 0; i < playServicesImages.Length; i++)
		{
			if(connectedToPlayServices)
			{
				playServicesImages[i].color = Color.white;
				playServiceButtonImage.color = Color.white;
			}else
			{
				playServicesImages[i].color = inactiveColor;
				playServiceButtonImage.color = inactiveColor;
			}
		}

		for(int i = 0; i < playServicesButtons.Length; i++)
		{
			if(connectedToPlayServices)
			{
				playServicesButtons[i].enabled = true;
			}else
			{
				playServicesButtons[i].enabled = false;
			}
		}
	}
}
