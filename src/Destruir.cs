using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Destruir : MonoBehaviour
{
	public Destruir() : base()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Repeats every frame; the first call's one-second delay removes the object.
		UnityEngine.Object.Destroy(gameObject, 1f);
	}

	public virtual void Main()
	{
	}
}
