/*
 * Tests play inside a level. Each test builds a fresh Juego run and reaches a level through the
 * menu with Jugar, which takes the zero-based level and how long to wait for the board. It
 * collects colour points by clicking cubes with Juntar, then picks colour and mode buttons and
 * clicks palette tiles. Results are checked two ways: the Nivel and Atributos scripts on
 * objetoNivel, and the show lines that Ver and Cuantos read. In those lines, an index such as
 * bloquePatron(Clone) 4 counts active tiles in show order, row by row.
 */
using UnityEngine;
using Xunit;

public class JugadaTests
{
	[Fact]
	public void LosBotonesDeColorSeExcluyenEntreSi()
	{
		using var juego = new Juego();
		// Level index 9 (button nivel10) with only a 0.1 second wait, since this test uses the
		// colour buttons and no tile.
		juego.Jugar(9, 0.1f);
		juego.Ejecutar("click botonRojo");
		// The asserts below show that colorSeleccionado codes red as 1, green as 2, blue as 3 and
		// no colour as 0.
		Assert.Equal(1, Juego.Nivel.colorSeleccionado);
		Assert.StartsWith("texture botonRojoSeleccionado", juego.Ver("botonRojo"));
		juego.Ejecutar("click botonVerde");
		Assert.Equal(2, Juego.Nivel.colorSeleccionado);
		// The trailing space tells the plain texture apart from botonRojoSeleccionado, which
		// shares the prefix; picking green must put red back to plain.
		Assert.StartsWith("texture botonRojo ", juego.Ver("botonRojo"));
		Assert.False(Juego.Script<BotonPintarRojo>("botonRojo").seleccionado);
		// Clicking the button that is already selected clears the choice back to 0 rather than
		// keeping green.
		juego.Ejecutar("click botonVerde");
		Assert.Equal(0, Juego.Nivel.colorSeleccionado);
		juego.Ejecutar("click botonAzul");
		Assert.Equal(3, Juego.Nivel.colorSeleccionado);
		// The desactivarBotonesPintar message clears whatever colour is picked and restores that
		// button's plain texture.
		juego.Ejecutar("send objetoNivel desactivarBotonesPintar");
		Assert.Equal(0, Juego.Nivel.colorSeleccionado);
		Assert.StartsWith("texture botonAzul ", juego.Ver("botonAzul"));
	}

	[Fact]
	public void CadaModoSeEligeSoloYMuestraSuAyuda()
	{
		using var juego = new Juego();
		juego.Jugar(9, 0.1f);
		// Each mode's index here equals the modoSeleccionado value asserted below, from Fila at 0
		// to Bloquear at 4.
		string[] modos = { "Fila", "Columna", "Cruz", "Adyacentes", "Bloquear" };
		juego.Ejecutar("enter btnCruz");
		Assert.StartsWith("texture btnCruzHover", juego.Ver("btnCruz"));
		// Going from Bloquear down to Fila, each pass can check that the mode picked on the pass
		// before is back to its plain texture, which proves only one mode stays selected.
		for (int modo = 4; modo >= 0; modo--)
		{
			string boton = "btn" + modos[modo];
			juego.Ejecutar("enter " + boton);
			// Hovering shows exactly one help text, named txt plus the mode plus Hover; clicking
			// and leaving must remove it.
			Assert.Equal(1, juego.Cuantos("txt" + modos[modo] + "Hover"));
			juego.Ejecutar("click " + boton, "exit " + boton);
			Assert.Equal(0, juego.Cuantos("txt" + modos[modo] + "Hover"));
			Assert.Equal(modo, Juego.Nivel.modoSeleccionado);
			Assert.StartsWith("texture " + boton + "Seleccionado", juego.Ver(boton));
			// At Bloquear, index 4, no mode was picked before, so there is nothing to check.
			if (modo < 4)
				Assert.StartsWith("texture btn" + modos[modo + 1] + " ", juego.Ver("btn" + modos[modo + 1]));
		}
	}

