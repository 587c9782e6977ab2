/*
 * Schedules the attached game object for destruction one second after each frame update.
 */
using System;
using UnityEngine;

[Serializable]
public class Destruir : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Runs every frame, so this request repeats while the object still exists.
		Destroy(gameObject, 1f);
	}
}
