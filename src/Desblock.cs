using UnityEngine;

/// <summary>
/// Shop button; posicion[0] picks map 1 or 2, posicion[1] skin 1 or 2, and any other value unlocks
/// nothing on that axis.
/// </summary>
public class Desblock : MonoBehaviour {

	//Variables de Quaks necesarios para realizar lo objetivos
	public int QuaksNec;
	//Variables de Quaks que tenemos actualmente
	private int QuaksAct;
	//Variables que nos indica el objeto que nos toca desbloquear
	public int[] posicion;

	//Audios para la compra. 
	//El primero indica la compra y el segundo que no hay Quaks suficientes
	public AudioClip[] Sonidos;

	void Start () {
		//Comprueba que el tipo de mapa ha sido comprado para no tener un botón para desbloquearlo. 
		if (posicion[0] == 1 && PlayerPrefs.GetString ("MapaDesblo1") == "true"){
			Destroy(gameObject);
		}else if (posicion[0] == 2 && PlayerPrefs.GetString ("MapaDesblo2") == "true"){
			Destroy(gameObject);
		}
		//Comprueba que el tipo de skin ha sido comprada para no tener un botón para desbloquearla.
		if (posicion[1] == 1 && PlayerPrefs.GetString ("SkinDesblo1") == "true"){
			Destroy(gameObject);
		}else if (posicion[1] == 2 && PlayerPrefs.GetString ("SkinDesblo2") == "true"){
			Destroy(gameObject);
		}
	}
	//Constantemente está comprobando los Quaks que tenemos actualmente.
	void Update () {
		// Read each frame so the balance reflects purchases made by other buttons.
		QuaksAct = PlayerPrefs.GetInt("CoinQuaks");
	}
	//Si el usuario hace click sobre el objeto y tiene la cantidad perfecta o por encima de los Quaks necesarios, lo desbloquea 
	//y se le restan los Quaks necesarios del objeto.
	void OnMouseUp(){
		// Equal balance is enough: a price of 30 with 30 coins leaves 0.
		if (QuaksAct >= QuaksNec){
			GetComponent<AudioSource>().clip = Sonidos[0];
			GetComponent<AudioSource>().Play();
			int Resta = QuaksAct - QuaksNec;
			// The balance is written before the flags, so both saves happen in the same click.
			PlayerPrefs.SetInt("CoinQuaks", Resta);
			if (posicion[0] == 1){
				PlayerPrefs.SetString ("MapaDesblo1", "true");
			}else if (posicion[0] == 2){
				PlayerPrefs.SetString ("MapaDesblo2", "true");
			}
			if (posicion[1] == 1){
				PlayerPrefs.SetString ("SkinDesblo1", "true");
			}else if (posicion[1] == 2){
				PlayerPrefs.SetString ("SkinDesblo2", "true");
			}
			// Hidden instead of destroyed so the purchase sound finishes playing.
			gameObject.collider.enabled = false;
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
		}
		else if (QuaksAct < QuaksNec){
			GetComponent<AudioSource>().clip = Sonidos[1];
			GetComponent<AudioSource>().Play();
		}

	}
	
}
