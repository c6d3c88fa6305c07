/*
 * Swaps between the normal and hover textures as the pointer enters and leaves; clicking has no
 * effect.
 */
using System;

[Serializable]
public class BtnAchievements : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D achievements;
	public UnityEngine.Texture2D achievementsHover;
	
	public virtual void Start()
	{
	}
	
	public virtual void OnMouseEnter()
	{
		guiTexture.texture = achievementsHover;
	}
	
	public virtual void OnMouseExit()
	{
		guiTexture.texture = achievements;
	}
	
	public virtual void OnMouseDown()
	{
	}
	
	public virtual void Main()
	{
	}
}