	[Fact]
	public void PintarFilasYColumnasMezclaLosColores()
	{
		using var juego = new Juego();
		juego.Jugar(9);
		// Two red points cover this paint and the later red row paint; one green and one blue
		// point cover the two column paints.
		juego.Juntar("cuboRojo", 2);
		juego.Juntar("cuboVerde", 1);
		juego.Juntar("cuboAzul", 1);
		// With no mode clicked, the paint covers the whole row of tile 0 on this 3×3 board: tile 2
		// turns red, while tile 3, which starts the next row, stays white. The paint spends one
		// move, leaving 9, and one red point, leaving 1.
		juego.Ejecutar("click botonRojo", "click bloquePatron(Clone) 0", "wait 1");
		Assert.Equal("text \"9\"", juego.Ver("txtMovimientos"));
		Assert.Equal(1, Juego.Atributos.rojo);
		Assert.Equal("material bloquePatron red", juego.Ver("bloquePatron(Clone)", 2));
		Assert.Equal("material bloquePatron white", juego.Ver("bloquePatron(Clone)", 3));
		// Green on red is yellow and blue on red magenta: the two top targets light up.
		juego.Ejecutar("click btnColumna", "click botonVerde", "click bloquePatron(Clone) 1", "wait 1");
		juego.Ejecutar("click botonAzul", "click bloquePatron(Clone) 2", "wait 1");
		// Column 1 is tiles 1, 4 and 7, and column 2 is tiles 2, 5 and 8, so only the row-0 tiles
		// mix with red; tiles 4 and 8 take the plain colour.
		Assert.Equal("material bloquePatron yellow", juego.Ver("bloquePatron(Clone)", 1));
		Assert.Equal("material bloquePatron green", juego.Ver("bloquePatron(Clone)", 4));
		Assert.Equal("material bloquePatron magenta", juego.Ver("bloquePatron(Clone)", 2));
		Assert.Equal("material bloquePatron blue", juego.Ver("bloquePatron(Clone)", 8));
		Assert.Equal("light on", juego.Ver("luz", 0));
		Assert.Equal("light on", juego.Ver("luz", 1));
		// A primary on a secondary gives that primary, and the lights go dark again.
		juego.Ejecutar("click btnFila", "click botonRojo", "click bloquePatron(Clone) 0", "wait 1");
		Assert.Equal("material bloquePatron red", juego.Ver("bloquePatron(Clone)", 1));
		Assert.Equal("material bloquePatron red", juego.Ver("bloquePatron(Clone)", 2));
		Assert.Equal("light off", juego.Ver("luz", 0));
		// Four paints so far, one move each: 9 after the first, then 8, 7 and 6.
		Assert.Equal("text \"6\"", juego.Ver("txtMovimientos"));
		// Without a red point nothing is painted or spent.
		juego.Ejecutar("click bloquePatron(Clone) 3", "wait 1");
		Assert.Equal("material bloquePatron white", juego.Ver("bloquePatron(Clone)", 3));
		Assert.Equal("text \"6\"", juego.Ver("txtMovimientos"));
	}

	[Fact]
	public void LaCruzYLosAdyacentesPintanSusCasillas()
	{
		using var juego = new Juego();
		juego.Jugar(9);
		juego.Juntar("cuboRojo", 1);
		juego.Juntar("cuboVerde", 1);
		juego.Ejecutar("click btnCruz", "click botonRojo", "click bloquePatron(Clone) 4", "wait 1.5");
		juego.Ejecutar("click btnAdyacentes", "click botonVerde", "click bloquePatron(Clone) 0", "wait 1.5");
		// The cross on centre tile 4 reddens tiles 1, 3, 4, 5 and 7. The adjacent paint on tile 0
		// covers tiles 0, 1 and 3 but not diagonal tile 4, so 0 turns green and 1 and 3 turn red
		// plus green, which is yellow.
		string[] esperado = { "green", "yellow", "white", "yellow", "red", "red", "white", "red", "white" };
		for (int i = 0; i < 9; i++)
			Assert.Equal("material bloquePatron " + esperado[i], juego.Ver("bloquePatron(Clone)", i));
	}

