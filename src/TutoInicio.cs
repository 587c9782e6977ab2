/*
 * Plays the opening tutorial as a timeline based on the seconds since the level loaded. Each time
 * window shows one of the Elementos, sets animator flags on the "Quak" and "Patoo" objects, and
 * raises one Tut* flag for that step. At set points it pauses the game once through Pausear. After
 * 30 seconds it hides the last element and shows the continue and repeat buttons. InTuto is set
 * true in Start and never cleared here. Movement, MovementEscala and ObjectMove all wait for it to
 * become false.
 */
using UnityEngine;

public class TutoInicio : MonoBehaviour {

	public bool InTuto;
	public bool TutIns1;
	public bool TutIns2;
	public bool TutIns3;
	public bool TutDes;
	public bool TutBon1;
	public bool TutBon2;
	public bool TutCor;
	public bool TutPat;
	/// <summary>
	/// Set in OnLevelWasLoaded. Time.time is scaled, so it does not advance while timeScale is 0,
	/// and the timeline freezes during a pause.
	/// </summary>
	float TiempoInicio;

	public GameObject[] Elementos;
	GameObject Player;
	public Animator PAnim;
	public Animator PlayerAnim;
	Instancia Instancia;

	public GameObject BtnContinuar;
	public GameObject BtnContinuarJuego;
	public GameObject BtnRepetir;

	/// <summary>
	/// A value of 1 means a pause is still pending at that step. It is reset to 0 when the pause
	/// fires, so each of the five pauses happens at most once.
	/// </summary>
	public int[] Pausas;
	public GameObject[] Desactivar;

	// Use this for initialization
	void Start () {
		InTuto = true;
		Player = GameObject.Find ("Quak");
		PlayerAnim = GameObject.Find ("Quak").GetComponent<Animator> ();
		PAnim = GameObject.Find ("Patoo").GetComponent<Animator> ();

		Instancia = GameObject.Find ("Instances").GetComponent<Instancia> ();
		PlayerAnim.SetBool ("Running", true);
		PAnim.SetBool ("Mover", true);
	}
	
	// Update is called once per frame
	void Update () {

		// Elemento 1 Patos volando
		if(Time.time - TiempoInicio >= 4 && Time.time - TiempoInicio < 10)
		{
			Elementos[0].SetActive(false);
			Elementos[1].SetActive(false);
			Elementos[2].SetActive(false);
			Elementos[3].SetActive(true);
			TutPat = true;
			PAnim.SetBool("Mover", false);
			PlayerAnim.SetBool("Running", false);
			// The pause fires on the first frame inside the 0.7 s window at the end of the step,
			// for example between 9.3 and 10 seconds here.
			if(Time.time - TiempoInicio >= 9.3 && Time.time - TiempoInicio < 10)
			{
				if(Pausas[0] == 1)
				{
					Pausas[0] = 0;
					Pausear();
				}
			}
		}

		// Elemento 2 Desactivar pato
		if(Time.time - TiempoInicio >= 10 && Time.time - TiempoInicio < 14)
		{
			TutPat = false;
			Elementos[3].SetActive(false);
			Elementos[4].SetActive(true);
			TutDes = true;
			PAnim.SetBool("Mover", true);
			PlayerAnim.SetBool("Running", true);
			if(Time.time - TiempoInicio >= 13.3 && Time.time - TiempoInicio < 14)
			{
				if(Pausas[1] == 1)
				{
					Pausas[1] = 0;
					Pausear();
				}
			}
		}
		// Elemento 3 Pato normal
		if(Time.time - TiempoInicio >= 14 && Time.time - TiempoInicio < 17)
		{
			TutDes = false;
			Elementos[4].SetActive(false);
			Elementos[5].SetActive(true);
			TutIns1 = true;
			PAnim.SetBool("Mover", false);
			PAnim.SetBool("Esquiva", true);
			PlayerAnim.SetBool("Running", true);
			
			if(Time.time - TiempoInicio >= 16.3 && Time.time - TiempoInicio < 17)
			{
				if(Pausas[2] == 1)
				{
					Pausas[2] = 0;
					Pausear();
				}
			}
		}
		if (Time.time - TiempoInicio >= 17 && Time.time - TiempoInicio < 19) 
		{
			TutIns1 = false;
			Elementos[5].SetActive(false);
			Elementos[6].SetActive(true);
			TutCor = true;
			PAnim.SetBool("Esquiva", false);
			PlayerAnim.SetBool("Running", false);
			if(Time.time - TiempoInicio >= 18.3 && Time.time - TiempoInicio < 19)
			{
				if(Pausas[3] == 1)
				{
					Pausas[3] = 0;
					Pausear();
				}
			}
		}
		// Elemento 4 Corazon bonus
		if(Time.time - TiempoInicio >= 20 && Time.time - TiempoInicio < 21)
		{
			TutCor = false;
			TutBon1 = true;
			PAnim.SetBool("Quieto", true);
			Elementos[6].SetActive(false);
			Elementos[7].SetActive(true);
		}
		// The pause for this step comes at the start of the window, at 21 seconds, rather than
		// near its end.
		if(Time.time - TiempoInicio >= 21 && Time.time - TiempoInicio < 23)
		{
			if(Pausas[4] == 1)
			{
				Pausas[4] = 0;
				Pausear();
			}
			TutBon1 = false;
			TutIns2 = true;
		}
		// Elemento 5 Bomba poder
		if(Time.time - TiempoInicio >= 25 && Time.time - TiempoInicio < 26)
		{
			TutIns2 = false;
			TutBon2 = true;
			PAnim.SetBool("Quieto", true);
		}
		if(Time.time - TiempoInicio >= 26.5 && Time.time - TiempoInicio < 28.5)
		{
			TutBon2 = false;
			TutIns3 = true;
		}

		// Tiempo Final del tutorial
		if(Time.time - TiempoInicio >= 30)
		{
			TutIns3 = false;
			Elementos[7].SetActive(false);
			Desactivar[0].SetActive(false);
			BtnContinuarJuego.SetActive(true);
			BtnRepetir.SetActive(true);
		}
	}

	// Pausar el tutorial e inicio
	void Pausear()
	{
		BtnContinuar.SetActive(true);
		// A time scale of 0 stops Time.time and every movement based on deltaTime; this class
		// never sets it back, so play resumes only when the scale is raised again.
		Time.timeScale = 0;
	}

	// Funcion que detecta cuando carga una nueva escena
	void OnLevelWasLoaded(int level)
	{
		TiempoInicio = Time.time;
	}
}
