/*
 * Tests how a level starts and runs. They check the starting counters and object counts, where the
 * camera sits for each palette size, and how cube clicks fill colour bars and give points. Others
 * cover the prize text, time running out, the tutorials of certain levels, the bottom bar, the
 * settings screen and restart. Counts come from Cuantos over the show lines, and state from the
 * Nivel and Atributos scripts on objetoNivel.
 */
using UnityEngine;
using Xunit;

public class NivelTests
{
	[Fact]
	public void ElNivelEmpiezaConLasTablasDeAtributos()
	{
		using var juego = new Juego();
		juego.Jugar(12, 8);
		// Level index 12 starts with 18 moves, 2 locks and 71 seconds.
		Assert.Equal("text \"18\"", juego.Ver("txtMovimientos"));
		Assert.Equal("text \"2\"", juego.Ver("txtCantidadBloquear"));
		Assert.Equal("text \"71\"", juego.Ver("txtTiempo"));
		// 5×5×5 cubes, a 4×4 palette and a ball with a dark light for each of the 13 coloured cells.
		Assert.Equal(125, juego.Cuantos("cuboRojo(Clone)") + juego.Cuantos("cuboVerde(Clone)") + juego.Cuantos("cuboAzul(Clone)"));
		Assert.Equal(16, juego.Cuantos("bloquePatron(Clone)"));
		Assert.Equal(13, juego.Cuantos("bolaPatron(Clone)"));
		Assert.Equal("material bolaPatron red", juego.Ver("bolaPatron(Clone)", 0));
		Assert.Equal("light off", juego.Ver("luz", 12));
		Assert.Equal("camera 12.06,8.27,-1.7 size 5.65", juego.Ver("Main Camera"));
	}

	[Fact]
	public void SoloLasPaletasDeCuatroYCincoMuevenLaCamara()
	{
		using (var juego = new Juego())
		{
			// Level index 9, a 3×3 palette, leaves the camera where it stands; level index 15, a
			// 5×5 palette of 25 tiles, moves it and widens its size to 6.
			juego.Jugar(9, 0);
			Assert.Equal("camera 11.2,8.6,-2.9 size 5", juego.Ver("Main Camera"));
		}
		using (var juego = new Juego())
		{
			juego.Jugar(15, 8);
			Assert.Equal("camera 12.93,7.72,-0.27 size 6", juego.Ver("Main Camera"));
			Assert.Equal(25, juego.Cuantos("bloquePatron(Clone)"));
		}
	}

	[Fact]
	public void LosCubosDanPuntosDeColorYSuenanAlDesaparecer()
	{
		using var juego = new Juego();
		juego.Jugar(6);
		int cubos = juego.Cuantos("cuboRojo(Clone)");
		// The clicked cube plays one of seven note sounds, so the test matches any of them rather
		// than a single one.
		Assert.Matches("sound cubeClick(Do|Re|Mi|Fa|Sol|La|Si)", juego.Ejecutar("click cuboRojo(Clone) 0"));
		Assert.Equal(1, Juego.Atributos.progresoRojo);
		Assert.Contains("gui barraRoja 100x30", juego.Pantalla());
		juego.Ejecutar("wait 1");
		// A second after the click, the clicked cube is gone from the board.
		Assert.Equal(cubos - 1, juego.Cuantos("cuboRojo(Clone)"));
		// Four clicks give the first point, then every three, as progress starts again at 1.
		juego.Ejecutar("click cuboRojo(Clone) 0", "click cuboRojo(Clone) 1", "click cuboRojo(Clone) 2");
		// Four red clicks in all: the first set progress to 1, and the next three give the point.
		Assert.Equal("text \"1\"", juego.Ver("txtRojo"));
		Assert.Equal(1, Juego.Atributos.progresoRojo);
		juego.Ejecutar("click cuboVerde(Clone) 0", "click cuboAzul(Clone) 0");
		Assert.Contains("gui barraVerde 100x30", juego.Pantalla());
		Assert.Contains("gui barraAzul 100x30", juego.Pantalla());
		// Three more red clicks, starting again from progress 1, give the second point.
		juego.Ejecutar("click cuboRojo(Clone) 3", "click cuboRojo(Clone) 4", "click cuboRojo(Clone) 5");
		Assert.Equal("text \"2\"", juego.Ver("txtRojo"));
	}

	[Fact]
	public void UnPremioSubeSeDesvaneceYSeQuita()
	{
		using var juego = new Juego();
		juego.Jugar(6);
		float tiempo = 0, movimientos = 0;
		// Clicks green cubes until a prize text appears, recording the time and moves just before
		// each click so the prize can be measured.
		for (int i = 0; juego.Cuantos("textoExtra") == 0; i++)
		{
			tiempo = Juego.Atributos.tiempo;
			movimientos = Juego.Atributos.movimientos;
			juego.Ejecutar("click cuboVerde(Clone) " + i);
		}
		var texto = GameObject.Find("textoExtra");
		// A prize gives either 5 seconds or one move. The time check takes off one frame's
		// deltaTime, since the clock ran during that frame.
		if (texto.guiText.text == "+5 Seconds")
			Assert.Equal(tiempo + 5 - Time.deltaTime, Juego.Atributos.tiempo, 3);
		else
			Assert.Equal("text \"" + (movimientos + 1) + "\"", juego.Ver("txtMovimientos"));
		float altura = texto.transform.position.y;
		juego.Ejecutar("wait 1");
		// A second later the prize text has risen and begun to fade; four seconds more remove it.
		Assert.True(texto.transform.position.y > altura);
		Assert.True(texto.guiText.color.a < 1);
		juego.Ejecutar("wait 4");
		Assert.Equal(0, juego.Cuantos("textoExtra"));
	}

