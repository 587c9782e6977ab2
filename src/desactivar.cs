/*
 * Calls AdvertisementHandler.DisableAds when the object starts and again every frame.
 */
using UnityEngine;

public class desactivar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdvertisementHandler.DisableAds();
	}
	
	// Update is called once per frame
	void Update () {
		AdvertisementHandler.DisableAds();
	}
}
