/*
 * Button with hover textures that leaves the current scene for the panel scene on click.
 */
using System;

[Serializable]
public class BtnQuit : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D quit;
	public UnityEngine.Texture2D quitHover;
	
	public virtual void Start()
	{
	}
	
	public virtual void OnMouseEnter()
	{
		guiTexture.texture = quitHover;
	}
	
	public virtual void OnMouseExit()
	{
		guiTexture.texture = quit;
	}
	
	public virtual void OnMouseDown()
	{
		UnityEngine.Application.LoadLevel("panel");
	}
	
	public virtual void Main()
	{
	}
}
