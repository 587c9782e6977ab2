/*
 * Plays this object's audio on each tap. When Nombre is Sonido, it switches AudioListener.volume
 * between 1 and 0 and swaps the button texture.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonMainS : MonoBehaviour
{
	public string Nombre;

	public Texture2D[] Texturas;

	[NonSerialized]
	public static bool MuteActivo;

	private int counts;

	public GameObject ObjectoActivar;

	public GameObject ObjectoDesactivar;

	public virtual void Start()
	{
		Time.timeScale = 1f;
		counts = 1;
		AudioListener.volume = 1f;
	}

	public virtual void Update()
	{
	}

	public virtual void OnMouseUp()
	{
		audio.Play();
		if (Nombre == "Sonido")
		{
			// counts starts at 1, so the first click mutes.
			counts++;
			if (counts == 1)
			{
				renderer.material.mainTexture = Texturas[1];
				AudioListener.volume = 1f;
			}
			else if (counts >= 2)
			{
				renderer.material.mainTexture = Texturas[0];
				AudioListener.volume = 0f;
				counts = 0;
			}
		}
	}
}
