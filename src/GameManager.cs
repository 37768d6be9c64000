/*
 * Creates the adMobBanner prefab once and keeps it across scene loads, unless an object tagged
 * AdMob already exists.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public GameObject newLoader, adMobBanner;

	void Awake()
    {
        GameObject banner = GameObject.FindGameObjectWithTag("AdMob");
        if (banner == null)
        {
            print("AdMob Banner hase been Instantiated");
            DontDestroyOnLoad(Instantiate(adMobBanner));
        }
    }
}
