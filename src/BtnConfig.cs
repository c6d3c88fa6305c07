/*
 * Config button with hover textures that activates configScreen on click. BtnResume deactivates
 * the same kind of screen again, so the two scripts toggle it between them.
 */
using System;

[Serializable]
public class BtnConfig : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D config;
	public UnityEngine.Texture2D configHover;
	public UnityEngine.GameObject configScreen;
	public UnityEngine.GameObject objetoNivel;
	public Nivel nivel;
	
	public virtual void Start()
	{
		objetoNivel = UnityEngine.GameObject.Find("objetoNivel");
		nivel = ((Nivel)objetoNivel.GetComponent("Nivel"));
	}
	
	public virtual void OnMouseEnter()
	{
		guiTexture.texture = configHover;
	}
	
	public virtual void OnMouseExit()
	{
		guiTexture.texture = config;
	}
	
	public virtual void OnMouseDown()
	{
		// Only shows the screen; nothing here hides the game, pauses it or changes the level
		// state.
		configScreen.gameObject.SetActive(true);
	}
	
	public virtual void Main()
	{
	}
}
