/*
 * Makes a toggle button for one paint colour that shares a selection with the blue and green
 * buttons. Hover changes the texture only while it is not selected. A click flips the flag and
 * writes 1 to Nivel.colorSeleccionado when selecting, or 0 when deselecting. Selecting also clears
 * the other two buttons so they stop showing as selected.
 */
using System;

[Serializable]
public class BotonPintarRojo : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D normal;
	public UnityEngine.Texture2D hover;
	public UnityEngine.Texture2D texturaSeleccionado;
	public UnityEngine.GameObject botonVerde;
	public UnityEngine.GameObject botonAzul;
	public bool seleccionado;
	public UnityEngine.GameObject objetoNivel;
	
	public virtual void Start()
	{
		// Looked up by name when the scene starts, and every click uses it, so an object named
		// objetoNivel must exist.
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
			// Written through the runtime SetProperty helper by property name, so a mismatch
			// surfaces only when the button is pressed.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(objetoNivel.GetComponent("Nivel"), "colorSeleccionado", 1);
			deseleccionarOtrosBotones();
		}
		else
		{
			// Clicking again while selected writes 0, which turns off any colour choice from this
			// button.
			Boo.Lang.Runtime.RuntimeServices.SetProperty(objetoNivel.GetComponent("Nivel"), "colorSeleccionado", 0);
		}
	}
	
	public virtual void deseleccionarOtrosBotones()
	{
		// Resets both the flag and the texture of each sibling. The flag alone would not refresh
		// their look until the next hover exit.
		Boo.Lang.Runtime.RuntimeServices.SetProperty(botonAzul.GetComponent("BotonPintarAzul"), "seleccionado", false);
		botonAzul.GetComponent("BotonPintarAzul").guiTexture.texture = ((UnityEngine.Texture2D)UnityScript.Lang.UnityRuntimeServices.GetProperty(botonAzul.GetComponent("BotonPintarAzul"), "normal"));
		Boo.Lang.Runtime.RuntimeServices.SetProperty(botonVerde.GetComponent("BotonPintarVerde"), "seleccionado", false);
		botonVerde.GetComponent("BotonPintarVerde").guiTexture.texture = ((UnityEngine.Texture2D)UnityScript.Lang.UnityRuntimeServices.GetProperty(botonVerde.GetComponent("BotonPintarVerde"), "normal"));
	}
	
	public virtual void Main()
	{
	}
}