	[Fact]
	public void UnaCasillaBloqueadaNoSePintaMas()
	{
		using var juego = new Juego();
		juego.Jugar(9);
		juego.Juntar("cuboRojo", 1);
		// Locking spends no colour point here; it plays the bloquear sound and drops the lock
		// count to 0.
		Assert.Contains("sound bloquear", juego.Ejecutar("click btnBloquear", "click bloquePatron(Clone) 0"));
		Assert.Equal("text \"0\"", juego.Ver("txtCantidadBloquear"));
		// With no locks left, a second lock click plays nothing and locks nothing.
		Assert.DoesNotContain("sound bloquear", juego.Ejecutar("click bloquePatron(Clone) 1"));
		juego.Ejecutar("click btnFila", "click botonRojo", "click bloquePatron(Clone) 1", "wait 1");
		// The locked tile keeps its grey materialBloqueado; 0.3,0.3,0.3,1 matches no named colour,
		// so the stub's Color.ToString prints the channels.
		Assert.Equal("material materialBloqueado 0.3,0.3,0.3,1", juego.Ver("bloquePatron(Clone)", 0));
		Assert.Equal("material bloquePatron red", juego.Ver("bloquePatron(Clone)", 1));
		// Tile 1 + 3 is the tile below in row 1, outside the painted row.
		Assert.Equal("material bloquePatron white", juego.Ver("bloquePatron(Clone)", 1 + 3));
	}

	[Fact]
	public void UnaMatrizNuevaCuestaUnMovimientoYSinMovimientosSePierde()
	{
		using var juego = new Juego();
		juego.Jugar(7);
		// The new board costs a move, leaving 5 out of the level's 6.
		Assert.Contains("sound nuevaMatrizSound", juego.Ejecutar("click btnNuevaMatriz", "wait 1"));
		Assert.Equal("text \"5\"", juego.Ver("txtMovimientos"));
		// Right after the click the old cubes show as thrown; six seconds later none is, and the
		// new matrix holds 64 cubes, a 4×4×4 block.
		Assert.EndsWith("thrown", juego.Ver("cuboRojo(Clone)"));
		juego.Ejecutar("wait 6");
		string pantalla = juego.Pantalla();
		Assert.DoesNotContain("thrown", pantalla);
		Assert.Equal(64, juego.Cuantos("cuboRojo(Clone)") + juego.Cuantos("cuboVerde(Clone)") + juego.Cuantos("cuboAzul(Clone)"));
		// Four more new boards bring the moves from 5 down to 1, so the next click spends the last
		// one and ends the game.
		juego.Ejecutar("click btnNuevaMatriz", "click btnNuevaMatriz", "click btnNuevaMatriz", "click btnNuevaMatriz");
		Assert.Contains("sound gameOverSound", juego.Ejecutar("click btnNuevaMatriz", "wait 10"));
		Assert.StartsWith("text \"You have no moves left.\"", juego.Ver("txtNoMoves"));
		Assert.Contains("scene panel", juego.Ejecutar("click btnQuit(Clone)"));
	}

	[Fact]
	public void ElUltimoMovimientoSinResolverPierdeYReintentarRepiteElNivel()
	{
		using var juego = new Juego();
		juego.Jugar(2);
		// Four red points pay for four row paints, one per move of the level's 4, none of them
		// solving the board.
		juego.Juntar("cuboRojo", 4);
		juego.Ejecutar("click botonRojo");
		for (int i = 0; i < 3; i++)
			Assert.DoesNotContain("gameOverSound", juego.Ejecutar("click bloquePatron(Clone) 0", "wait 1"));
		Assert.Contains("sound gameOverSound", juego.Ejecutar("click bloquePatron(Clone) 0", "wait 1"));
		Assert.StartsWith("text \"You have no moves left.\"", juego.Ver("txtNoMoves"));
		// After five more seconds the retry and quit buttons stand, one of each.
		juego.Ejecutar("wait 5");
		Assert.Equal(1, juego.Cuantos("btnRetry(Clone)"));
		Assert.Equal(1, juego.Cuantos("btnQuit(Clone)"));
		// Retry reloads the nivel scene at the same level, with the moves back to 4.
		Assert.Contains("scene nivel", juego.Ejecutar("click btnRetry(Clone)"));
		Assert.Equal(2, Juego.Nivel.nivel);
		Assert.Equal("text \"4\"", juego.Ver("txtMovimientos"));
	}

