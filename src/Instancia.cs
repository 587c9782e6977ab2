/*
 * Spawns the falling objects during normal play and during each tutorial phase, tracks lives, and
 * works out and saves the score when the game ends. Update runs everything in order each frame:
 * find the player, spawn on a timer that shortens as play goes on, detect game over, then score
 * once. OnGUI draws the live counters and hearts, and the score breakdown after game over. Other
 * code calls Damage and SumarPunto and reads Vida, GameOver and the tutorial counters. Elapsed
 * time is measured from TiempoInicio, which OnLevelWasLoaded sets.
 */
using UnityEngine;
using System.Collections;

public class Instancia : MonoBehaviour
{
	/// <summary>
	/// Spawn positions. The tutorial instruction phases use only indices 0 to 2, and the heart and
	/// bonus tutorial phases always use index 2, so at least three points are needed.
	/// </summary>
	public GameObject[] InstancePoints;
	public GameObject Obstaculo;
	/// <summary>
	/// Range in seconds for the wait between two spawns, before the time-based shortening is
	/// subtracted.
	/// </summary>
	public float MinSpeed, MaxSpeed;
	/// <summary>
	/// Integer range for an object's base fall speed; Random.Range with ints never returns
	/// MaxSpeedObj itself.
	/// </summary>
	public int MinSpeedObj, MaxSpeedObj;
	/// <summary>
	/// Time.time of the most recent spawn; every spawner compares against it, so normal and
	/// tutorial spawning share one timer.
	/// </summary>
	private float last;
	private int UltimaPosicionInst, Posicion;
	/// <summary>
	/// Lives. Zero triggers game over, Update caps the value at 5, and the count sets both the
	/// heart icons and the chance of a heart spawning.
	/// </summary>
	public int Vida = 3;
	
	/// <summary>
	/// Current wait in seconds before the next spawn; it is recomputed after each normal spawn.
	/// </summary>
	public float randomSpeed;
	
	public Sprite[] ImagenesNormal;
	public Sprite[] ImagenesBrillo;
	public Sprite[] ImagenBonus;
	public Sprite[] ImagenExplo;
	
	public RuntimeAnimatorController[] ControladoresNormal;
	public RuntimeAnimatorController[] ControladoresBrillo;
	public RuntimeAnimatorController[] ControladorBonus;
	public RuntimeAnimatorController[] ControladoresExplo;
	
	/// <summary>
	/// Divisors for elapsed seconds: VelocidadCreacion shortens the spawn wait and VelocidadCaida
	/// raises fall speed, so larger values mean slower ramping.
	/// </summary>
	public int VelocidadCreacion, VelocidadCaida; 
	/// <summary>
	/// Public counter, scored at 45, 50 or 60 points each by difficulty; Puntuacion is scored at
	/// 75, 90 or 110.
	/// </summary>
	public int PuntuacionObjetos;
	private int Puntuacion;
	
	[HideInInspector]
	private Movement Player;
	
	/// <summary>
	/// Best saved totals per difficulty, read in Start. PMaxGuardada holds the one for the current
	/// difficulty, for the record check in OnGUI.
	/// </summary>
	private int PMaxGuardadaF, PMaxGuardadaM, PMaxGuardadaD, PMaxGuardada;
	private string StrBonus, StrTotal, StrQuaks, StrPuntos, StrDestruidos;
	private int Bonus, Total, PuntosQuaks, PuntosObjetos, TotalF, TotalM, TotalD, CoinQuaks;
	private float TiempoInicio;
	
	public GUIStyle NewGUI = new GUIStyle();
	public Font Letra;
	public Texture2D[] Botones;
	/// <summary>
	/// Screen size is read once when the component is created, so GUI layout keeps those values if
	/// the window size changes.
	/// </summary>
	float ScreAncho = Screen.width;
	float ScreAlto = Screen.height;
	
	public GameObject[] Caras;
	private int Numero;
	private AudioSource SGolpe, SSave;
	public AudioClip Point;
	TutoInicio Tutorial;
	public AudioClip[] Sonidos;
	public float TiempoJuego;
	
	private GameObject cargando;
	[HideInInspector]	
	public bool GameOver, CargarData, Ready;
	int Probabilidad;
	
	public bool CCaras;
	
