/*
 * Handles taps on menu buttons, with the string Nombre choosing which branches of OnMouseUp run.
 * Results reach other scripts through statics: AnimarBarra.Escena and VerTuto pick the scene the
 * loading bar opens, Container.NoRecordarTuto decides whether the tutorial prompt appears, and
 * MostrarStats makes Puntuacion draw the stored scores.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonMain : MonoBehaviour
{
	public string Nombre;

	public Texture2D[] Texturas;

	public GameObject TextDificultad;

	[NonSerialized]
	public static bool MuteActivo;

	/// <summary>
	/// Click counter shared by the Sonido and CheckTuto branches. Start sets it to 1, so a first
	/// click takes the second branch.
	/// </summary>
	private int counts;

	public GameObject ObjetoActivar;

	public GameObject ObjetoTuto;

	public GameObject ObjetoDesactivar;

	public Animator InfoAnim;

	public Animator InfoDif;

	public GameObject[] Brillos;

	[NonSerialized]
	public static bool MostrarStats;

	/// <summary>
	/// Counter for Score. It starts at 0, so its first click shows the scores.
	/// </summary>
	public int countm;

	public virtual void Start()
	{
		Time.timeScale = 1f;
		counts = 1;
	}

	public virtual void Update()
	{
		// Find returns only active objects, so an active object named Informacion must exist, or
		// GetComponent here throws.
		InfoAnim = GameObject.Find("Informacion").GetComponent<Animator>();
	}

	public virtual System.Collections.IEnumerator OnMouseUp()
	{
		audio.Play();
		if (Nombre == "Jugar")
		{
			ObjetoActivar.active = true;
			ObjetoDesactivar.active = false;
			Brillos[0].active = true;
			Brillos[1].active = true;
		}
		// JugarF, JugarM and JugarD differ only in the index stored in AnimarBarra.Escena: 2, 3 or
		// 4. After 0.5 seconds they show the tutorial prompt. If NoRecordarTuto is set, they show
		// ObjetoActivar instead and clear VerTuto, so the bar loads Escena.
		if (Nombre == "JugarF")
		{
			InfoDif = GameObject.Find("Dificultad").GetComponent<Animator>();
			TextDificultad.active = true;
			Brillos[0].active = false;
			Brillos[1].active = false;
			yield return new WaitForSeconds(0.5f);
			if (!Container.NoRecordarTuto)
			{
				ObjetoTuto.active = true;
			}
			else
			{
				ObjetoActivar.active = true;
				AnimarBarra.VerTuto = false;
			}
			InfoDif.SetBool("Salir", true);
			AnimarBarra.Escena = 2;
			ObjetoDesactivar.active = false;
		}
		if (Nombre == "JugarM")
		{
			InfoDif = GameObject.Find("Dificultad").GetComponent<Animator>();
			TextDificultad.active = true;
			Brillos[0].active = false;
			Brillos[1].active = false;
			yield return new WaitForSeconds(0.5f);
			if (!Container.NoRecordarTuto)
			{
				ObjetoTuto.active = true;
			}
			else
			{
				ObjetoActivar.active = true;
				AnimarBarra.VerTuto = false;
			}
			InfoDif.SetBool("Salir", true);
			AnimarBarra.Escena = 3;
			ObjetoDesactivar.active = false;
		}
		if (Nombre == "JugarD")
		{
			InfoDif = GameObject.Find("Dificultad").GetComponent<Animator>();
			TextDificultad.active = true;
			Brillos[0].active = false;
			Brillos[1].active = false;
			yield return new WaitForSeconds(0.5f);
			if (!Container.NoRecordarTuto)
			{
				ObjetoTuto.active = true;
			}
			else
			{
				ObjetoActivar.active = true;
				AnimarBarra.VerTuto = false;
			}
			InfoDif.SetBool("Salir", true);
			AnimarBarra.Escena = 4;
			ObjetoDesactivar.active = false;
		}
		if (Nombre == "Sonido")
		{
			counts++;
			// Trace: the first click raises counts from 1 to 2, shows Texturas[0], sets MuteActivo
			// and resets counts to 0. The next click raises it to 1 and restores Texturas[1].
			if (counts == 1)
			{
				renderer.material.mainTexture = Texturas[1];
				MuteActivo = false;
			}
			else if (counts >= 2)
			{
				renderer.material.mainTexture = Texturas[0];
				MuteActivo = true;
				counts = 0;
			}
		}
		if (Nombre == "Info")
		{
			InfoAnim.SetBool("Entrar", true);
			InfoAnim.SetBool("Salir", false);
			yield return new WaitForSeconds(0.1f);
			ObjetoDesactivar.active = false;
		}
		if (Nombre == "Creditos")
		{
			ObjetoActivar.active = true;
			InfoAnim.SetBool("Entrar", false);
			InfoAnim.SetBool("Salir", true);
		}
		if (Nombre == "CerrarInf")
		{
			InfoAnim.SetBool("Entrar", false);
			InfoAnim.SetBool("Salir", true);
			yield return new WaitForSeconds(0.1f);
			ObjetoActivar.active = true;
		}
		if (Nombre == "CerrarCre")
		{
			InfoAnim.SetBool("Entrar", true);
			InfoAnim.SetBool("Salir", false);
			ObjetoDesactivar.active = false;
		}
		if (Nombre == "CerrarPlay")
		{
			ObjetoActivar.active = true;
			ObjetoDesactivar.active = false;
			Brillos[0].active = false;
			Brillos[1].active = false;
		}
		if (Nombre == "SiTuto")
		{
			AnimarBarra.VerTuto = true;
			ObjetoActivar.active = true;
			ObjetoDesactivar.active = false;
		}
		if (Nombre == "NoTuto")
		{
			AnimarBarra.VerTuto = false;
			ObjetoActivar.active = true;
			ObjetoDesactivar.active = false;
		}
		if (Nombre == "CheckTuto")
		{
			// Uses the same counter as Sonido: the first click sets NoRecordarTuto and hides
			// ObjetoActivar; the second click clears it and shows ObjetoActivar again.
			counts++;
			if (counts == 1)
			{
				ObjetoActivar.active = true;
				Container.NoRecordarTuto = false;
			}
			else if (counts >= 2)
			{
				ObjetoActivar.active = false;
				Container.NoRecordarTuto = true;
				counts = 0;
			}
		}
		if (Nombre == "Tuto")
		{
			Container.NoRecordarTuto = false;
			PlayerPrefs.SetString("RecTuto", "false");
			// Escena 0 is the scene AnimarBarra.Cargar loads when it does not take the tutorial
			// branch.
			AnimarBarra.Escena = 0;
			ObjetoActivar.active = true;
			Application.LoadLevel(1);
		}
		if (Nombre == "Score")
		{
			// The first click moves this button to ObjetoDesactivar and shows the scores; the
			// second moves it to ObjetoTuto and hides them.
			countm++;
			if (countm == 1)
			{
				ObjetoActivar.active = true;
				transform.position = ObjetoDesactivar.transform.position;
				MostrarStats = true;
			}
			else if (countm >= 2)
			{
				ObjetoActivar.active = false;
				MostrarStats = false;
				transform.position = ObjetoTuto.transform.position;
				countm = 0;
			}
		}
		if (Nombre == "Calificanos")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
		}
		if (Nombre == "Facebook")
		{
			Application.OpenURL("https://www.facebook.com/ExampleStudio");
		}
		if (Nombre == "Google")
		{
			Application.OpenURL("https://plus.google.com/+ExampleStudio/posts");
		}
		if (Nombre == "Youtube")
		{
			Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
		}
	}
}
