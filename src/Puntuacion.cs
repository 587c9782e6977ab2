/*
 * While ButtonMain.MostrarStats is set, draws three scores read from PlayerPrefs, with Puntos or
 * Points chosen by IdiomaMain.IdiomaActual. A missing key reads as 0.
 */
using System;
using UnityEngine;

[Serializable]
public class Puntuacion : MonoBehaviour
{
	public float ScreAncho;

	public float ScreAlto;

	public GUIStyle NewGUI;

	public Puntuacion()
	{
		ScreAncho = Screen.width;
		ScreAlto = Screen.height;
		NewGUI = new GUIStyle();
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// Refreshed each frame so the labels follow changes in resolution or orientation.
	/// </summary>
	public virtual void Update()
	{
		ScreAncho = Screen.width;
		ScreAlto = Screen.height;
	}

	public virtual void OnGUI()
	{
		if (ButtonMain.MostrarStats)
		{
			int puntosFacil = PlayerPrefs.GetInt("PuntosActualF");
			int puntosMedio = PlayerPrefs.GetInt("PuntosActualM");
			int puntosDificil = PlayerPrefs.GetInt("PuntosActualD");
			if (IdiomaMain.IdiomaActual == "Esp")
			{
				// Example on a 1920 by 1080 screen: x is 1920/2.4 = 800, the rows sit near y 351,
				// 571 and 800, and each box is 192 by 108.
				GUI.Label(new Rect(ScreAncho / 2.4f, ScreAlto / 3.08f, ScreAncho / 10f, ScreAlto / 10f), puntosFacil + " Puntos ", NewGUI);
				GUI.Label(new Rect(ScreAncho / 2.4f, ScreAlto / 1.89f, ScreAncho / 10f, ScreAlto / 10f), puntosMedio + " Puntos", NewGUI);
				GUI.Label(new Rect(ScreAncho / 2.4f, ScreAlto / 1.35f, ScreAncho / 10f, ScreAlto / 10f), puntosDificil + " Puntos ", NewGUI);
			}
			else if (IdiomaMain.IdiomaActual == "Ing")
			{
				GUI.Label(new Rect(ScreAncho / 2.4f, ScreAlto / 3.08f, ScreAncho / 10f, ScreAlto / 10f), puntosFacil + " Points", NewGUI);
				GUI.Label(new Rect(ScreAncho / 2.4f, ScreAlto / 1.89f, ScreAncho / 10f, ScreAlto / 10f), puntosMedio + " Points", NewGUI);
				GUI.Label(new Rect(ScreAncho / 2.4f, ScreAlto / 1.35f, ScreAncho / 10f, ScreAlto / 10f), puntosDificil + " Points", NewGUI);
			}
		}
	}
}
