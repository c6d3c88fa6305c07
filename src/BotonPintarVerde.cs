/*
 * Makes a toggle button for one paint colour that shares a selection with the blue and red
 * buttons. Hover changes the texture only while it is not selected. A click writes 2 to
 * Nivel.colorSeleccionado when selecting and 0 when deselecting. Selecting also forces the blue
 * and red buttons back to unselected, with their normal textures.
 */
using System;

[Serializable]
public class BotonPintarVerde : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D normal;
	public UnityEngine.Texture2D hover;
	public UnityEngine.Texture2D texturaSeleccionado;
	public bool seleccionado;
	public UnityEngine.GameObject botonAzul;
	public UnityEngine.GameObject botonRojo;
	public UnityEngine.GameObject objetoNivel;
	
	public virtual void Start()
	{
		// Resolved once at start, and every click dereferences it, so an object named objetoNivel
		// must be present in the scene.
		objetoNivel = UnityEngine.GameObject.Find("objetoNivel");
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnMouseEnter()
	{
		if (!seleccionado)
		{
			guiTexture.texture = hover;
		}
	}
	
	public virtual void OnMouseExit()
	{
		if (!seleccionado)
		{
			guiTexture.texture = normal;
		}
	}
	
	public virtual void OnMouseDown()
	{
		seleccionado = !seleccionado;
		if (seleccionado)
		{
			guiTexture.texture = texturaSeleccionado;
			// The value is set through SetProperty by name, so a renamed property on Nivel fails
			// at runtime rather than at compile time.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(objetoNivel.GetComponent("Nivel"), "colorSeleccionado", 2);
			deseleccionarOtrosBotones();
		}
		else
		{
			// Deselecting by a second click writes 0 and leaves the other buttons untouched.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(objetoNivel.GetComponent("Nivel"), "colorSeleccionado", 0);
		}
	}
	
	public virtual void deseleccionarOtrosBotones()
	{
		// Each sibling gets its flag cleared and its texture reset to normal, so a stale selected
		// look cannot remain after this button takes over.
		Boo.Lang.Runtime.RuntimeServices.SetProperty(botonAzul.GetComponent("BotonPintarAzul"), "seleccionado", false);
		botonAzul.GetComponent("BotonPintarAzul").guiTexture.texture = ((UnityEngine.Texture2D)UnityScript.Lang.UnityRuntimeServices.GetProperty(botonAzul.GetComponent("BotonPintarAzul"), "normal"));
		Boo.Lang.Runtime.RuntimeServices.SetProperty(botonRojo.GetComponent("BotonPintarRojo"), "seleccionado", false);
		botonRojo.GetComponent("BotonPintarRojo").guiTexture.texture = ((UnityEngine.Texture2D)UnityScript.Lang.UnityRuntimeServices.GetProperty(botonRojo.GetComponent("BotonPintarRojo"), "normal"));
	}
	
	public virtual void Main()
	{
	}
}
