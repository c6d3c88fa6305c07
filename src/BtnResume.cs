/*
 * Closes the configuration screen and reactivates the level's game object on click, with hover
 * textures.
 */
using System;

[Serializable]
public class BtnResume : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D resume;
	public UnityEngine.Texture2D resumeHover;
	public UnityEngine.GameObject game;
	public UnityEngine.GameObject configScreen;
	public UnityEngine.GameObject objetoNivel;
	public Nivel nivel;
	
	public virtual void Start()
	{
		objetoNivel = UnityEngine.GameObject.Find("objetoNivel");
		// Found at start, because the click reaches the game object through Nivel.
		nivel = ((Nivel)objetoNivel.GetComponent("Nivel"));
	}
	
	public virtual void OnMouseEnter()
	{
		guiTexture.texture = resumeHover;
	}
	
	public virtual void OnMouseExit()
	{
		guiTexture.texture = resume;
	}
	
	public virtual void OnMouseDown()
	{
		configScreen.gameObject.SetActive(false);
		// The game object comes from nivel.game, not from this script's own game field.
		nivel.game.gameObject.SetActive(true);
	}
	
	public virtual void Main()
	{
	}
}