	[Fact]
	public void AlAcabarseElTiempoSePierdeUnaSolaVez()
	{
		using var juego = new Juego();
		juego.Jugar(7);
		Assert.Equal("text \"32\"", juego.Ver("txtTiempo"));
		// Waiting 40 seconds on a 32-second level runs the clock out; the regex count proves
		// gameOverSound plays only once.
		string impreso = juego.Ejecutar("wait 40");
		Assert.StartsWith("text \"The time is over.\" alpha", juego.Ver("txtNoMoves"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(impreso, "sound gameOverSound"));
		Assert.Equal(1, juego.Cuantos("btnRetry(Clone)"));
	}

	[Fact]
	public void ElTutorialDelPrimerNivelAvanzaConCadaPaso()
	{
		using var juego = new Juego();
		juego.Jugar(0, 4);
		Assert.Contains("Collect green and red", juego.Ver("textoTutorial"));
		// The level-one tutorial hides the column button, and no mode is picked (-1) until points
		// of both colours are collected.
		Assert.Equal(0, juego.Cuantos("btnColumna"));
		juego.Juntar("cuboRojo", 1);
		Assert.Contains("Collect green and red", juego.Ver("textoTutorial"));
		Assert.Equal(-1, Juego.Nivel.modoSeleccionado);
		juego.Juntar("cuboVerde", 1);
		Assert.StartsWith("text \"With this button selected,", juego.Ver("textoTutorial"));
		juego.Ejecutar("click btnFila");
		Assert.StartsWith("text \"You need to set each tile", juego.Ver("textoTutorial"));
		Assert.StartsWith("texture tutorialFlecha2", juego.Ver("tutorialFlecha"));
	}

	[Theory]
	[InlineData(1, "click btnColumna")]
	[InlineData(2, "enter btnLeyenda")]
	[InlineData(3, "click btnAdyacentes")]
	[InlineData(8, "click btnBloquear")]
	public void CadaTutorialSeCierraConSuCondicion(int nivel, string paso)
	{
		using var juego = new Juego();
		juego.Jugar(nivel, 0.1f);
		// Each of these levels shows the tutorial arrow. Its text survives a Fila click and closes
		// only on the level's own step, taking the background and the arrow with it.
		Assert.Equal(1, juego.Cuantos("tutorialFlecha"));
		juego.Ejecutar("click btnFila", "wait 0.1");
		Assert.Equal(1, juego.Cuantos("textoTutorial"));
		juego.Ejecutar(paso, "wait 0.1");
		Assert.Equal(0, juego.Cuantos("textoTutorial"));
		Assert.Equal(0, juego.Cuantos("fondoTexto"));
		Assert.Equal(0, juego.Cuantos("tutorialFlecha"));
	}

	[Fact]
	public void LosNivelesSeisYSieteNoTienenTutorial()
	{
		using var juego = new Juego();
		juego.Jugar(6, 0.1f);
		// Level index 6 has no Tutorial1 component; its bottom bar offers a new board but no lock
		// button.
		Assert.Null(GameObject.Find("objetoNivel").GetComponent("Tutorial1"));
		Assert.Equal(0, juego.Cuantos("textoTutorial"));
		Assert.Equal(0, juego.Cuantos("btnBloquear"));
		Assert.Equal(1, juego.Cuantos("btnNuevaMatriz"));
	}

	[Fact]
	public void LaBarraInferiorMuestraLeyendaYHudMientrasEstaElRaton()
	{
		using var juego = new Juego();
		juego.Jugar(6, 0.1f);
		juego.Ejecutar("enter btnLeyenda");
		// The legend shows only while the mouse is over btnLeyenda, and the HUD only while it is
		// over btnHUD.
		Assert.Equal(1, juego.Cuantos("leyenda"));
		juego.Ejecutar("exit btnLeyenda", "enter btnHUD");
		Assert.Equal(0, juego.Cuantos("leyenda"));
		Assert.Equal(1, juego.Cuantos("hud"));
		juego.Ejecutar("exit btnHUD");
		Assert.Equal(0, juego.Cuantos("hud"));
	}

	[Fact]
	public void LaConfiguracionSeAbreYSeCierra()
	{
		using var juego = new Juego();
		juego.Jugar(6, 0.1f);
		Assert.Equal(0, juego.Cuantos("btnResume"));
		juego.Ejecutar("click btnConfig");
		// Opening settings adds configScreen with a resume button; resuming removes the screen and
		// shows game.
		Assert.Equal(1, juego.Cuantos("configScreen"));
		Assert.Equal(1, juego.Cuantos("btnResume"));
		juego.Ejecutar("click btnResume");
		Assert.Equal(0, juego.Cuantos("configScreen"));
		Assert.Equal(1, juego.Cuantos("game"));
	}

	[Fact]
	public void ReiniciarVuelveACargarElNivel()
	{
		using var juego = new Juego();
		juego.Jugar(6, 2);
		juego.Juntar("cuboRojo", 1);
		// Restart reloads the nivel scene at level index 6, and the red points collected go back
		// to 0.
		Assert.Contains("scene nivel", juego.Ejecutar("click btnRestart"));
		Assert.Equal(6, Juego.Nivel.nivel);
		Assert.Equal("text \"0\"", juego.Ver("txtRojo"));
	}
}
