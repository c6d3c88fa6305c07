/*
 * One script serves six buttons on the paint screen, and each branch runs only for the object name
 * it matches. Five of them form a mode group (row, column, cross, adjacent, block). Clicking one
 * of these sets Nivel.modoSeleccionado, shows its selected texture, resets the other four textures
 * and clears their flags on their own instances. The sixth button, btnNuevaMatriz, spends a move
 * to request a new matrix from Nivel, or starts the losing coroutine when moves are gone and the
 * level is unsolved. Nivel and Atributos both come from objetoNivel.
 */
using Boo.Lang.Runtime;
using System;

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
		// Every instance runs this, so each one sets row as selected and paints the row button's
		// selected texture. That requires botonFila to be assigned on all six buttons. Nivel's
		// mode is not written here.
		seleccionadoFila = true;
		botonFila.guiTexture.texture = btnFilaSeleccionado;
		objetoNivel = UnityEngine.GameObject.Find("objetoNivel");
		// Both components live on objetoNivel; OnMouseDown uses Nivel for the mode and sounds, and
		// Atributos for the move count.
		nivel = ((Nivel)objetoNivel.GetComponent("Nivel"));
		atributos = ((Atributos)objetoNivel.GetComponent("Atributos"));
	}
	
	public virtual void OnMouseEnter()
	{
		// The tooltip text always appears, but the hover texture is applied only when this mode is
		// not the selected one, so the selected look persists under the pointer.
		if (gameObject.name == "btnFila")
		{
			if (!seleccionadoFila)
			{
				botonFila.guiTexture.texture = btnFilaHover;
			}
			txtFilaHover.gameObject.SetActive(true);
		}
		if (gameObject.name == "btnColumna")
		{
			if (!seleccionadoColumna)
			{
				botonColumna.guiTexture.texture = btnColumnaHover;
			}
			txtColumnaHover.gameObject.SetActive(true);
		}
		if (gameObject.name == "btnCruz")
		{
			if (!seleccionadoCruz)
			{
				botonCruz.guiTexture.texture = btnCruzHover;
			}
			txtCruzHover.gameObject.SetActive(true);
		}
		if (gameObject.name == "btnAdyacentes")
		{
			if (!seleccionadoAdyacentes)
			{
				botonAdyacentes.guiTexture.texture = btnAdyacentesHover;
			}
			txtAdyacentesHover.gameObject.SetActive(true);
		}
		if (gameObject.name == "btnBloquear")
		{
			if (!seleccionadoBloquear)
			{
				botonBloquear.guiTexture.texture = btnBloquearHover;
			}
			txtBloquearHover.gameObject.SetActive(true);
		}
		// This button has no selected state and no tooltip, so its hover texture is swapped
		// unconditionally.
		if (gameObject.name == "btnNuevaMatriz")
		{
			botonNuevaMatriz.guiTexture.texture = btnNuevaMatrizHover;
		}
	}
	
	public virtual void OnMouseExit()
	{
		// Mirrors the enter branches: it hides the tooltip and restores the normal texture unless
		// that mode is selected.
		if (gameObject.name == "btnFila")
		{
			if (!seleccionadoFila)
			{
				botonFila.guiTexture.texture = btnFila;
			}
			txtFilaHover.gameObject.SetActive(false);
		}
		if (gameObject.name == "btnColumna")
		{
			if (!seleccionadoColumna)
			{
				botonColumna.guiTexture.texture = btnColumna;
			}
			txtColumnaHover.gameObject.SetActive(false);
		}
		if (gameObject.name == "btnCruz")
		{
			if (!seleccionadoCruz)
			{
				botonCruz.guiTexture.texture = btnCruz;
			}
			txtCruzHover.gameObject.SetActive(false);
		}
		if (gameObject.name == "btnAdyacentes")
		{
			if (!seleccionadoAdyacentes)
			{
				botonAdyacentes.guiTexture.texture = btnAdyacentes;
			}
			txtAdyacentesHover.gameObject.SetActive(false);
		}
		if (gameObject.name == "btnBloquear")
		{
			if (!seleccionadoBloquear)
			{
				botonBloquear.guiTexture.texture = btnBloquear;
			}
			txtBloquearHover.gameObject.SetActive(false);
		}
		if (gameObject.name == "btnNuevaMatriz")
		{
			botonNuevaMatriz.guiTexture.texture = btnNuevaMatriz;
		}
	}
	
	public virtual void OnMouseDown()
	{
		// Each mode branch sets the selected texture here, updates the five flags, writes the mode
		// number, then resets the other four textures. For example, clicking btnCruz writes 2 and
		// restores the row, column, adjacent and block textures.
		if (gameObject.name == "btnFila")
		{
			botonFila.guiTexture.texture = btnFilaSeleccionado;
			// Each button's hover reads its own instance's flag, so the other modes are cleared
			// on their own buttons.
			seleccionadoFila = true;
			((BotonesPintar)botonColumna.GetComponent("BotonesPintar")).seleccionadoColumna = false;
			((BotonesPintar)botonCruz.GetComponent("BotonesPintar")).seleccionadoCruz = false;
			((BotonesPintar)botonAdyacentes.GetComponent("BotonesPintar")).seleccionadoAdyacentes = false;
			((BotonesPintar)botonBloquear.GetComponent("BotonesPintar")).seleccionadoBloquear = false;
			// Modes map as row 0, column 1, cross 2, adjacent 3 and block 4, one value per branch.
			nivel.modoSeleccionado = 0;
			botonColumna.guiTexture.texture = btnColumna;
			botonCruz.guiTexture.texture = btnCruz;
			botonAdyacentes.guiTexture.texture = btnAdyacentes;
			botonBloquear.guiTexture.texture = btnBloquear;
		}
		if (gameObject.name == "btnColumna")
		{
			botonColumna.guiTexture.texture = btnColumnaSeleccionado;
			((BotonesPintar)botonFila.GetComponent("BotonesPintar")).seleccionadoFila = false;
			seleccionadoColumna = true;
			((BotonesPintar)botonCruz.GetComponent("BotonesPintar")).seleccionadoCruz = false;
			((BotonesPintar)botonAdyacentes.GetComponent("BotonesPintar")).seleccionadoAdyacentes = false;
			((BotonesPintar)botonBloquear.GetComponent("BotonesPintar")).seleccionadoBloquear = false;
			nivel.modoSeleccionado = 1;
			botonFila.guiTexture.texture = btnFila;
			botonCruz.guiTexture.texture = btnCruz;
			botonAdyacentes.guiTexture.texture = btnAdyacentes;
			botonBloquear.guiTexture.texture = btnBloquear;
		}
		if (gameObject.name == "btnCruz")
		{
			botonCruz.guiTexture.texture = btnCruzSeleccionado;
			((BotonesPintar)botonFila.GetComponent("BotonesPintar")).seleccionadoFila = false;
			((BotonesPintar)botonColumna.GetComponent("BotonesPintar")).seleccionadoColumna = false;
			seleccionadoCruz = true;
			((BotonesPintar)botonAdyacentes.GetComponent("BotonesPintar")).seleccionadoAdyacentes = false;
			((BotonesPintar)botonBloquear.GetComponent("BotonesPintar")).seleccionadoBloquear = false;
			nivel.modoSeleccionado = 2;
			botonColumna.guiTexture.texture = btnColumna;
			botonFila.guiTexture.texture = btnFila;
			botonAdyacentes.guiTexture.texture = btnAdyacentes;
			botonBloquear.guiTexture.texture = btnBloquear;
		}
		if (gameObject.name == "btnAdyacentes")
		{
			botonAdyacentes.guiTexture.texture = btnAdyacentesSeleccionado;
			((BotonesPintar)botonFila.GetComponent("BotonesPintar")).seleccionadoFila = false;
			((BotonesPintar)botonColumna.GetComponent("BotonesPintar")).seleccionadoColumna = false;
			((BotonesPintar)botonCruz.GetComponent("BotonesPintar")).seleccionadoCruz = false;
			seleccionadoAdyacentes = true;
			((BotonesPintar)botonBloquear.GetComponent("BotonesPintar")).seleccionadoBloquear = false;
			nivel.modoSeleccionado = 3;
			botonColumna.guiTexture.texture = btnColumna;
			botonCruz.guiTexture.texture = btnCruz;
			botonFila.guiTexture.texture = btnFila;
			botonBloquear.guiTexture.texture = btnBloquear;
		}
		if (gameObject.name == "btnBloquear")
		{
			botonBloquear.guiTexture.texture = btnBloquearSeleccionado;
			((BotonesPintar)botonFila.GetComponent("BotonesPintar")).seleccionadoFila = false;
			((BotonesPintar)botonColumna.GetComponent("BotonesPintar")).seleccionadoColumna = false;
			((BotonesPintar)botonCruz.GetComponent("BotonesPintar")).seleccionadoCruz = false;
			((BotonesPintar)botonAdyacentes.GetComponent("BotonesPintar")).seleccionadoAdyacentes = false;
			seleccionadoBloquear = true;
			nivel.modoSeleccionado = 4;
			botonColumna.guiTexture.texture = btnColumna;
			botonCruz.guiTexture.texture = btnCruz;
			botonFila.guiTexture.texture = btnFila;
			botonAdyacentes.guiTexture.texture = btnAdyacentes;
		}
		if (gameObject.name == "btnNuevaMatriz")
		{
			// The move is spent before the check: with 1 move left, a click brings movimientos to
			// 0 and then tests for loss.
			atributos.movimientos = ((short)(atributos.movimientos - 1));
			// Refreshes the move-counter label with the new count.
			nivel.txtMovimientos.gameObject.guiText.text = RuntimeServices.op_Addition(string.Empty, atributos.movimientos);
			// Losing needs both conditions. With 0 moves but correcto true, the else branch still
			// plays the sound and builds a new matrix; with 0 moves and correcto false,
			// perderNivel runs instead.
			if (atributos.movimientos <= 0 && !nivel.correcto)
			{
				// The coroutines run on this button's MonoBehaviour, so deactivating or destroying
				// the button stops them.
				StartCoroutine(nivel.perderNivel());
			}
			else
			{
				nivel.sonidos.gameObject.audio.PlayOneShot(nivel.nuevaMatrizSound);
				StartCoroutine(nivel.nuevaMatriz());
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