	[Fact]
	public void ResolverUnNivelAbreElSiguienteYLoAvisaALaPagina()
	{
		using var juego = new Juego();
		juego.Jugar(0, 4);
		juego.Juntar("cuboRojo", 1);
		juego.Juntar("cuboVerde", 1);
		juego.Ejecutar("click btnFila", "click botonRojo", "click bloquePatron(Clone) 0", "wait 1");
		// One paint alone leaves the level unsolved, so the next level is still locked.
		Assert.Equal(0, PlayerPrefs.GetInt("nivel2Disponible"));
		string impreso = juego.Ejecutar("click botonVerde", "click bloquePatron(Clone) 7", "wait 5");
		Assert.Contains("sound gameWinSound", impreso);
		// Solving sends the page a Kongregate stats call that submits levelsCompleted as 1.
		Assert.Contains("page kongregate.stats.submit(\"levelsCompleted\",1)", impreso);
		Assert.Equal(1, PlayerPrefs.GetInt("nivel2Disponible"));
		// Five seconds in, the Level Solved text is still fading in, with an alpha between 0.1 and
		// 0.9.
		Assert.Matches("text \"Level Solved\" alpha 0\\.[1-9]", juego.Ver("txtLevelSolved"));
		Assert.Equal(1, juego.Cuantos("btnQuit(Clone)"));
		Assert.Contains("scene nivel", juego.Ejecutar("click btnNext(Clone)"));
		// Next saves nivelActual as 1, the index of the level it loads.
		Assert.Equal(1, PlayerPrefs.GetInt("nivelActual"));
	}

	[Fact]
	public void ElUltimoNivelAbreElContrarrelojYSiguienteVaAlPanel()
	{
		using var juego = new Juego();
		juego.Jugar(17, 8);
		// The board is not solved here; the test calls terminarNivel on the first tile's Bloque
		// script directly.
		Juego.Script<Bloque>("bloquePatron(Clone)").terminarNivel();
		juego.Ejecutar("wait 10");
		Assert.Equal(1, PlayerPrefs.GetInt("timedDisponible"));
		// After the last level, Next opens the panel instead of a further level, and
		// timedDisponible is now set.
		Assert.Contains("scene panel", juego.Ejecutar("click btnNext(Clone)"));
	}

	[Fact]
	public void CadaTableroContrarrelojResueltoSumaTiempoMovimientosYBloqueos()
	{
		// The run starts with timedDisponible saved as 1, so the time mode can be opened from the
		// panel.
		using var juego = new Juego("timedDisponible");
		juego.Ejecutar("click btnPlay", "click btnTimeMode", "wait 6");
		Assert.Equal("text \"109\"", juego.Ver("txtMovimientos"));
		Assert.Equal("text \"4\"", juego.Ver("txtCantidadBloquear"));
		// The precision 0 rounds both values to whole numbers before comparing.
		Assert.Equal(354, Juego.Atributos.tiempo, 0);
		// Every tile already holds its ball's colour and is locked, so one paint solves the board.
		Color[] colores = { Color.white, Color.red, Color.green, Color.blue, Color.yellow, Color.cyan, Color.magenta };
		foreach (GameObject objeto in GameObject.FindGameObjectsWithTag("Bloque"))
		{
			var bloque = (Bloque)objeto.GetComponent("Bloque");
			// patronAleatorio holds one Array of colour codes per row; the tile's code picks its
			// target colour from colores.
			bloque.colorBloque = colores[(int)((UnityScript.Lang.Array)Juego.Atributos.patronAleatorio[bloque.fila])[bloque.columna]];
			bloque.bloqueado = true;
		}
		juego.Juntar("cuboRojo", 1);
		float tiempo = Juego.Atributos.tiempo;
		juego.Ejecutar("click botonRojo", "click bloquePatron(Clone) 0", "wait 1");
		Assert.StartsWith("text \"+60 seconds.\\n+10 moves.\\n+3 Block color.\"", juego.Ver("txtMasTiempoYMovs"));
		// The prize adds 60 seconds, but the one second waited runs off the clock, so the time
		// ends 59 up.
		Assert.Equal(tiempo + 59, Juego.Atributos.tiempo, 0);
		// 109 moves, minus one for the paint, plus the 10 won, give 118; the locks rise from 4 to
		// 4 + 3 = 7.
		Assert.Equal("text \"118\"", juego.Ver("txtMovimientos"));
		Assert.Equal("text \"7\"", juego.Ver("txtCantidadBloquear"));
		juego.Ejecutar("wait 6");
		Assert.Equal(0, juego.Cuantos("txtMasTiempoYMovs"));
		// Six seconds on, the prize text is gone and a fresh board of 18 white tiles stands, with
		// the game still running.
		Assert.Equal(18, juego.Cuantos("bloquePatron(Clone)"));
		Assert.Equal("material bloquePatron white", juego.Ver("bloquePatron(Clone)", 17));
		Assert.False(Juego.Nivel.gameOver);
	}
}
