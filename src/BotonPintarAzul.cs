/*
 * Makes a toggle button for one paint colour that shares a selection with the red and green
 * buttons. Hover swaps textures only while it is not selected, so the selected texture stays
 * visible. A click flips the flag and writes a colour value to the Nivel component on objetoNivel.
 * When the button turns on, it also turns off the other two buttons.
 */
using System;

[Serializable]
public class BotonPintarAzul : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D normal;
	public UnityEngine.Texture2D hover;
	public UnityEngine.Texture2D texturaSeleccionado;
	public bool seleccionado;
	public UnityEngine.GameObject botonRojo;
	public UnityEngine.GameObject botonVerde;
	public UnityEngine.GameObject objetoNivel;
	
	public virtual void Start()
	{
		// Found by name at start, and every click uses it, so the scene needs an object named
		// objetoNivel.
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
			// Sets the property by name at runtime, so renaming colorSeleccionado on Nivel breaks
			// only when clicked. This button writes 3, red writes 1 and green writes 2.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(objetoNivel.GetComponent("Nivel"), "colorSeleccionado", 3);
			deseleccionarOtrosBotones();
		}
		else
		{
			// A second click on the selected button deselects it and writes 0, the same value all
			// three buttons use.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(objetoNivel.GetComponent("Nivel"), "colorSeleccionado", 0);
		}
	}
	
	public virtual void deseleccionarOtrosBotones()
	{
		// Clears the flag and restores the normal texture on each other button, because clearing
		// the flag alone would leave their selected texture showing.
		Boo.Lang.Runtime.RuntimeServices.SetProperty(botonRojo.GetComponent("BotonPintarRojo"), "seleccionado", false);
		botonRojo.GetComponent("BotonPintarRojo").guiTexture.texture = ((UnityEngine.Texture2D)UnityScript.Lang.UnityRuntimeServices.GetProperty(botonRojo.GetComponent("BotonPintarRojo"), "normal"));
		Boo.Lang.Runtime.RuntimeServices.SetProperty(botonVerde.GetComponent("BotonPintarVerde"), "seleccionado", false);
		botonVerde.GetComponent("BotonPintarVerde").guiTexture.texture = ((UnityEngine.Texture2D)UnityScript.Lang.UnityRuntimeServices.GetProperty(botonVerde.GetComponent("BotonPintarVerde"), "normal"));
	}
	
	public virtual void Main()
	{
	}
}
