/*
 * Controls one cell of a colour-mixing grid. Clicking the cell spends one move and one unit of the
 * selected primary paint, then a coroutine recolours a row, a column, a cross or a plus-shaped
 * neighbourhood, one cell every 0.15 seconds. Cells are reached through the shared grid
 * nivel.paleta and their Bloque components by late-bound RuntimeServices calls. Each cell's colour
 * lives in its colorBloque field, which pintarCasilla updates together with the material. After
 * each painting coroutine, comprobarCorreccion compares the grid with the level pattern or the
 * random pattern, lights matched cells, and then wins, advances or loses the level.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Bloque : MonoBehaviour
{
	public Vector3 posicion;

	/// <summary>
	/// Row index of this cell. It is the first index into nivel.paleta and into both pattern
	/// tables, and setPosicion sets it.
	/// </summary>
	public int fila;

	/// <summary>
	/// Column index of this cell, used as the second index into the same tables.
	/// </summary>
	public int columna;

	public GameObject objetoNivel;

	public Nivel nivel;

	public Atributos atributos;

	/// <summary>
	/// Current colour of the cell. The checks compare it by exact equality with the Unity colour
	/// constants, so any value other than white, red, green, blue, yellow, cyan or magenta counts
	/// as code 0 and never matches a non-zero target.
	/// </summary>
	public Color colorBloque;

	/// <summary>
	/// Last colour chosen by crearBola or crearBolaTimed. A pattern code outside 0–6 leaves the
	/// previous value in place.
	/// </summary>
	public Color colorBola;

	/// <summary>
	/// When true, pintarCasilla still computes a colour for this cell but writes neither the
	/// material nor colorBloque.
	/// </summary>
	public bool bloqueado;

	/// <summary>
	/// Spot light built by crearLuz, the only place in this class that assigns it. Both check
	/// methods read it for every cell, so each cell needs crearLuz before a check runs.
	/// </summary>
	public GameObject luz;

	public Flare lensFlareType;

	/// <summary>
	/// Index into atributos.patronesCasillas for the current level, read once in Awake.
	/// </summary>
	public int nivelActual;

	public virtual void Awake()
	{
		// GameObject.Find returns null when no object named objetoNivel exists, and the
		// GetComponent calls below would then fail. Both components are fetched by string name and
		// cast.
		objetoNivel = GameObject.Find("objetoNivel");
		nivel = (Nivel)objetoNivel.GetComponent("Nivel");
		atributos = (Atributos)objetoNivel.GetComponent("Atributos");
		// PlayerPrefs.GetInt yields 0 for a key that was never saved, so an unset key selects the
		// first pattern.
		nivelActual = PlayerPrefs.GetInt("nivelActual");
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Maps the level pattern code at this cell to a colour: 0 white, 1 red, 2 green, 3 blue, 4
	/// yellow, 5 cyan, 6 magenta. comprobarCasillas uses the same table in reverse to turn cell
	/// colours back into codes.
	/// </summary>
	public virtual Color crearBola()
	{
		// Late-bound indexing in three steps: the pattern for level nivelActual, then row fila,
		// then column columna. For example, patronesCasillas[2][1][3] is the target code for row
		// 1, column 3 of pattern 2.
		object op = RuntimeServices.GetSlice(RuntimeServices.GetSlice(atributos.patronesCasillas[nivelActual], string.Empty, new object[1] { fila }), string.Empty, new object[1] { columna });
		if (RuntimeServices.EqualityOperator(op, 0))
		{
			colorBola = Color.white;
		}
		else if (RuntimeServices.EqualityOperator(op, 1))
		{
			colorBola = Color.red;
		}
		else if (RuntimeServices.EqualityOperator(op, 2))
		{
			colorBola = Color.green;
		}
		else if (RuntimeServices.EqualityOperator(op, 3))
		{
			colorBola = Color.blue;
		}
		else if (RuntimeServices.EqualityOperator(op, 4))
		{
			colorBola = Color.yellow;
		}
		else if (RuntimeServices.EqualityOperator(op, 5))
		{
			colorBola = Color.cyan;
		}
		else if (RuntimeServices.EqualityOperator(op, 6))
		{
			colorBola = Color.magenta;
		}
		return colorBola;
	}

	/// <summary>
	/// Uses the same code-to-colour table as crearBola, but reads the single random pattern
	/// atributos.patronAleatorio instead of the per-level table.
	/// </summary>
	public virtual Color crearBolaTimed()
	{
		object op = RuntimeServices.GetSlice(atributos.patronAleatorio[fila], string.Empty, new object[1] { columna });
		if (RuntimeServices.EqualityOperator(op, 0))
		{
			colorBola = Color.white;
		}
		else if (RuntimeServices.EqualityOperator(op, 1))
		{
			colorBola = Color.red;
		}
		else if (RuntimeServices.EqualityOperator(op, 2))
		{
			colorBola = Color.green;
		}
		else if (RuntimeServices.EqualityOperator(op, 3))
		{
			colorBola = Color.blue;
		}
		else if (RuntimeServices.EqualityOperator(op, 4))
		{
			colorBola = Color.yellow;
		}
		else if (RuntimeServices.EqualityOperator(op, 5))
		{
			colorBola = Color.cyan;
		}
		else if (RuntimeServices.EqualityOperator(op, 6))
		{
			colorBola = Color.magenta;
		}
		return colorBola;
	}

	/// <summary>
	/// A click paints only when the selected colour is 1, 2 or 3 and that colour still has stock,
	/// so selection 0 never paints. The blocking check is separate from the painting check, so one
	/// click can pass through both branches.
	/// </summary>
	public virtual void OnMouseDown()
	{
		Color colorPintura = default(Color);
		short colorSeleccionado = nivel.colorSeleccionado;
		if (colorSeleccionado == 0)
		{
		}
		else if (colorSeleccionado == 1)
		{
			colorPintura = Color.red;
		}
		else if (colorSeleccionado == 2)
		{
			colorPintura = Color.green;
		}
		else if (colorSeleccionado == 3)
		{
			colorPintura = Color.blue;
		}
		// The move counter drops and is displayed at once, before the painting coroutine finishes.
		// When comprobarCorreccion runs at the end of the animation, it already sees the reduced
		// count. With one move left, a wrong final paint makes movimientos 0 and leads to
		// perderNivel.
		if ((colorSeleccionado == 1 && nivel.atributos.rojo > 0) || (colorSeleccionado == 2 && nivel.atributos.verde > 0) || (colorSeleccionado == 3 && nivel.atributos.azul > 0))
		{
			pintarFilaColumna(colorSeleccionado);
			atributos.movimientos = (short)(atributos.movimientos - 1);
			nivel.txtMovimientos.text = RuntimeServices.op_Addition(string.Empty, atributos.movimientos);
		}
		// Mode 4 with block charges remaining freezes this cell through bloquearCasilla.
		if (nivel.modoSeleccionado == 4 && nivel.cantidadBloquearColor > 0)
		{
			bloquearCasilla();
		}
	}

	/// <summary>
	/// Starts the painting shape chosen by nivel.modoSeleccionado (0 row, 1 column, 2 cross, 3
	/// neighbours) and takes one unit of the selected paint immediately. A mode outside 0–3 starts
	/// no coroutine, but the paint stock is still reduced.
	/// </summary>
	public virtual void pintarFilaColumna(short seleccionado)
	{
		switch (nivel.modoSeleccionado)
		{
		case 0:
			StartCoroutine(pintarFila(seleccionado));
			break;
		case 1:
			StartCoroutine(pintarColumna(seleccionado));
			break;
		case 2:
			StartCoroutine(pintarCruz(seleccionado));
			break;
		case 3:
			StartCoroutine(pintarAdyacentes(seleccionado));
			break;
		}
		// Codes 1, 2 and 3 spend red, green and blue stock respectively. These are the only values
		// OnMouseDown passes in.
		switch (seleccionado)
		{
		case 1:
			atributos.rojo = (short)(atributos.rojo - 1);
			break;
		case 2:
			atributos.verde = (short)(atributos.verde - 1);
			break;
		case 3:
			atributos.azul = (short)(atributos.azul - 1);
			break;
		}
	}

	/// <summary>
	/// Paints every cell of row fila from left to right with a 0.15 s pause after each, then checks
	/// the grid once. The column bound is nivel.paleta.length, which is the number of rows, so the
	/// grid is treated as square. On a 5×5 grid the check starts after about 0.75 s.
	/// </summary>
	public virtual IEnumerator pintarFila(object seleccionado)
	{
		int i = 0;
		while (i < nivel.paleta.length)
		{
			pintarCasilla(fila, i, seleccionado);
			yield return new WaitForSeconds(0.15f);
			i++;
		}
		comprobarCorreccion();
	}

	/// <summary>
	/// Works like pintarFila but paints column columna from top to bottom, with the same
	/// square-grid bound.
	/// </summary>
	public virtual IEnumerator pintarColumna(object seleccionado)
	{
		int i = 0;
		while (i < nivel.paleta.length)
		{
			pintarCasilla(i, columna, seleccionado);
			yield return new WaitForSeconds(0.15f);
			i++;
		}
		comprobarCorreccion();
	}

	/// <summary>
	/// Walks the whole grid row by row and paints only the cells in row fila or column columna. The
	/// clicked cell satisfies both tests but is painted once. The pause follows painted cells only,
	/// so a 5×5 grid paints 9 cells in about 1.35 s.
	/// </summary>
	public virtual IEnumerator pintarCruz(object seleccionado)
	{
		for (int i = 0; i < nivel.paleta.length; i++)
		{
			// Reads each row's own length through a late-bound property, unlike the row-count
			// bound used in pintarFila.
			for (int j = 0; (bool)RuntimeServices.InvokeBinaryOperator("op_LessThan", j, UnityRuntimeServices.GetProperty(nivel.paleta[i], "length")); j++)
			{
				if (i == fila || j == columna)
				{
					pintarCasilla(i, j, seleccionado);
					yield return new WaitForSeconds(0.15f);
				}
			}
		}
		comprobarCorreccion();
	}

	/// <summary>
	/// Paints the clicked cell, then each of its up, down, left and right neighbours that lies
	/// inside the grid, in that order. The edge tests keep indices in range, so a corner cell
	/// paints only two neighbours.
	/// </summary>
	public virtual IEnumerator pintarAdyacentes(object seleccionado)
	{
		pintarCasilla(fila, columna, seleccionado);
		nivel.sonidos.audio.PlayOneShot(nivel.colorSound);
		yield return new WaitForSeconds(0.15f);
		if (fila > 0)
		{
			pintarCasilla(fila - 1, columna, seleccionado);
			yield return new WaitForSeconds(0.15f);
		}
		if (fila < nivel.paleta.length - 1)
		{
			pintarCasilla(fila + 1, columna, seleccionado);
			yield return new WaitForSeconds(0.15f);
		}
		if (columna > 0)
		{
			pintarCasilla(fila, columna - 1, seleccionado);
			yield return new WaitForSeconds(0.15f);
		}
		// The column limit uses the row count, which matches the square-grid treatment in the
		// other shapes.
		if (columna < nivel.paleta.length - 1)
		{
			pintarCasilla(fila, columna + 1, seleccionado);
			yield return new WaitForSeconds(0.15f);
		}
		comprobarCorreccion();
	}

	/// <summary>
	/// Chooses the checker by nivel.nivel: -1 selects the random-pattern check and any other value
	/// selects the per-level pattern. The result is stored in nivel.correcto before it is acted on.
	/// A loss starts only when the grid is wrong and no moves remain.
	/// </summary>
	public virtual void comprobarCorreccion()
	{
		if (nivel.nivel != -1)
		{
			nivel.correcto = comprobarCasillas();
		}
		else
		{
			nivel.correcto = comprobarCasillasTimed();
		}
		if (nivel.correcto)
		{
			// A normal level goes to terminarNivel and returns, so the code below runs only on the
			// -1 path.
			if (nivel.nivel != -1)
			{
				terminarNivel();
				return;
			}
			// On the random-pattern path, a win shows the bonus message and sets its alpha to 1 so
			// the text is fully opaque. It then flags pasoTimed and builds a new random level.
			nivel.sonidos.audio.PlayOneShot(nivel.gameWinSound);
			nivel.txtMasTiempoYMovs.guiText.text = "+60 seconds.\n+10 moves.\n+3 Block color.";
			nivel.txtMasTiempoYMovs.gameObject.SetActive(true);
			Color color = nivel.txtMasTiempoYMovs.guiText.color;
			color.a = 1f;
			nivel.txtMasTiempoYMovs.guiText.color = color;
			nivel.pasoTimed = true;
			nivel.crearTimedLevel();
		}
		else if (atributos.movimientos <= 0 && !nivel.correcto)
		{
			// The coroutine is started on this Bloque, so its lifetime is tied to this component.
			StartCoroutine(nivel.perderNivel());
		}
	}

	/// <summary>
	/// Unlocks the next level by saving a flag: level index n sets nivel{n+2}Disponible. For
	/// example, index 0 sets nivel2Disponible, index 16 sets nivel18Disponible, and index 17 sets
	/// timedDisponible instead. Any other index saves nothing, but ganarNivel still starts.
	/// </summary>
	public virtual void terminarNivel()
	{
		switch (nivel.nivel)
		{
		case 0:
			PlayerPrefs.SetInt("nivel2Disponible", 1);
			break;
		case 1:
			PlayerPrefs.SetInt("nivel3Disponible", 1);
			break;
		case 2:
			PlayerPrefs.SetInt("nivel4Disponible", 1);
			break;
		case 3:
			PlayerPrefs.SetInt("nivel5Disponible", 1);
			break;
		case 4:
			PlayerPrefs.SetInt("nivel6Disponible", 1);
			break;
		case 5:
			PlayerPrefs.SetInt("nivel7Disponible", 1);
			break;
		case 6:
			PlayerPrefs.SetInt("nivel8Disponible", 1);
			break;
		case 7:
			PlayerPrefs.SetInt("nivel9Disponible", 1);
			break;
		case 8:
			PlayerPrefs.SetInt("nivel10Disponible", 1);
			break;
		case 9:
			PlayerPrefs.SetInt("nivel11Disponible", 1);
			break;
		case 10:
			PlayerPrefs.SetInt("nivel12Disponible", 1);
			break;
		case 11:
			PlayerPrefs.SetInt("nivel13Disponible", 1);
			break;
		case 12:
			PlayerPrefs.SetInt("nivel14Disponible", 1);
			break;
		case 13:
			PlayerPrefs.SetInt("nivel15Disponible", 1);
			break;
		case 14:
			PlayerPrefs.SetInt("nivel16Disponible", 1);
			break;
		case 15:
			PlayerPrefs.SetInt("nivel17Disponible", 1);
			break;
		case 16:
			PlayerPrefs.SetInt("nivel18Disponible", 1);
			break;
		case 17:
			PlayerPrefs.SetInt("timedDisponible", 1);
			break;
		}
		StartCoroutine(nivel.ganarNivel());
	}

	public virtual void bloquearCasilla()
	{
		// The blocked flag is set on the Bloque found at paleta[fila][columna], while the material
		// below is changed on this object, so that grid slot is expected to hold this cell.
		RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[fila], string.Empty, new object[1] { columna }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "bloqueado", true);
		// Spends one block charge and shows the new count on the text below.
		nivel.cantidadBloquearColor--;
		nivel.txtCantidadBloquear.guiText.text = RuntimeServices.op_Addition(nivel.cantidadBloquearColor, string.Empty);
		renderer.material = nivel.materialBloqueado;
		nivel.sonidos.audio.PlayOneShot(nivel.bloquear);
	}

	/// <summary>
	/// Recolours cell [i][j] by mixing paint code color into its current colour. Red on white or
	/// red gives red, on green gives yellow, on blue gives magenta. Green on red gives yellow and
	/// on blue gives cyan. Blue on red gives magenta and on green gives cyan. Painting onto any
	/// secondary colour resets the cell to the pure paint colour.
	/// </summary>
	public virtual void pintarCasilla(object i, object j, object color)
	{
		// Stays default (transparent black) when color is not 1–3 or the current colour is none of
		// the seven known constants.
		Color colorNuevo = default(Color);
		// The tests inside each branch are separate if statements, not else-if. The current colour
		// can equal at most one constant, so at most one assignment takes effect.
		if (RuntimeServices.EqualityOperator(color, 1))
		{
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.white))
			{
				colorNuevo = Color.red;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.red))
			{
				colorNuevo = Color.red;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.green))
			{
				colorNuevo = Color.yellow;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.blue))
			{
				colorNuevo = Color.magenta;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.yellow) || RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.cyan) || RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.magenta))
			{
				colorNuevo = Color.red;
			}
		}
		else if (RuntimeServices.EqualityOperator(color, 2))
		{
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.white))
			{
				colorNuevo = Color.green;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.red))
			{
				colorNuevo = Color.yellow;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.green))
			{
				colorNuevo = Color.green;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.blue))
			{
				colorNuevo = Color.cyan;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.yellow) || RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.cyan) || RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.magenta))
			{
				colorNuevo = Color.green;
			}
		}
		else if (RuntimeServices.EqualityOperator(color, 3))
		{
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.white))
			{
				colorNuevo = Color.blue;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.red))
			{
				colorNuevo = Color.magenta;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.green))
			{
				colorNuevo = Color.cyan;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.blue))
			{
				colorNuevo = Color.blue;
			}
			if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.yellow) || RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.cyan) || RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque"), Color.magenta))
			{
				colorNuevo = Color.blue;
			}
		}
		// A blocked cell keeps both its material and its colorBloque, so it keeps its look and its
		// checked colour even though a new colour was computed above.
		if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "bloqueado")))
		{
			object casilla = RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j });
			object objetoCasilla = UnityRuntimeServices.GetProperty(casilla, "gameObject");
			object rendererCasilla = UnityRuntimeServices.GetProperty(objetoCasilla, "renderer");
			object materialCasilla = UnityRuntimeServices.GetProperty(rendererCasilla, "material");
			RuntimeServices.SetProperty(materialCasilla, "color", colorNuevo);
			// Writes the changed values back along the access chain material, renderer,
			// gameObject, grid slot, so that a value-type link in that chain does not leave the
			// change on a copy.
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[4]
			{
				new UnityRuntimeServices.MemberValueTypeChange(rendererCasilla, "material", materialCasilla),
				new UnityRuntimeServices.MemberValueTypeChange(objetoCasilla, "renderer", rendererCasilla),
				new UnityRuntimeServices.MemberValueTypeChange(casilla, "gameObject", objetoCasilla),
				new UnityRuntimeServices.SliceValueTypeChange(nivel.paleta[RuntimeServices.UnboxInt32(i)], j, casilla)
			});
			// colorBloque is what the checks read, so it must change together with the material or
			// the checks would disagree with what is shown.
			RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[RuntimeServices.UnboxInt32(i)], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque", colorNuevo);
			nivel.sonidos.audio.PlayOneShot(nivel.colorSound);
		}
	}

	/// <summary>
	/// Builds a spot light with a lens flare 0.3 units above posBola, rotated 90° about X so it
	/// points down. Both are switched off here and stay off until a check finds this cell matching
	/// its target.
	/// </summary>
	public virtual void crearLuz(object posBola)
	{
		luz = new GameObject("luz");
		luz.AddComponent(typeof(Light));
		luz.light.type = LightType.Spot;
		luz.light.color = Color.white;
		luz.light.spotAngle = 55;
		luz.gameObject.transform.Rotate(90, 0, 0);
		// posBola is added to the offset through a late-bound operator, so it must support
		// addition with a Vector3.
		luz.transform.position = (Vector3)RuntimeServices.InvokeBinaryOperator("op_Addition", posBola, new Vector3(0, 0.3f, 0));
		luz.AddComponent(typeof(LensFlare));
		RuntimeServices.SetProperty(luz.GetComponent("LensFlare"), "brightness", 2);
		RuntimeServices.SetProperty(luz.GetComponent("LensFlare"), "flare", lensFlareType);
		RuntimeServices.SetProperty(luz.GetComponent("LensFlare"), "fadeSpeed", 1.2f);
		luz.light.enabled = false;
		// The flare is disabled separately from the light, and the checks always toggle both
		// together.
		RuntimeServices.SetProperty(luz.GetComponent("LensFlare"), "enabled", false);
	}

	/// <summary>
	/// Compares each cell's colour code with the level pattern and updates the lights. A pattern
	/// code of 0 means the cell is not checked: any colour passes and its light is left as it is. A
	/// wrong cell makes the result false and turns its light and flare off. A right cell whose
	/// light is off turns them on. For example, with target 4 a yellow cell maps to value 4 and
	/// matches.
	/// </summary>
	public virtual bool comprobarCasillas()
	{
		bool result = true;
		bool luzEncendida = false;
		for (int i = 0; i < nivel.paleta.length; i++)
		{
			// The inner bound is the current row's length in nivel.paleta, read late-bound.
			for (int j = 0; (bool)RuntimeServices.InvokeBinaryOperator("op_LessThan", j, UnityRuntimeServices.GetProperty(nivel.paleta[i], "length")); j++)
			{
				int value = 0;
				object property = UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque");
				if (RuntimeServices.EqualityOperator(property, Color.white))
				{
					value = 0;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.red))
				{
					value = 1;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.green))
				{
					value = 2;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.blue))
				{
					value = 3;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.yellow))
				{
					value = 4;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.cyan))
				{
					value = 5;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.magenta))
				{
					value = 6;
				}
				// On a mismatch the loop keeps going, so every cell's light is updated, not only
				// the first wrong one.
				if (!RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(RuntimeServices.GetSlice(atributos.patronesCasillas[nivelActual], string.Empty, new object[1] { i }), string.Empty, new object[1] { j }), 0) && !RuntimeServices.EqualityOperator(value, RuntimeServices.GetSlice(RuntimeServices.GetSlice(atributos.patronesCasillas[nivelActual], string.Empty, new object[1] { i }), string.Empty, new object[1] { j })))
				{
					result = false;
					object bloque = UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour));
					object objetoLuz = UnityRuntimeServices.GetProperty(bloque, "luz");
					object componenteLuz = UnityRuntimeServices.GetProperty(objetoLuz, "light");
					RuntimeServices.SetProperty(componenteLuz, "enabled", false);
					UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[2]
					{
						new UnityRuntimeServices.MemberValueTypeChange(objetoLuz, "light", componenteLuz),
						new UnityRuntimeServices.MemberValueTypeChange(bloque, "luz", objetoLuz)
					});
					RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "luz"), "GetComponent", new object[1] { "LensFlare" }, typeof(MonoBehaviour)), "enabled", false);
				}
				else if (!RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(RuntimeServices.GetSlice(atributos.patronesCasillas[nivelActual], string.Empty, new object[1] { i }), string.Empty, new object[1] { j }), 0) && RuntimeServices.EqualityOperator(value, RuntimeServices.GetSlice(RuntimeServices.GetSlice(atributos.patronesCasillas[nivelActual], string.Empty, new object[1] { i }), string.Empty, new object[1] { j })) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "luz"), "light"), "enabled"), false))
				{
					// Only cells whose light was off are lit here, so luzEncendida marks newly lit
					// cells. The flare sound below therefore plays at most once per check, and not
					// at all when every match was already lit.
					object bloque = UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour));
					object objetoLuz = UnityRuntimeServices.GetProperty(bloque, "luz");
					object componenteLuz = UnityRuntimeServices.GetProperty(objetoLuz, "light");
					RuntimeServices.SetProperty(componenteLuz, "enabled", true);
					UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[2]
					{
						new UnityRuntimeServices.MemberValueTypeChange(objetoLuz, "light", componenteLuz),
						new UnityRuntimeServices.MemberValueTypeChange(bloque, "luz", objetoLuz)
					});
					RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "luz"), "GetComponent", new object[1] { "LensFlare" }, typeof(MonoBehaviour)), "enabled", true);
					luzEncendida = true;
				}
			}
		}
		if (luzEncendida)
		{
			// flareSound is read from the Sonidos component on nivel.sonidos and coerced to
			// AudioClip when the property is not already one.
			nivel.sonidos.audio.PlayOneShot((AudioClip)((!(UnityRuntimeServices.GetProperty(nivel.sonidos.GetComponent("Sonidos"), "flareSound") is AudioClip)) ? RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(nivel.sonidos.GetComponent("Sonidos"), "flareSound"), typeof(AudioClip)) : UnityRuntimeServices.GetProperty(nivel.sonidos.GetComponent("Sonidos"), "flareSound")));
		}
		return result;
	}

	/// <summary>
	/// Random-pattern version of comprobarCasillas with the same rules: 0 means unchecked, plus the
	/// same lighting and sound handling. Both loops run up to atributos.patronAleatorio.length, the
	/// row count, so the pattern is treated as square and the same size as nivel.paleta.
	/// </summary>
	public virtual bool comprobarCasillasTimed()
	{
		bool result = true;
		bool luzEncendida = false;
		for (int i = 0; i < atributos.patronAleatorio.length; i++)
		{
			for (int j = 0; j < atributos.patronAleatorio.length; j++)
			{
				int value = 0;
				object property = UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "colorBloque");
				if (RuntimeServices.EqualityOperator(property, Color.white))
				{
					value = 0;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.red))
				{
					value = 1;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.green))
				{
					value = 2;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.blue))
				{
					value = 3;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.yellow))
				{
					value = 4;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.cyan))
				{
					value = 5;
				}
				else if (RuntimeServices.EqualityOperator(property, Color.magenta))
				{
					value = 6;
				}
				if (!RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(atributos.patronAleatorio[i], string.Empty, new object[1] { j }), 0) && !RuntimeServices.EqualityOperator(value, RuntimeServices.GetSlice(atributos.patronAleatorio[i], string.Empty, new object[1] { j })))
				{
					result = false;
					object bloque = UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour));
					object objetoLuz = UnityRuntimeServices.GetProperty(bloque, "luz");
					object componenteLuz = UnityRuntimeServices.GetProperty(objetoLuz, "light");
					RuntimeServices.SetProperty(componenteLuz, "enabled", false);
					UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[2]
					{
						new UnityRuntimeServices.MemberValueTypeChange(objetoLuz, "light", componenteLuz),
						new UnityRuntimeServices.MemberValueTypeChange(bloque, "luz", objetoLuz)
					});
					RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "luz"), "GetComponent", new object[1] { "LensFlare" }, typeof(MonoBehaviour)), "enabled", false);
				}
				else if (!RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(atributos.patronAleatorio[i], string.Empty, new object[1] { j }), 0) && RuntimeServices.EqualityOperator(value, RuntimeServices.GetSlice(atributos.patronAleatorio[i], string.Empty, new object[1] { j })) && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "luz"), "light"), "enabled"), false))
				{
					object bloque = UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour));
					object objetoLuz = UnityRuntimeServices.GetProperty(bloque, "luz");
					object componenteLuz = UnityRuntimeServices.GetProperty(objetoLuz, "light");
					RuntimeServices.SetProperty(componenteLuz, "enabled", true);
					UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[2]
					{
						new UnityRuntimeServices.MemberValueTypeChange(objetoLuz, "light", componenteLuz),
						new UnityRuntimeServices.MemberValueTypeChange(bloque, "luz", objetoLuz)
					});
					RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(UnityRuntimeServices.Invoke(RuntimeServices.GetSlice(nivel.paleta[i], string.Empty, new object[1] { j }), "GetComponent", new object[1] { "Bloque" }, typeof(MonoBehaviour)), "luz"), "GetComponent", new object[1] { "LensFlare" }, typeof(MonoBehaviour)), "enabled", true);
					luzEncendida = true;
				}
			}
		}
		if (luzEncendida)
		{
			nivel.sonidos.audio.PlayOneShot((AudioClip)((!(UnityRuntimeServices.GetProperty(nivel.sonidos.GetComponent("Sonidos"), "flareSound") is AudioClip)) ? RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(nivel.sonidos.GetComponent("Sonidos"), "flareSound"), typeof(AudioClip)) : UnityRuntimeServices.GetProperty(nivel.sonidos.GetComponent("Sonidos"), "flareSound")));
		}
		return result;
	}

	/// <summary>
	/// Sets fila from x and columna from y, unboxing both arguments as Int32.
	/// </summary>
	public virtual void setPosicion(object x, object y)
	{
		fila = RuntimeServices.UnboxInt32(x);
		columna = RuntimeServices.UnboxInt32(y);
	}

	/// <summary>
	/// Returns the row index fila, so "X" here means row. getPosicionY returns the column.
	/// </summary>
	public virtual int getPosicionX()
	{
		return fila;
	}

	public virtual int getPosicionY()
	{
		return columna;
	}

	public virtual void Main()
	{
	}
}
