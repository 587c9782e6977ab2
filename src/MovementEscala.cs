/*
 * Once the tutorial is over, moves this object in stages at 0.3 units per second toward
 * posicion[1], then posicion[2], then posicion[3], choosing the target by the seconds since the
 * level loaded.
 */
using UnityEngine;

public class MovementEscala : MonoBehaviour {

	float step;
	float TiempoInicio;
	float TiempoJugado;
	
	TutoInicio Tutorial;

	public Vector3[] posicion;
	// Use this for initialization
	void Start () {
	
		Tutorial = GameObject.Find ("TutoModel").GetComponent<TutoInicio> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Tutorial.InTuto == false) 
		{
			// Movemos el item hacia abajo
			TiempoJugado = Time.time - TiempoInicio;
			
			step = 0.3f * Time.deltaTime;
			
			// Between 100 and 110 seconds no branch runs and the object stays still; after 400
			// seconds it stops for good.
			if(TiempoJugado >= 30 && TiempoJugado <100)
				transform.position = Vector2.MoveTowards(transform.position, posicion[1], step);
			if(TiempoJugado >= 110 && TiempoJugado <220)
				transform.position = Vector2.MoveTowards(transform.position, posicion[2], step);
			if(TiempoJugado >= 220 && TiempoJugado <400)
				transform.position = Vector2.MoveTowards(transform.position, posicion[3], step);
		}
	}
	void OnLevelWasLoaded(int level)
	{
		TiempoInicio = Time.time;
	}
}
