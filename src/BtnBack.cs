using System;

[Serializable]
public class BtnBack : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Texture shown normally; OnMouseExit restores it after hover.
	/// </summary>
	public UnityEngine.Texture2D back;
	public UnityEngine.Texture2D backHover;
	
	public virtual void Start()
	{
	}
	
	/// <summary>
	/// Back button with hover textures whose click acts only when the object is named btnBackPanel.
	/// </summary>
	public virtual void OnMouseEnter()
	{
		guiTexture.texture = backHover;
	}
	
	public virtual void OnMouseExit()
	{
		guiTexture.texture = back;
	}
	
	public virtual void OnMouseDown()
	{
		// Under any other name the click does nothing; this name loads the main scene.
		if (name == "btnBackPanel")
		{
			UnityEngine.Application.LoadLevel("main");
		}
	}
	
	public virtual void Main()
	{
	}
}
