/*
 * Advances to the next level by writing nivelActual as the current Nivel number plus one in
 * PlayerPrefs, then loading a scene.
 */
using System;

[Serializable]
public class BtnNext : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D next;
	public UnityEngine.Texture2D nextHover;
	public Nivel nivel;
	
	public virtual void Start()
	{
		nivel = ((Nivel)UnityEngine.GameObject.Find("objetoNivel").GetComponent("Nivel"));
	}
	
	public virtual void OnMouseEnter()
	{
		guiTexture.texture = nextHover;
	}
	
	public virtual void OnMouseExit()
	{
		guiTexture.texture = next;
	}
	
	public virtual void OnMouseDown()
	{
		// Written before the check so the loaded scene can read it.
		UnityEngine.PlayerPrefs.SetInt("nivelActual", nivel.nivel + 1);
		// Reads back the stored value: from level 17 the next value is 18, which loads the panel
		// instead of the nivel scene.
		if (UnityEngine.PlayerPrefs.GetInt("nivelActual") <= 17)
		{
			UnityEngine.Application.LoadLevel("nivel");
		}
		else
		{
			UnityEngine.Application.LoadLevel("panel");
		}
	}
	
	public virtual void Main()
	{
	}
}
