/*
 * Swaps which of two objects is visible and sets IdiomaMain.IdiomaActual, which CambiarTextIdioma
 * and Puntuacion read to choose their text.
 */
using System;
using UnityEngine;

[Serializable]
public class IdiomaClick : MonoBehaviour
{
	public string Idioma;

	public GameObject Activar;

	public GameObject Desactivar;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnMouseUp()
	{
		Activar.active = true;
		Desactivar.active = false;
		if (Idioma == "Esp")
		{
			IdiomaMain.IdiomaActual = "Esp";
		}
		else if (Idioma == "Ing")
		{
			IdiomaMain.IdiomaActual = "Ing";
		}
	}
}
