using Boo.Lang.Runtime;
using System;

/// <summary>
/// One script shared by all six mode buttons; each instance acts according to its GameObject name,
/// and the five mode flags are kept per instance.
/// </summary>
[Serializable]
public class BotonesPintar : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject objetoNivel;
	public Nivel nivel;
	public Atributos atributos;
	public UnityEngine.GameObject botonFila;
	public UnityEngine.GameObject botonColumna;
	public UnityEngine.GameObject botonCruz;
	public UnityEngine.GameObject botonAdyacentes;
	public UnityEngine.GameObject botonBloquear;
	public UnityEngine.GameObject botonNuevaMatriz;
	public UnityEngine.Texture2D btnFila;
	public UnityEngine.Texture2D btnFilaHover;
	public UnityEngine.Texture2D btnColumna;
	public UnityEngine.Texture2D btnColumnaHover;
	public UnityEngine.Texture2D btnCruz;
	public UnityEngine.Texture2D btnCruzHover;
	public UnityEngine.Texture2D btnAdyacentes;
	public UnityEngine.Texture2D btnAdyacentesHover;
	public UnityEngine.Texture2D btnBloquear;
	public UnityEngine.Texture2D btnBloquearHover;
	public UnityEngine.Texture2D btnNuevaMatriz;
	public UnityEngine.Texture2D btnNuevaMatrizHover;
	public UnityEngine.Texture2D btnFilaSeleccionado;
	public UnityEngine.Texture2D btnColumnaSeleccionado;
	public UnityEngine.Texture2D btnCruzSeleccionado;
	public UnityEngine.Texture2D btnAdyacentesSeleccionado;
	public UnityEngine.Texture2D btnBloquearSeleccionado;
	public UnityEngine.GUIText txtFilaHover;
	public UnityEngine.GUIText txtColumnaHover;
	public UnityEngine.GUIText txtCruzHover;
	public UnityEngine.GUIText txtAdyacentesHover;
	public UnityEngine.GUIText txtBloquearHover;
	public bool seleccionadoFila;
	public bool seleccionadoColumna;
	public bool seleccionadoCruz;
	public bool seleccionadoAdyacentes;
	public bool seleccionadoBloquear;
	
	public virtual void Start()
	{
		// Row mode starts selected, matching modoSeleccionado 0 on the level at load.
		seleccionadoFila = true;
		((UnityEngine.GUITexture)botonFila.guiTexture).texture = btnFilaSeleccionado;
		// Requires "objetoNivel" holding both Nivel and Atributos components.
		objetoNivel = ((UnityEngine.GameObject)UnityEngine.GameObject.Find("objetoNivel"));
		nivel = ((Nivel)objetoNivel.GetComponent("Nivel"));
		atributos = ((Atributos)objetoNivel.GetComponent("Atributos"));
	}
	
	public virtual void OnMouseEnter()
	{
		// Each branch matches one exact object name; a renamed button falls through every check
		// and does nothing.
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnFila"))
		{
			// The selected texture is kept while hovered; the tooltip text shows whether or not
			// the mode is selected.
			if (!seleccionadoFila)
			{
				((UnityEngine.GUITexture)botonFila.guiTexture).texture = btnFilaHover;
			}
			((UnityEngine.GameObject)((UnityEngine.Component)txtFilaHover).gameObject).SetActive(true);
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnColumna"))
		{
			if (!seleccionadoColumna)
			{
				((UnityEngine.GUITexture)botonColumna.guiTexture).texture = btnColumnaHover;
			}
			((UnityEngine.GameObject)((UnityEngine.Component)txtColumnaHover).gameObject).SetActive(true);
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnCruz"))
		{
			if (!seleccionadoCruz)
			{
				((UnityEngine.GUITexture)botonCruz.guiTexture).texture = btnCruzHover;
			}
			((UnityEngine.GameObject)((UnityEngine.Component)txtCruzHover).gameObject).SetActive(true);
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnAdyacentes"))
		{
			if (!seleccionadoAdyacentes)
			{
				((UnityEngine.GUITexture)botonAdyacentes.guiTexture).texture = btnAdyacentesHover;
			}
			((UnityEngine.GameObject)((UnityEngine.Component)txtAdyacentesHover).gameObject).SetActive(true);
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnBloquear"))
		{
			if (!seleccionadoBloquear)
			{
				((UnityEngine.GUITexture)botonBloquear.guiTexture).texture = btnBloquearHover;
			}
			((UnityEngine.GameObject)((UnityEngine.Component)txtBloquearHover).gameObject).SetActive(true);
		}
		// The new-grid button is an action, not a mode, so it has no selected state and always
		// shows its hover texture.
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnNuevaMatriz"))
		{
			((UnityEngine.GUITexture)botonNuevaMatriz.guiTexture).texture = btnNuevaMatrizHover;
		}
	}
	
	public virtual void OnMouseExit()
	{
		// Exit restores the normal texture only for unselected modes and always hides the tooltip.
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnFila"))
		{
			if (!seleccionadoFila)
			{
				((UnityEngine.GUITexture)botonFila.guiTexture).texture = btnFila;
			}
			((UnityEngine.GameObject)((UnityEngine.Component)txtFilaHover).gameObject).SetActive(false);
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnColumna"))
		{
			if (!seleccionadoColumna)
			{
				((UnityEngine.GUITexture)botonColumna.guiTexture).texture = btnColumna;
			}
			((UnityEngine.GameObject)((UnityEngine.Component)txtColumnaHover).gameObject).SetActive(false);
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnCruz"))
		{
			if (!seleccionadoCruz)
			{
				((UnityEngine.GUITexture)botonCruz.guiTexture).texture = btnCruz;
			}
			((UnityEngine.GameObject)((UnityEngine.Component)txtCruzHover).gameObject).SetActive(false);
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnAdyacentes"))
		{
			if (!seleccionadoAdyacentes)
			{
				((UnityEngine.GUITexture)botonAdyacentes.guiTexture).texture = btnAdyacentes;
			}
			((UnityEngine.GameObject)((UnityEngine.Component)txtAdyacentesHover).gameObject).SetActive(false);
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnBloquear"))
		{
			if (!seleccionadoBloquear)
			{
				((UnityEngine.GUITexture)botonBloquear.guiTexture).texture = btnBloquear;
			}
			((UnityEngine.GameObject)((UnityEngine.Component)txtBloquearHover).gameObject).SetActive(false);
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnNuevaMatriz"))
		{
			((UnityEngine.GUITexture)botonNuevaMatriz.guiTexture).texture = btnNuevaMatriz;
		}
	}
	
	/// <summary>
	/// Mode codes written to Nivel: row 0, column 1, cross 2, neighbours 3, lock 4. Each click sets
	/// its own flag, clears the other four and resets their textures, keeping exactly one mode
	/// shown as selected.
	/// </summary>
	public virtual void OnMouseDown()
	{
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnFila"))
		{
			((UnityEngine.GUITexture)botonFila.guiTexture).texture = btnFilaSeleccionado;
			// Each button's hover reads its own instance's flag, so the other modes are cleared
			// on their own buttons.
			seleccionadoFila = true;
			((BotonesPintar)botonColumna.GetComponent("BotonesPintar")).seleccionadoColumna = false;
			((BotonesPintar)botonCruz.GetComponent("BotonesPintar")).seleccionadoCruz = false;
			((BotonesPintar)botonAdyacentes.GetComponent("BotonesPintar")).seleccionadoAdyacentes = false;
			((BotonesPintar)botonBloquear.GetComponent("BotonesPintar")).seleccionadoBloquear = false;
			nivel.modoSeleccionado = 0;
			((UnityEngine.GUITexture)botonColumna.guiTexture).texture = btnColumna;
			((UnityEngine.GUITexture)botonCruz.guiTexture).texture = btnCruz;
			((UnityEngine.GUITexture)botonAdyacentes.guiTexture).texture = btnAdyacentes;
			((UnityEngine.GUITexture)botonBloquear.guiTexture).texture = btnBloquear;
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnColumna"))
		{
			((UnityEngine.GUITexture)botonColumna.guiTexture).texture = btnColumnaSeleccionado;
			((BotonesPintar)botonFila.GetComponent("BotonesPintar")).seleccionadoFila = false;
			seleccionadoColumna = true;
			((BotonesPintar)botonCruz.GetComponent("BotonesPintar")).seleccionadoCruz = false;
			((BotonesPintar)botonAdyacentes.GetComponent("BotonesPintar")).seleccionadoAdyacentes = false;
			((BotonesPintar)botonBloquear.GetComponent("BotonesPintar")).seleccionadoBloquear = false;
			nivel.modoSeleccionado = 1;
			((UnityEngine.GUITexture)botonFila.guiTexture).texture = btnFila;
			((UnityEngine.GUITexture)botonCruz.guiTexture).texture = btnCruz;
			((UnityEngine.GUITexture)botonAdyacentes.guiTexture).texture = btnAdyacentes;
			((UnityEngine.GUITexture)botonBloquear.guiTexture).texture = btnBloquear;
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnCruz"))
		{
			((UnityEngine.GUITexture)botonCruz.guiTexture).texture = btnCruzSeleccionado;
			((BotonesPintar)botonFila.GetComponent("BotonesPintar")).seleccionadoFila = false;
			((BotonesPintar)botonColumna.GetComponent("BotonesPintar")).seleccionadoColumna = false;
			seleccionadoCruz = true;
			((BotonesPintar)botonAdyacentes.GetComponent("BotonesPintar")).seleccionadoAdyacentes = false;
			((BotonesPintar)botonBloquear.GetComponent("BotonesPintar")).seleccionadoBloquear = false;
			nivel.modoSeleccionado = 2;
			((UnityEngine.GUITexture)botonColumna.guiTexture).texture = btnColumna;
			((UnityEngine.GUITexture)botonFila.guiTexture).texture = btnFila;
			((UnityEngine.GUITexture)botonAdyacentes.guiTexture).texture = btnAdyacentes;
			((UnityEngine.GUITexture)botonBloquear.guiTexture).texture = btnBloquear;
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnAdyacentes"))
		{
			((UnityEngine.GUITexture)botonAdyacentes.guiTexture).texture = btnAdyacentesSeleccionado;
			((BotonesPintar)botonFila.GetComponent("BotonesPintar")).seleccionadoFila = false;
			((BotonesPintar)botonColumna.GetComponent("BotonesPintar")).seleccionadoColumna = false;
			((BotonesPintar)botonCruz.GetComponent("BotonesPintar")).seleccionadoCruz = false;
			seleccionadoAdyacentes = true;
			((BotonesPintar)botonBloquear.GetComponent("BotonesPintar")).seleccionadoBloquear = false;
			nivel.modoSeleccionado = 3;
			((UnityEngine.GUITexture)botonColumna.guiTexture).texture = btnColumna;
			((UnityEngine.GUITexture)botonCruz.guiTexture).texture = btnCruz;
			((UnityEngine.GUITexture)botonFila.guiTexture).texture = btnFila;
			((UnityEngine.GUITexture)botonBloquear.guiTexture).texture = btnBloquear;
		}
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnBloquear"))
		{
			((UnityEngine.GUITexture)botonBloquear.guiTexture).texture = btnBloquearSeleccionado;
			((BotonesPintar)botonFila.GetComponent("BotonesPintar")).seleccionadoFila = false;
			((BotonesPintar)botonColumna.GetComponent("BotonesPintar")).seleccionadoColumna = false;
			((BotonesPintar)botonCruz.GetComponent("BotonesPintar")).seleccionadoCruz = false;
			((BotonesPintar)botonAdyacentes.GetComponent("BotonesPintar")).seleccionadoAdyacentes = false;
			seleccionadoBloquear = true;
			nivel.modoSeleccionado = 4;
			((UnityEngine.GUITexture)botonColumna.guiTexture).texture = btnColumna;
			((UnityEngine.GUITexture)botonCruz.guiTexture).texture = btnCruz;
			((UnityEngine.GUITexture)botonFila.guiTexture).texture = btnFila;
			((UnityEngine.GUITexture)botonAdyacentes.guiTexture).texture = btnAdyacentes;
		}
		// Requesting a new grid costs one move before anything else happens.
		if (((UnityEngine.Object)((UnityEngine.Component)this).gameObject).name==("btnNuevaMatriz"))
		{
			// The short cast wraps the subtraction back to the field's type; with 1 move left the
			// count becomes 0.
			atributos.movimientos = ((short)(atributos.movimientos - 1));
			((UnityEngine.GUIText)((UnityEngine.GameObject)nivel.txtMovimientos.gameObject).guiText).text = RuntimeServices.op_Addition(string.Empty, atributos.movimientos);
			// At zero or fewer moves the level is lost unless it is already solved, and no new
			// grid is generated; otherwise a sound plays and a fresh grid is built.
			if (atributos.movimientos <= 0 && !nivel.correcto)
			{
				StartCoroutine(nivel.perderNivel());
			}
			else
			{
				((UnityEngine.AudioSource)((UnityEngine.GameObject)nivel.sonidos.gameObject).audio).PlayOneShot(nivel.nuevaMatrizSound);
				StartCoroutine(nivel.nuevaMatriz());
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
