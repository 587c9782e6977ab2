using UnityEngine;

/// <summary>
/// Power-up icon for the gloves; while cargado is true, one tap spends it on the player's Movement.
/// </summary>
public class ControlPoderGua : MonoBehaviour {

	//En este script desarrollo la habilidad de Quak de los guantes de fuerza.
	public bool cargado;

	//Script de movimiento de Quak
	private Movement Player;
	//Script de Tutorial
	private TutoInicio Tutorial;
	//Icono de los poderes
	public Sprite[] Texturas;
	
	void Start () {
		//Busca el objeto que contiene el script para que funcionen los poderes de Quak tanto con el tutorial como sin él.
		Tutorial = GameObject.Find("TutoModel").GetComponent<TutoInicio>();

		// Decided once at start: if InTuto changes later, this keeps pointing at the same object.
		if(Tutorial.InTuto)
		Player = GameObject.Find("Quak").GetComponent<Movement>();
		else
		Player = GameObject.Find("Player").GetComponent<Movement>();
	}
	void Update(){
		//Cambio de imagen de icono de guantes
		if (cargado){
			// Texturas needs at least two entries: index 0 is the charged icon, index 1 the spent
			// one.
			GetComponent<SpriteRenderer>().sprite = Texturas[0];
		}else{
			GetComponent<SpriteRenderer>().sprite = Texturas[1];
		}
	}
	void OnMouseUp(){
		if (cargado){
			Player.Guantes();
			// Cleared after the call so a second tap does nothing until something sets cargado
			// again.
			cargado = false;
		}	
	}	
}
