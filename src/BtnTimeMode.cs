/*
 * Timed-mode button that is enabled only when the PlayerPrefs key timedDisponible holds 1. While
 * enabled it swaps hover textures, and a click stores nivelActual as -1 and loads the nivel scene.
 */
using System;

[Serializable]
public class BtnTimeMode : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D timed;
	public UnityEngine.Texture2D timedHover;
	public UnityEngine.Texture2D gris;
	
	public virtual void Start()
	{
		// A missing key reads as 0, so the button starts gray and ignores hover and clicks until
		// something stores 1.
		if (UnityEngine.PlayerPrefs.GetInt("timedDisponible") == 1)
		{
			guiTexture.texture = timed;
		}
		else
		{
			guiTexture.texture = gris;
		}
	}
	
	public virtual void OnMouseEnter()
	{
		if (UnityEngine.PlayerPrefs.GetInt("timedDisponible") == 1)
		{
			guiTexture.texture = timedHover;
		}
	}
	
	public virtual void OnMouseExit()
	{
		if (UnityEngine.PlayerPrefs.GetInt("timedDisponible") == 1)
		{
			guiTexture.texture = timed;
		}
	}
	
	public virtual void OnMouseDown()
	{
		if (UnityEngine.PlayerPrefs.GetInt("timedDisponible") == 1)
		{
			UnityEngine.PlayerPrefs.SetInt("nivelActual", -1);
			UnityEngine.Application.LoadLevel("nivel");
		}
	}
	
	public virtual void Main()
	{
	}
}
