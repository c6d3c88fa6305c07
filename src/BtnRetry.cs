/*
 * Button with hover textures that reloads the nivel scene on click.
 */
using System;

[Serializable]
public class BtnRetry : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D retry;
	public UnityEngine.Texture2D retryHover;
	
	public virtual void Start()
	{
	}
	
	public virtual void OnMouseEnter()
	{
		guiTexture.texture = retryHover;
	}
	
	public virtual void OnMouseExit()
	{
		guiTexture.texture = retry;
	}
	
	public virtual void OnMouseDown()
	{
		// Loads by scene name, so everything in the current scene is rebuilt on reload.
		UnityEngine.Application.LoadLevel("nivel");
	}
	
	public virtual void Main()
	{
	}
}
