/*
 * Holds a mouse-over sound clip; Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour
{
	
	public AudioClip sonidoRatonOver;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
}
