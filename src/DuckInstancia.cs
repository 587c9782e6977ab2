using UnityEngine;

/// <summary>
/// Spawns ducks in waves with a random size and a random pause between waves.
/// </summary>
public class DuckInstancia : MonoBehaviour {

	//Número de patos mínimos por tanda
	public int MinNumInstan;
	//Número de patos máximos por tanda
	public int MaxNumInstan;
	//El tiempo que tarda entre pato y pato de una tanda.
	public float TiempoInstancia;
	//El precab de los patos
	public GameObject[] Pato;
	//El tiempo de espera que queda hasta la siguiente tanda
	private float TiempoTanda;
	//Espera mínima entre tandas
	public int MinNumTanda;
	//Espera máxima entre tandas
	public int MaxNumTanda;
	//Almacenador de tiempo de la última tanda
	float LastIntancia;
	//Numero que almacena los patos que quedan por salir en la tanda
	int NumIntancias;

	private TutoInicio Tutorial;
	public float VelocidadPatos;


	void Start () {
		//Se renueva al inicio
		NumIntancias = Random.Range (MinNumInstan, MaxNumInstan + 1);

		//Busca el objeto que contiene el Script de tutorial
		Tutorial = GameObject.Find("TutoModel").GetComponent<TutoInicio>();
	}
	 
	void Update () {
		if (!Tutorial.InTuto){
			// A new duck needs ducks left in the wave, TiempoInstancia seconds since the last one,
			// and the wave pause run down below zero.
			if (NumIntancias > 0 && Time.time - LastIntancia > TiempoInstancia && TiempoTanda < 0){
				GameObject go = Instantiate(Pato[Random.Range(0, Pato.Length)], transform.position, transform.rotation) as GameObject;
				NumIntancias -= 1;
				go.GetComponent<DUCK>().speed = VelocidadPatos;
				LastIntancia = Time.time;
			}else if (NumIntancias == 0){
				NumIntancias = Random.Range (MinNumInstan, MaxNumInstan + 1);
				// The pause is counted in frames, not seconds: it drops by one per Update, so 60
				// lasts about a second at 60 fps.
				TiempoTanda = Random.Range(MinNumTanda, MaxNumTanda + 1);
			}else{
				TiempoTanda--;
			}
		}
		// This block is separate from the one above, so it also runs outside the tutorial when
		// TutPat is true.
		if (Tutorial.TutPat){
			if (NumIntancias > 0 && Time.time - LastIntancia > TiempoInstancia && TiempoTanda < 0){
				GameObject go = Instantiate(Pato[Random.Range(0, Pato.Length)], transform.position, transform.rotation) as GameObject;
				NumIntancias -= 1;
				go.GetComponent<DUCK>().speed = VelocidadPatos;
				LastIntancia = Time.time;
			}else if (NumIntancias == 0){
				NumIntancias = Random.Range (MinNumInstan, MaxNumInstan + 1);
				TiempoTanda = Random.Range(MinNumTanda, MaxNumTanda + 1);
			}else{
				TiempoTanda--;
			}
		}
	}
}
