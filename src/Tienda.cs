/*
 * Runs the shop screen. Each frame it re-reads the screen size and the "CoinQuaks" balance from
 * PlayerPrefs. It also places the MarSkin and MarMap markers on the currently selected skin and
 * map objects. OnGUI then draws the balance as a label. The static MapActual and SkinActual values
 * are written by Select taps and keep their values across scenes.
 */
using UnityEngine;


// Script de la tienda, solo este script contiene la variable MapActual, la cual se usa en otros 
// Scripts como en el script Creacion, donde se instancia el mapa seleccionado por el jugador en tienda
public class Tienda : MonoBehaviour {
	
	// Variable estatica, que guarda el ultimo mapa y la skin del personaje seleccionada, para conservarla
	public static int MapActual;

	// Arrays y variables
	public GameObject[] SkinPack;
	public GameObject[] MapPack;

	public GameObject MarSkin;
	public GameObject MarMap;
	private int CQ;
	private string SCQ;
	
	
	// Resolucion de la pantalla para calcular posiciones correctamente.
	public float ScreAncho = Screen.width;
	/// <summary>
	/// Both sizes are refreshed in Update, so OnGUI always places the label using the current
	/// resolution.
	/// </summary>
	public float ScreAlto = Screen.height;
	
	public GUIStyle NewGUI = new GUIStyle();

	// Skin seleccionada, usada en varios scripts.
	public static int SkinActual = 0;
	
	// Use this for initialization
	void Start ()
	{
		NewGUI.fontSize = 35;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		// Obtenemos la resolucion de la pantalla, para calcular posiciones
		ScreAncho = Screen.width;
		ScreAlto = Screen.height;

		// Obtenemos Quak Coins
		CQ = PlayerPrefs.GetInt ("CoinQuaks");

		// SkinActual and MapActual index straight into the packs, so each must be smaller than its
		// array's length.
		MarSkin.transform.localPosition = new Vector2(SkinPack[SkinActual].transform.position.x, SkinPack[SkinActual].transform.position.y);
		MarMap.transform.localPosition = new Vector2(MapPack[MapActual].transform.position.x, MapPack[MapActual].transform.position.y);
	}
	void OnGUI()
	{
		SCQ = CQ.ToString();

		// Mostramos las Quak Coins del jugador
		GUI.Label (new Rect (ScreAncho / 3.4f, ScreAlto / 80, ScreAncho / 8, ScreAlto / 8), "Quak Coins: " + SCQ, NewGUI);

	}
}