	/// <summary>
	/// Remaining spawns per tutorial phase: 0 normal, 1 to 3 instruction phases via indices 1, 5
	/// and 6, 2 heart, 3 bonus, 4 power. Each spawn decrements its slot.
	/// </summary>
	public int[] TutoCrear;
	
	public string Dificultad;
	
	public GameObject[] Mapas;
	
	public RuntimeAnimatorController[] CPersonajeN;
	
	public RuntimeAnimatorController[] CPersonajeB;
	
	void Start()
	{
		//found the tutorial
		Tutorial = GameObject.Find("TutoModel").GetComponent<TutoInicio>();
		
		
		if(Tutorial.InTuto)
		{
			//found player quak
			Player = GameObject.Find("Quak").GetComponent<Movement>();
		}
		
		if(!Tutorial.InTuto)
		{
			//found player normal			
			Player = GameObject.Find("Player").GetComponent<Movement>();		
		}
		
		
		
		// Applies the shop's current skin: slot 0 gets the normal controller and slot 1 the one
		// from CPersonajeB, and the normal one is set on the Animator at once.
		Player.PersonajeControla[0] = CPersonajeN[Tienda.SkinActual];
		Player.PersonajeControla[1] = CPersonajeB[Tienda.SkinActual];
		
		Player.GetComponent<Animator>().runtimeAnimatorController = CPersonajeN[Tienda.SkinActual];
		
		
		// Only the shop's current map is activated here; the others keep whatever state the scene
		// gives them.
		Mapas[Tienda.MapActual].active = true;
		
		// Only the best score for the current difficulty is loaded; a Dificultad other than the
		// three strings leaves it at 0.
		if(Dificultad == "Facil")		
		PMaxGuardadaF = PlayerPrefs.GetInt("PuntosActualF");
		
		if(Dificultad == "Medio")		
		PMaxGuardadaM = PlayerPrefs.GetInt("PuntosActualM");
		
		if(Dificultad == "Dificil")		
		PMaxGuardadaD = PlayerPrefs.GetInt("PuntosActualD");
		
		CoinQuaks = PlayerPrefs.GetInt("CoinQuaks");
		
		NewGUI.fontSize = 25;
	    NewGUI.font = Letra;
		
		// First spawn wait; later ones come from the shrinking formula in Update.
		randomSpeed = Random.Range(MinSpeed, MaxSpeed);
		Vida = 3;
		Time.timeScale = 1;
		
		// Two separate sources, so a hit sound and a point sound can play at once without cutting
		// each other off.
		SGolpe = gameObject.AddComponent<AudioSource>();		
		SGolpe.rolloffMode = AudioRolloffMode.Linear;
		SGolpe.minDistance = 50f;
		
		SSave = gameObject.AddComponent<AudioSource>();
		
		SSave.minDistance = 80f;
		SSave.clip = Point;		 
	}
	
