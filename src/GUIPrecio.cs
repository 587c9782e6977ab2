using UnityEngine;

/// <summary>
/// Draws the shop prices, or "Comprado" for items already unlocked.
/// </summary>
public class GUIPrecio : MonoBehaviour {

	//Precio de los Quaks necesarios del objeto en cuestión.
	public string[] QuaksNecM;
	/// <summary>
	/// QuaksNecM holds the two map prices and QuaksNecS the two skin prices; each needs at least
	/// two entries.
	/// </summary>
	public string[] QuaksNecS;


	/// <summary>
	/// Only starting values; Update overwrites them every frame so the labels follow resolution
	/// changes.
	/// </summary>
	float ScreAncho = Screen.width;
	float ScreAlto = Screen.height;

	//Estilo del GUI
	public GUIStyle NewGUI = new GUIStyle();
	void Update () {
		ScreAncho = Screen.width;
		ScreAlto = Screen.height;
	}
	void OnGUI(){
		//Comprueba la comprabilidad de el primer mapa.
		if (PlayerPrefs.GetString ("MapaDesblo1") == "true"){
			// Positions are fractions of the screen: 2.2 places the first column near 45% of the
			// width, 1.35 the second near 74%; 2.95 and 1.56 place the map and skin rows near 34%
			// and 64% of the height.
			GUI.Label (new Rect(ScreAncho / 2.2f, ScreAlto / 2.95f, ScreAncho/8 , ScreAlto / 8), "Comprado",NewGUI);
		}else{
			GUI.Label (new Rect(ScreAncho / 2.2f, ScreAlto / 2.95f, ScreAncho/8 , ScreAlto / 8), QuaksNecM[0],NewGUI);
		}
		//Comprueba la comprabilidad del segundo mapa.
		if (PlayerPrefs.GetString ("MapaDesblo2") == "true"){
			GUI.Label (new Rect(ScreAncho / 1.35f, ScreAlto / 2.95f, ScreAncho/8 , ScreAlto / 8), "Comprado",NewGUI);
		}else{
			GUI.Label (new Rect(ScreAncho / 1.35f, ScreAlto / 2.95f, ScreAncho/8 , ScreAlto / 8), QuaksNecM[1],NewGUI);
		}
		//Comprueba la comprabilidad del primer skin.
		if (PlayerPrefs.GetString ("SkinDesblo1") == "true"){
			GUI.Label (new Rect(ScreAncho / 2.2f, ScreAlto / 1.56f, ScreAncho/8 , ScreAlto / 8), "Comprado",NewGUI);
		}else{
			GUI.Label (new Rect(ScreAncho / 2.2f, ScreAlto / 1.56f, ScreAncho/8 , ScreAlto / 8), QuaksNecS[0],NewGUI);
		}
		//Comprueba la comprabilidad del segundo skin.
		if (PlayerPrefs.GetString ("SkinDesblo2") == "true"){
			GUI.Label (new Rect(ScreAncho / 1.35f, ScreAlto / 1.56f, ScreAncho/8 , ScreAlto / 8), "Comprado",NewGUI);
		}else{
			GUI.Label (new Rect(ScreAncho / 1.35f, ScreAlto / 1.56f, ScreAncho/8 , ScreAlto / 8), QuaksNecS[1],NewGUI);
		}
	}
}
