using System;
using UnityEngine;

[Serializable]
public class AutoDestruct : MonoBehaviour //Attach to an object to autodestruct it after a set delay
{
	public float DTime = 1;

	public void Awake() //Set timer
	{
		// Destroy is scheduled once on load, so changing DTime afterwards has no effect.
		Destroy(gameObject, DTime);
	}
}
