/*
 * Shows four bar pieces one after another, then saves the tutorial choice and loads a scene. Which
 * scene it loads comes from the static Escena and VerTuto values that ButtonMain sets.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimarBarra : MonoBehaviour
{
	public GameObject[] Objetos;

	[NonSerialized]
	public static int Escena;

	[NonSerialized]
	public static bool VerTuto;

	public bool Tutorial;

	public int Esc;

	public virtual void Start()
	{
		if (Tutorial)
		{
			Escena = Escena;
		}
	}

	public virtual void Update()
	{
		Esc = Escena;
		StartCoroutine_Auto(Cargar());
	}

	public virtual System.Collections.IEnumerator Cargar()
	{
		// Timing: the pieces appear at 0.2, 0.4, 0.6 and 0.9 seconds, and the scene loads at about
		// 2.9 seconds.
		yield return new WaitForSeconds(0.2f);
		Objetos[0].active = true;
		yield return new WaitForSeconds(0.2f);
		Objetos[1].active = true;
		yield return new WaitForSeconds(0.2f);
		Objetos[2].active = true;
		yield return new WaitForSeconds(0.2f);
		yield return new WaitForSeconds(0.1f);
		Objetos[3].active = true;
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(1.5f);
		// Scene 1 loads only when the tutorial was asked for and this bar is not the tutorial's
		// own bar. Both branches write RecTuto first, so Container reads the same choice on its
		// next Start.
		if (VerTuto && !Tutorial)
		{
			if (Container.NoRecordarTuto)
			{
				PlayerPrefs.SetString("RecTuto", "true");
			}
			else
			{
				PlayerPrefs.SetString("RecTuto", "false");
			}
			Application.LoadLevel(1);
		}
		else
		{
			if (Container.NoRecordarTuto)
			{
				PlayerPrefs.SetString("RecTuto", "true");
			}
			else
			{
				PlayerPrefs.SetString("RecTuto", "false");
			}
			Application.LoadLevel(Escena);
		}
	}
}