	/// <summary>
	/// The player is looked up by name every frame, following whichever object the tutorial state
	/// currently calls for.
	/// </summary>
	void Update()
	{
		
		
		//found player quak
		if(Tutorial.InTuto)		
			Player = GameObject.Find("Quak").GetComponent<Movement>();		
		else	
			Player = GameObject.Find("Player").GetComponent<Movement>();
			
		
		
		
		
		
		////////*****************INSTANTIATE****************//////////
		if(!Tutorial.InTuto)
		{
		// Normal spawning runs only outside the tutorial, once more than randomSpeed seconds have
		// passed since the last spawn.
		if(Time.time - last > randomSpeed)
		{						
				Posicion = Random.Range(0, InstancePoints.Length);
		
				// Rerolls until the point differs from the previous spawn, so two spawns in a row
				// never share a position.
				while(Posicion == UltimaPosicionInst)
				{	
					Posicion = Random.Range(0, InstancePoints.Length);
				}				
				UltimaPosicionInst = Posicion;	
			
				GameObject a = Instantiate(Obstaculo, InstancePoints[Posicion].transform.position, transform.rotation) as GameObject;
			
				// The roll's upper bound grows as lives fall. With 5 lives the roll is 0 to 96, so
				// no heart (98 or more) can appear; with 3 lives only 98 gives a heart; with 2 or
				// fewer both 98 and 99 do.
				if(Vida == 5)
				Probabilidad = Random.Range(0, 97);
				
				if(Vida ==  4) 
				Probabilidad = Random.Range(0, 98);
				
				if(Vida ==  3) 
				Probabilidad = Random.Range(0, 99);
				
				if(Vida <= 2) 
				Probabilidad = Random.Range(0, 100);				
				
				// Rolls of 94 and up give pickups, whose tag is cleared, unlike other spawns.
				if(Probabilidad >= 94)
				{
					a.tag = "Untagged";
					
					if(Probabilidad >= 94 && Probabilidad < 98)
					{
						// The integer upper bound excludes ImagenBonus.Length-1, so with three
						// bonus images only index 0 (Bonus) or 1 (Poder) is picked; index 2 is
						// left for hearts.
						int Numero = Random.Range(0,ImagenBonus.Length-1);
						a.GetComponent<ObjectMove>().image = ImagenBonus[Numero];
						a.GetComponent<ObjectMove>().controlador = ControladorBonus[Numero];
						if(Numero == 0)
						a.GetComponent<ObjectMove>().Bonus = true;
						
						if(Numero == 1)
						a.GetComponent<ObjectMove>().Poder = true;
					}
				
					if(Probabilidad >= 98)
					{
						// Heart pickups always use image and controller index 2.
						a.GetComponent<ObjectMove>().Corazon = true;
						a.GetComponent<ObjectMove>().image = ImagenBonus[2];
						a.GetComponent<ObjectMove>().controlador = ControladorBonus[2];
					}				
				}				
				
				else if(Probabilidad < 94 && Probabilidad >= 65)
				{			
					// Rolls 65 to 93 give an indestructible object with a random glow look and an
					// explosion look chosen on its own.
					int Numero = Random.Range(0, ImagenesBrillo.Length);
					int Numero2 = Random.Range(0, ImagenExplo.Length);
					a.GetComponent<ObjectMove>().image = ImagenesBrillo[Numero];
					a.GetComponent<ObjectMove>().imagenExplo = ImagenExplo[Numero2];
					a.GetComponent<ObjectMove>().controlador = ControladoresBrillo[Numero];
					a.GetComponent<ObjectMove>().controladorEx = ControladoresExplo[Numero2];
					a.GetComponent<ObjectMove>().Indestruible = true;
				}
				
				else
				{
					// Rolls under 65 give a destructible normal object.
					int Numero = Random.Range(0, ImagenesNormal.Length);	
					int Numero2 = Random.Range(0, ImagenExplo.Length);
					a.GetComponent<ObjectMove>().image = ImagenesNormal[Numero];
					a.GetComponent<ObjectMove>().imagenExplo = ImagenExplo[Numero2];
					a.GetComponent<ObjectMove>().controlador = ControladoresNormal[Numero];
					a.GetComponent<ObjectMove>().controladorEx = ControladoresExplo[Numero2];
					a.GetComponent<ObjectMove>().Indestruible = false;	
				}
				
				// Fall speed rises with play time. For example, a base of 3 after 90 s with
				// VelocidadCaida 30 gives 3 + 90/30 = 6.
				a.GetComponent<ObjectMove>().vel = Random.Range(MinSpeedObj, MaxSpeedObj) + (Time.time - TiempoInicio) / VelocidadCaida;
			
				last = Time.time;
				
				// The next wait shrinks with play time. For example, a roll of 1.5 after 100 s
				// with VelocidadCreacion 200 gives 1.5 - 0.5 = 1.0 s.
				randomSpeed = Random.Range(MinSpeed, MaxSpeed) - ((Time.time - TiempoInicio)/VelocidadCreacion);
				
				
				
				// Once the wait falls to 0.2 s or below, it is set to a fixed floor for the
				// difficulty; any other Dificultad keeps the computed value.
				if(randomSpeed <= 0.2f)
				{
					if(Dificultad == "Facil")
					randomSpeed = 0.38f;
					
					if(Dificultad == "Medio")
					randomSpeed = 0.27f;
					
					if(Dificultad == "Dificil")
					randomSpeed = 0.21f;
				}
		}
		}
		////////////////################/////////////////////////
		
		
		
		//detecta gameover
		if(Vida == 0 && !CargarData)
		{
			// This looks up the object named "Player" even in the tutorial, and turns off its
			// collider so no more hits register after death.
			BoxCollider2D Colision = GameObject.Find("Player").GetComponent<BoxCollider2D>();
			Colision.enabled = false;
			
			//*********************ADS*********************
			AdvertisementHandler.EnableAds();
			//**************************************************
			
			CargarData = true;
			GameOver = true;
		}
		
		// Runs the frame after game over is detected, or the same frame, and Ready stops it from
		// running again.
		if(CargarData && !Ready)
		CargarNuevoPuntaje();
		
		
		
		//Tiempo de juego transcurrido
		if(Vida != 0)
		TiempoJuego += Time.deltaTime;
		
		
		// The cap comes after spawning, so a frame where Vida is above 5 sets no roll range, and
		// the previous Probabilidad is used.
		if(Vida > 5)
		Vida = 5;
		
		
		
	
		
	
		
		
		
	    //********************TUTORIAL*************************
		if(Tutorial.TutDes)
		{			
			// In this tutorial phase, normal destructible objects spawn until TutoCrear[0] reaches
			// zero; the timer restarts only when something spawns.
			if(Time.time - last > randomSpeed)
			{						
				Posicion = Random.Range(0, InstancePoints.Length);
		
				while(Posicion == UltimaPosicionInst)
				{	
					Posicion = Random.Range(0, InstancePoints.Length);
				}				
				UltimaPosicionInst = Posicion;	
				
			
				if(TutoCrear[0] > 0)
				{	
					GameObject a = Instantiate(Obstaculo, InstancePoints[Posicion].transform.position, transform.rotation) as GameObject;
					int Numero = Random.Range(0, ImagenesNormal.Length);	
					int Numero2 = Random.Range(0, ImagenExplo.Length);
					a.GetComponent<ObjectMove>().image = ImagenesNormal[Numero];
					a.GetComponent<ObjectMove>().imagenExplo = ImagenExplo[Numero2];
					a.GetComponent<ObjectMove>().controlador = ControladoresNormal[Numero];
					a.GetComponent<ObjectMove>().controladorEx = ControladoresExplo[Numero2];
					a.GetComponent<ObjectMove>().Indestruible = false;					
					TutoCrear[0]--;
					
					// Tutorial objects speed up with a fixed divisor of 180 instead of
					// VelocidadCaida.
					a.GetComponent<ObjectMove>().vel = Random.Range(MinSpeedObj, MaxSpeedObj) + (Time.time - TiempoInicio) / 180f ;
				
				    last = Time.time;
				}			
			}		
		}
		
		
		
		// Instruction phases spawn indestructible objects, each drawing from its own counter.
		if(Tutorial.TutIns1 || Tutorial.TutIns2 || Tutorial.TutIns3)
		{
			if(Time.time - last > randomSpeed)
		    {	
				// Only the first three points are used, with the same no-repeat reroll.
				Posicion = Random.Range(0, 3);
			    while(Posicion == UltimaPosicionInst)
			    {	
				    Posicion = Random.Range(0, 3);
			    }
			    UltimaPosicionInst = Posicion;
				
				int Numero = Random.Range(0, ImagenesBrillo.Length);
				int Numero2 = Random.Range(0, ImagenExplo.Length);
				
				if(Tutorial.TutIns1 && TutoCrear[1] > 0)
				{	
					GameObject a = Instantiate(Obstaculo, InstancePoints[Posicion].transform.position, transform.rotation) as GameObject;					
					a.GetComponent<ObjectMove>().image = ImagenesBrillo[Numero];
					a.GetComponent<ObjectMove>().imagenExplo = ImagenExplo[Numero2];
					a.GetComponent<ObjectMove>().controlador = ControladoresBrillo[Numero];
					a.GetComponent<ObjectMove>().controladorEx = ControladoresExplo[Numero2];
					a.GetComponent<ObjectMove>().Indestruible = true;				
					a.GetComponent<ObjectMove>().vel = Random.Range(MinSpeedObj, MaxSpeedObj) + (Time.time - TiempoInicio) / 180f;						
					TutoCrear[1]--;
				}	
				
				if(Tutorial.TutIns2 && TutoCrear[5] > 0)
				{	
					GameObject a = Instantiate(Obstaculo, InstancePoints[Posicion].transform.position, transform.rotation) as GameObject;					
					a.GetComponent<ObjectMove>().image = ImagenesBrillo[Numero];
					a.GetComponent<ObjectMove>().imagenExplo = ImagenExplo[Numero2];
					a.GetComponent<ObjectMove>().controlador = ControladoresBrillo[Numero];
					a.GetComponent<ObjectMove>().controladorEx = ControladoresExplo[Numero2];
					a.GetComponent<ObjectMove>().Indestruible = true;				
					a.GetComponent<ObjectMove>().vel = Random.Range(MinSpeedObj, MaxSpeedObj) + (Time.time - TiempoInicio) / 180f;						
					TutoCrear[5]--;
				}
				
				
				if(Tutorial.TutIns3 && TutoCrear[6] > 0)
				{	
					GameObject a = Instantiate(Obstaculo, InstancePoints[Posicion].transform.position, transform.rotation) as GameObject;					
					a.GetComponent<ObjectMove>().image = ImagenesBrillo[Numero];
					a.GetComponent<ObjectMove>().imagenExplo = ImagenExplo[Numero2];
					a.GetComponent<ObjectMove>().controlador = ControladoresBrillo[Numero];
					a.GetComponent<ObjectMove>().controladorEx = ControladoresExplo[Numero2];
					a.GetComponent<ObjectMove>().Indestruible = true;				
					a.GetComponent<ObjectMove>().vel = Random.Range(MinSpeedObj, MaxSpeedObj) + (Time.time - TiempoInicio) / 180f;						
					TutoCrear[6]--;
				}
				
				
				
				
				
				
				// The timer restarts even when every counter is spent, unlike the other tutorial
				// phases.
				last = Time.time;				
		    }			
		}
		
		
		// Heart tutorial: hearts always fall from point 2 until TutoCrear[2] runs out.
		if(Tutorial.TutCor)
		{
			if(Time.time - last > randomSpeed)
		    {				
				Posicion = 2;			   
				
				if(TutoCrear[2] > 0)
				{
					GameObject a = Instantiate(Obstaculo, InstancePoints[Posicion].transform.position, transform.rotation) as GameObject;					
					a.GetComponent<ObjectMove>().Corazon = true;
					a.GetComponent<ObjectMove>().image = ImagenBonus[2];
					a.GetComponent<ObjectMove>().controlador = ControladorBonus[2];
					TutoCrear[2]--;
					a.GetComponent<ObjectMove>().vel = Random.Range(MinSpeedObj, MaxSpeedObj) + (Time.time - TiempoInicio) / 180f;						
				    last = Time.time;
				}			
		    }		
		}
		
		
		
		// Bonus tutorial: uses bonus index 0 with the Bonus flag and a slower speed ramp of 240.
		if(Tutorial.TutBon1)
		{
			if(Time.time - last > randomSpeed)
		    {				
				Posicion = 2;			   
				
				if(TutoCrear[3] > 0)
				{
					GameObject a = Instantiate(Obstaculo, InstancePoints[Posicion].transform.position, transform.rotation) as GameObject;					
					a.GetComponent<ObjectMove>().image = ImagenBonus[0];
					a.GetComponent<ObjectMove>().controlador = ControladorBonus[0];
					a.GetComponent<ObjectMove>().Bonus = true;
					TutoCrear[3]--;
					a.GetComponent<ObjectMove>().vel = Random.Range(MinSpeedObj, MaxSpeedObj) + (Time.time - TiempoInicio) / 240f;						
				    last = Time.time;
				}			
		    }		
		}
		
		// Power tutorial: uses bonus index 1 with the Poder flag.
		if(Tutorial.TutBon2)
		{
			if(Time.time - last > randomSpeed)
		    {				
				Posicion = 2;			   
				
				if(TutoCrear[4] > 0)
				{
					GameObject a = Instantiate(Obstaculo, InstancePoints[Posicion].transform.position, transform.rotation) as GameObject;					
					a.GetComponent<ObjectMove>().image = ImagenBonus[1];
					a.GetComponent<ObjectMove>().controlador = ControladorBonus[1];
					a.GetComponent<ObjectMove>().Poder = true;
					TutoCrear[4]--;
					a.GetComponent<ObjectMove>().vel = Random.Range(MinSpeedObj, MaxSpeedObj) + (Time.time - TiempoInicio) / 240f;						
				    last = Time.time;
				}			
		    }		
		}		
		
		//****************END*************************
				
	}
	
	
	
