/*
 * Handles a clickable button whose behavior is chosen by NombreBoton: pause, continue, restart or
 * go home, from the pause menu or the game-over menu. BMenus[0] is shown during play, BMenus[1] on
 * pause and BMenus[2] at game over. It reads Vida and GameOver from the Instancia on the
 * "Instances" object, and pauses the game with Player.Pausa and Time.timeScale.
 */
using UnityEngine;

public class Menus : MonoBehaviour
{
	private Movement Player;
	private Instancia Instances;
	
	public string NombreBoton;
	public GameObject[] BMenus;
	public GameObject cargando;
	/// <summary>
	/// Scene index loaded by both restart buttons.
	/// </summary>
	public int DifLevel;
	
	void Start()
	{
		Player = GameObject.Find ("Player").GetComponent<Movement>();
		Instances = GameObject.Find ("Instances").GetComponent<Instancia>();
	}
	
	void Update()
	{
		// Every instance of this script swaps to the game-over panel once lives reach zero and
		// Instancia has flagged game over.
		if(Instances.Vida == 0 && Instances.GameOver)
		{
			BMenus[0].active = false;
			BMenus[1].active = false;
			
			BMenus[2].active = true;
		}
	}
	
	void OnMouseUp()
	{
		// The click sound plays before any check, so it plays even when no branch applies.
		audio.Play();		
		
		//****BOTONES DE PAUSA****
		if(NombreBoton == "BPausa" && !Player.Pausa && Instances.Vida != 0)
        {	
            // Pause works only while unpaused and alive, and ads are enabled while paused.
            BMenus[0].active = false;
			BMenus[1].active = true;
			BMenus[2].active = false;
			
			//*********************ADS*********************
			AdvertisementHandler.EnableAds();
			//**************************************************
			
            if(Time.timeScale != 0f){
                // Pausing is skipped if time is already frozen.
                Player.Pausa = true;
                Time.timeScale = 0f;
            }
            
        }
		
		 // Continue restores the play panel and resumes normal time.
		 if(NombreBoton == "BContinuar" && Player.Pausa && Instances.Vida != 0)
         {
			 //*********************ADS*********************
			 AdvertisementHandler.DisableAds();
			 //**************************************************
			
			BMenus[0].active = true;
			BMenus[1].active = false;
			BMenus[2].active = false;
			
            Player.Pausa = false;
            Time.timeScale = 1;
         }
		
		
		// timeScale is reset before loading, so the reloaded scene does not start frozen.
		if(NombreBoton == "BPReiniciar" && Player.Pausa && Instances.Vida != 0)
        {
			//*********************ADS*********************
			 AdvertisementHandler.DisableAds();
			//**************************************************
			
			
			Time.timeScale = 1;
			Player.Pausa = false;
			Application.LoadLevel(DifLevel);
        }
		 
		 // Instead of loading a scene, it mutes audio, disables spawning and shows the cargando
		 // object.
		 if(NombreBoton == "BPHome" && Player.Pausa && Instances.Vida != 0)
         {
			 //******************ADS***************
			 AdvertisementHandler.DisableAds();
			 //************************************
			
			Time.timeScale = 1;
            Player.Pausa = true;			
			AudioListener.volume = 0;
			BMenus[1].active = false;
			BMenus[2].active = false;
			Instances.enabled = false;
			
			cargando.active = true;
			
         }
		 
		//****BOTONES DE FINAL****
		
		if(NombreBoton == "BFReiniciar" && Player.Pausa && Instances.Vida == 0)
        {
			//*********************ADS*********************
			AdvertisementHandler.DisableAds();
			//**************************************************
			
			
			Time.timeScale = 1;
			// Restarting after game over reloads the difficulty scene.
			Player.Pausa = false;			
			Application.LoadLevel(DifLevel);			
        }
		
		if(NombreBoton == "BFHome" && Player.Pausa && Instances.Vida == 0)
        {
			//*********************ADS*********************
			AdvertisementHandler.DisableAds();
			//**************************************************
			
			
			Time.timeScale = 1;
			Player.Pausa = false;			
			// Going home after game over loads scene index 0.
			Application.LoadLevel(0);			
        }
		
	}	
}
