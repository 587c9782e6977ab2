/*
 * Tapping this object plays its sound and stores INum in Tienda's static MapActual or SkinActual,
 * depending on whether Item is "Mapa" or "Skin".
 */
using UnityEngine;

public class Select : MonoBehaviour {

	public string Item;
	public int INum;
	private Tienda Control;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		GetComponent<AudioSource>().Play();
		if (Item == "Mapa") 
		{
			Tienda.MapActual = INum;
		}

		if (Item == "Skin") 
		{
			Tienda.SkinActual = INum;
		}
	}
}
