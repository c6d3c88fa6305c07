/*
 * Drives both main-menu buttons from one script, choosing behaviour by the name of the object it
 * is attached to. Start fetches the Menu component from objetoMain. Hover then swaps the matching
 * texture and plays Menu's hover sound, and a click loads the matching scene.
 */
using System;

[Serializable]
public class BotonesMenu : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject objeto;
	public Menu script;
	public UnityEngine.GameObject btnPlay;
	public UnityEngine.GameObject btnCreditos;
	public UnityEngine.Texture2D play;
	public UnityEngine.Texture2D credits;
	public UnityEngine.Texture2D playHover;
	public UnityEngine.Texture2D creditsHover;
	
	public virtual void Start()
	{
		objeto = UnityEngine.GameObject.Find("objetoMain");
		script = ((Menu)objeto.GetComponent("Menu"));
	}
	
	public virtual void OnMouseEnter()
	{
		// The name checks only pick the texture, so an object with any other name still plays the
		// hover sound.
		if (name == "btnPlay")
		{
			btnPlay.gameObject.guiTexture.texture = playHover;
		}
		if (name == "btnCreditos")
		{
			btnCreditos.gameObject.guiTexture.texture = creditsHover;
		}
		objeto.gameObject.audio.PlayOneShot(script.sonidoRatonOver);
	}
	
	public virtual void OnMouseExit()
	{
		if (name == "btnPlay")
		{
			btnPlay.gameObject.guiTexture.texture = play;
		}
		if (name == "btnCreditos")
		{
			btnCreditos.gameObject.guiTexture.texture = credits;
		}
	}
	
	public virtual void OnMouseDown()
	{
		if (name == "btnPlay")
		{
			// btnPlay loads the panel scene and btnCreditos loads the credits scene; any other
			// name does nothing.
			UnityEngine.Application.LoadLevel("panel");
		}
		if (name == "btnCreditos")
		{
			UnityEngine.Application.LoadLevel("credits");
		}
	}
	
	public virtual void Main()
	{
	}
}