	/// <summary>
	/// Runs every GUI event. The game-over panel recomputes its strings each call, and the stored
	/// best shown comes straight from PlayerPrefs, which already holds the new total if it was
	/// higher.
	/// </summary>
	void OnGUI()
	{
		//GUILabels Inicio
		if(GameOver)
		{
			NewGUI.fontSize = 32;
			StrQuaks = PuntosQuaks.ToString();
			StrPuntos = PuntosObjetos.ToString();
			StrBonus = Bonus.ToString();
			StrTotal = Total.ToString();
			GUI.Label(new Rect(ScreAncho/1.85f,ScreAlto/4.6f,ScreAncho/8,ScreAlto/8), StrQuaks ,NewGUI);
			GUI.Label(new Rect(ScreAncho/1.85f,ScreAlto/2.5f,ScreAncho/8,ScreAlto/8), StrPuntos ,NewGUI);
			GUI.Label(new Rect(ScreAncho/1.85f,ScreAlto/1.74f,ScreAncho/8,ScreAlto/8), " + " + StrBonus ,NewGUI);
			GUI.Label(new Rect(ScreAncho/1.9f, ScreAlto/1.65f, ScreAncho/8,ScreAlto/8), "__________", NewGUI);
			GUI.Label(new Rect(ScreAncho/4.4f, ScreAlto/1.5f, ScreAncho/8,ScreAlto/8), "Total:", NewGUI);
			GUI.Label(new Rect(ScreAncho/1.85f,ScreAlto/1.5f,ScreAncho/8,ScreAlto/8), StrTotal ,NewGUI);
			
			if(Dificultad == "Facil")
			GUI.Label(new Rect(ScreAncho/1.85f,ScreAlto/1.28f,ScreAncho/8,ScreAlto/8), PlayerPrefs.GetInt("PuntosActualF").ToString() ,NewGUI);
			
			if(Dificultad == "Medio")
			GUI.Label(new Rect(ScreAncho/1.85f,ScreAlto/1.28f,ScreAncho/8,ScreAlto/8), PlayerPrefs.GetInt("PuntosActualM").ToString() ,NewGUI);
			
			if(Dificultad == "Dificil")
			GUI.Label(new Rect(ScreAncho/1.85f,ScreAlto/1.28f,ScreAncho/8,ScreAlto/8), PlayerPrefs.GetInt("PuntosActualD").ToString() ,NewGUI);
			
			
			// Compares against the best loaded at Start, because the saved value may already have
			// been overwritten by this total.
			if(Total > PMaxGuardada)
			GUI.Label(new Rect(ScreAncho/4f, ScreAlto/1.07f, ScreAncho/8,ScreAlto/8), "¡¡NUEVO RECORD!!", NewGUI);
			
			
			// Freezes the game while the game-over panel is up; the Menus restart and home buttons
			// set timeScale back to 1.
			Player.Pausa = true;
			Time.timeScale = 0;
		}
		
		// The live HUD shows the PuntuacionObjetos counter with icon Botones[2] and the Puntuacion
		// counter with icon Botones[1].
		if(Vida != 0)
		{
			StrDestruidos = PuntuacionObjetos.ToString();
			StrQuaks = Puntuacion.ToString();
			GUI.Label(new Rect(ScreAncho/8.3f,ScreAlto/120,ScreAncho/10,ScreAlto/10), StrDestruidos ,NewGUI);
			GUI.Label(new Rect(ScreAncho/28.5f, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[2]);
			
			GUI.Label(new Rect(ScreAncho/8.3f,ScreAlto/13,ScreAncho/10,ScreAlto/10), StrQuaks ,NewGUI);
			GUI.Label(new Rect(ScreAncho/28.5f, ScreAlto/13, ScreAncho/15, ScreAlto/13), Botones[1]);
		}
		// One heart icon, Botones[0], is drawn per life; five lives use two rows.
		if(Vida == 5)
		{
			GUI.Label(new Rect(ScreAncho/2, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
			GUI.Label(new Rect(ScreAncho/2.45f, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
			GUI.Label(new Rect(ScreAncho/1.7f, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
			GUI.Label(new Rect(ScreAncho/2.15f, ScreAlto/16, ScreAncho/15, ScreAlto/13), Botones[0]);
			GUI.Label(new Rect(ScreAncho/1.8f, ScreAlto/16, ScreAncho/15, ScreAlto/13), Botones[0]);
		}
		
		if(Vida == 4)
		{
			GUI.Label(new Rect(ScreAncho/2, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
			GUI.Label(new Rect(ScreAncho/2.45f, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
			GUI.Label(new Rect(ScreAncho/1.7f, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
			GUI.Label(new Rect(ScreAncho/2.2f, ScreAlto/16, ScreAncho/15, ScreAlto/13), Botones[0]);
		}
		
		if(Vida == 3)
		{
			GUI.Label(new Rect(ScreAncho/2, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
			GUI.Label(new Rect(ScreAncho/2.45f, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
			GUI.Label(new Rect(ScreAncho/1.7f, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
		}
		if(Vida == 2)
		{
			GUI.Label(new Rect(ScreAncho/2, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
			GUI.Label(new Rect(ScreAncho/2.45f, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
		}
		
		if(Vida == 1)
		{
			GUI.Label(new Rect(ScreAncho/2.45f, ScreAlto/120, ScreAncho/15, ScreAlto/13), Botones[0]);
		}	
			
	}
	
	
	/// <summary>
	/// Called from outside on a hit. It activates a random face object, plays a random hit clip and
	/// holds CCaras true briefly; nothing here turns the face object off again.
	/// </summary>
	public void Damage()
	{
		CCaras = true;
		Numero = Random.Range(0, Caras.Length);
		Caras[Numero].active = true;
		
		SGolpe.clip = Sonidos[Random.Range(0, Sonidos.Length)];	
		SGolpe.Play();
		
		StartCoroutine(Animar());
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so while timeScale is 0 the reset of CCaras waits until
	/// play resumes.
	/// </summary>
	public IEnumerator Animar()
	{
		yield return new WaitForSeconds(0.4f);
		CCaras = false;
	}
	
	
	/// <summary>
	/// Adds one to the Puntuacion counter and plays the point clip.
	/// </summary>
	public void SumarPunto()
	{
		SSave.Play();
		Puntuacion++;
	}
	
	/// <summary>
	/// Marks the start of play time for the speed and spawn-wait formulas.
	/// </summary>
	void OnLevelWasLoaded(int level) {    
        TiempoInicio = Time.time;
		
		Debug.Log(TiempoInicio);
    }
	
	/// <summary>
	/// Works out the score for the current difficulty. For example, on Facil with Puntuacion 10,
	/// PuntuacionObjetos 20 and 300 s played: 750 + 900 + floor(3) = 1653.
	/// </summary>
	void CargarNuevoPuntaje()
	{
		if(Dificultad == "Facil")	
		{		
			PuntosQuaks = Puntuacion * 75;
			PuntosObjetos = PuntuacionObjetos * 45;		
			Bonus = Mathf.FloorToInt(TiempoJuego * 0.01f);
			TotalF = PuntosQuaks + PuntosObjetos + Bonus;
			
			
			
			// Writes the larger of this total and the loaded best, so the saved best never goes
			// down.
			PlayerPrefs.SetInt("PuntosActualF", Mathf.Max(TotalF, PMaxGuardadaF));
			
			Total = TotalF;
			PMaxGuardada = PMaxGuardadaF;
		}
		
		if(Dificultad == "Medio")
		{
			PuntosQuaks = Puntuacion * 90;
			PuntosObjetos = PuntuacionObjetos * 50;		
			Bonus = Mathf.FloorToInt(TiempoJuego * 0.01f);
			TotalM = PuntosQuaks + PuntosObjetos + Bonus;
			
			
			
			PlayerPrefs.SetInt("PuntosActualM", Mathf.Max(TotalM, PMaxGuardadaM));
			
			Total = TotalM;
			PMaxGuardada = PMaxGuardadaM;
		}
		
		if(Dificultad == "Dificil")
		{
			PuntosQuaks = Puntuacion * 110;
			PuntosObjetos = PuntuacionObjetos * 60;		
			Bonus = Mathf.FloorToInt(TiempoJuego * 0.02f);
			TotalD = PuntosQuaks + PuntosObjetos + Bonus;
			
			
			
			PlayerPrefs.SetInt("PuntosActualD", Mathf.Max(TotalD, PMaxGuardadaD));
			
			Total = TotalD;
			PMaxGuardada = PMaxGuardadaD;
		}
		
		
		// Only the PuntosQuaks part of the score is added to the saved coins.
		CoinQuaks = CoinQuaks + PuntosQuaks;
		
		
		
		// The coin balance is saved at once, independent of the best-score check.
		PlayerPrefs.SetInt("CoinQuaks", CoinQuaks);
		
		// Stops Update from calling this again, so coins are added only once per game.
		Ready = true;
	}
}
