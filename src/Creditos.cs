/*
 * Lets the player leave the credits scene: pressing Escape in any frame loads the main scene.
 */
using System;

[Serializable]
public class Creditos : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			UnityEngine.Application.LoadLevel("main");
		}
	}
	
	public virtual void Main()
	{
	}
}
