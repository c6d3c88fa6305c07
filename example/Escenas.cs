/*
 * Builds each scene of the game in code and registers it with Engine under a name, so Registrar
 * must run before Engine.Start loads "main". Each builder creates GameObjects, gives most of them
 * a GUITexture through Boton, then attaches the game's scripts with Agregar. It wires their public
 * fields either directly or by name through Campo, which sets a field named by a string through
 * reflection. Because fields reference one another, the builders create all objects of a group
 * first and wire the scripts in a second pass. Level pieces and end-of-level buttons are made with
 * Engine.Prefab, so they stay outside the scene until a script instantiates them.
 */
using UnityEngine;

/// <summary>
/// The scenes, built in code with the objects and field values that the scripts look up. Art,
/// sound and fonts are blank placeholders named after their fields.
/// </summary>
public static class Escenas
{
	/// <summary>
	/// Each name maps to a builder that Engine calls on load; "credits" needs only one object
	/// carrying Creditos.
	/// </summary>
	public static void Registrar()
	{
		Engine.Scene("main", Menu);
		Engine.Scene("credits", () => Agregar<Creditos>(new GameObject("creditos")));
		Engine.Scene("panel", Panel);
		Engine.Scene("nivel", Nivel);
	}

	static void Menu()
	{
		var objetoMain = new GameObject("objetoMain");
		Agregar<Menu>(objetoMain).sonidoRatonOver = Sonido("sonidoRatonOver");
		Agregar<AudioSource>(objetoMain);
		Texture2D play = Textura("play"), credits = Textura("credits");
		GameObject btnPlay = Boton("btnPlay", play, -100, 0), btnCreditos = Boton("btnCreditos", credits, -100, -80);
		// Both menu buttons carry their own BotonesMenu script, each holding references to both
		// buttons and all four textures; the hover textures are created anew for each script, as
		// separate objects with the same name.
		foreach (GameObject boton in new[] { btnPlay, btnCreditos })
		{
			var script = Agregar<BotonesMenu>(boton);
			script.btnPlay = btnPlay;
			script.btnCreditos = btnCreditos;
			script.play = play;
			script.credits = credits;
			script.playHover = Textura("playHover");
			script.creditsHover = Textura("creditsHover");
		}
		var logros = Agregar<BtnAchievements>(Boton("btnAchievements", Textura("achievements"), -100, -160));
		// The texture Boton just gave the button becomes the script's normal state, to go back to
		// after hover; back, config, resume and restart are wired the same way below.
		logros.achievements = logros.guiTexture.texture as Texture2D;
		logros.achievementsHover = Textura("achievementsHover");
		Agregar<KongregateAPI>(new GameObject("KongregateAPI"));
		Camara();
	}

	static void Panel()
	{
		Texture2D cuboVerde = Textura("cuboVerde"), cuboVerdeHover = Textura("cuboVerdeHover"), cuboGris = Textura("cuboGris");
		var panel = Agregar<Panel>(new GameObject("panel"));
		panel.cuboVerde = cuboVerde;
		panel.cuboVerdeHover = cuboVerdeHover;
		panel.cuboGris = cuboGris;
		// All 18 buttons are created before any script is added, because every BotonNivel needs
		// references to all of them.
		var botones = new GameObject[18];
		for (int i = 0; i < 18; i++)
		{
			// Level 1 is always open; the rest start grey until Panel finds their key.
			botones[i] = Boton("nivel" + (i + 1), i == 0 ? cuboVerde : cuboGris, -330 + i % 6 * 110, 100 - i / 6 * 110);
			Campo(panel, "nivel" + (i + 1), botones[i]);
		}
		foreach (GameObject boton in botones)
		{
			var script = Agregar<BotonNivel>(boton);
			for (int i = 0; i < 18; i++)
				Campo(script, "btnNivel" + (i + 1), botones[i]);
			script.nivel = cuboVerde;
			script.nivelhover = cuboVerdeHover;
		}
		var atras = Agregar<BtnBack>(Boton("btnBackPanel", Textura("back"), -330, -250));
		atras.back = atras.guiTexture.texture as Texture2D;
		atras.backHover = Textura("backHover");
		// This button starts with no texture; its script holds the timed, timedHover and gris
		// textures.
		var tiempo = Agregar<BtnTimeMode>(Boton("btnTimeMode", null, 220, -250));
		tiempo.timed = Textura("timed");
		tiempo.timedHover = Textura("timedHover");
		tiempo.gris = Textura("gris");
		Camara();
	}

	static void Nivel()
	{
		var objetoNivel = new GameObject("objetoNivel");
		var nivel = Agregar<Nivel>(objetoNivel);
		Agregar<Atributos>(objetoNivel);
		nivel.sonidos = new GameObject("sonidos");
		Agregar<AudioSource>(nivel.sonidos);
		Agregar<Sonidos>(nivel.sonidos).flareSound = Sonido("flareSound");
		// Each string must match a public field of Nivel exactly, or Campo fails.
		foreach (string clip in new[] { "cubeClickDo", "cubeClickRe", "cubeClickMi", "cubeClickFa", "cubeClickSol", "cubeClickLa", "cubeClickSi", "colorSound", "cuboAparece", "nuevaMatrizSound", "destroyed", "gameOverSound", "gameWinSound", "bloquear", "tema1" })
			Campo(nivel, clip, Sonido(clip));
		foreach (string barra in new[] { "barraRoja", "barraVerde", "barraAzul" })
			Campo(nivel, barra, new Texture2D(300, 30) { name = barra });
		nivel.fuente1 = new Font { name = "fuente1" };
		nivel.materialBloqueado = new Material { name = "materialBloqueado", color = new Color(0.3f, 0.3f, 0.3f) };
		nivel.tutorialFlecha2 = Textura("tutorialFlecha2");

		// Paint colours: each button knows the other two.
		string[] colores = { "Rojo", "Verde", "Azul" };
		var botonesColor = new GameObject[colores.Length];
		for (int i = 0; i < colores.Length; i++)
		{
			botonesColor[i] = Boton("boton" + colores[i], Textura("boton" + colores[i]), -60 + i * 60, 250);
			Campo(nivel, "boton" + colores[i], botonesColor[i]);
		}
		// A second pass is needed because each paint script references the other two buttons,
		// which exist only once the first loop is done: the red one gets botonVerde and botonAzul.
		for (int i = 0; i < colores.Length; i++)
		{
			// The component type is looked up by its name, BotonPintarRojo, BotonPintarVerde or
			// BotonPintarAzul.
			var script = botonesColor[i].AddComponent("BotonPintar" + colores[i]);
			Campo(script, "normal", botonesColor[i].guiTexture.texture);
			Campo(script, "hover", Textura("boton" + colores[i] + "Hover"));
			Campo(script, "texturaSeleccionado", Textura("boton" + colores[i] + "Seleccionado"));
			for (int otro = 0; otro < colores.Length; otro++)
				if (otro != i)
					Campo(script, "boton" + colores[otro], botonesColor[otro]);
		}

		// Paint modes and the new matrix: one script on each, all holding the six buttons.
		string[] modos = { "Fila", "Columna", "Cruz", "Adyacentes", "Bloquear", "NuevaMatriz" };
		var botonesModo = new GameObject[modos.Length];
		// There is one help text fewer than modes: NuevaMatriz, the last, gets no help text and no
		// Seleccionado texture, which the i < ayudas.Length checks skip.
		var ayudas = new GUIText[modos.Length - 1];
		string[] textosAyuda = { "Paint a row", "Paint a column", "Paint a cross", "Paint the adjacent tiles", "Block a tile" };
		for (int i = 0; i < modos.Length; i++)
		{
			// The six mode buttons are stacked at x = -380, from y = 200 down to y = -100 in steps
			// of 60.
			botonesModo[i] = Boton("btn" + modos[i], Textura("btn" + modos[i]), -380, 200 - i * 60);
			if (i < ayudas.Length)
				ayudas[i] = Texto("txt" + modos[i] + "Hover", textosAyuda[i], false);
		}
		foreach (GameObject boton in botonesModo)
		{
			var script = Agregar<BotonesPintar>(boton);
			for (int i = 0; i < modos.Length; i++)
			{
				Campo(script, "boton" + modos[i], botonesModo[i]);
				Campo(script, "btn" + modos[i], botonesModo[i].guiTexture.texture);
				Campo(script, "btn" + modos[i] + "Hover", Textura("btn" + modos[i] + "Hover"));
				if (i < ayudas.Length)
				{
					Campo(script, "btn" + modos[i] + "Seleccionado", Textura("btn" + modos[i] + "Seleccionado"));
					Campo(script, "txt" + modos[i] + "Hover", ayudas[i]);
				}
			}
		}

		// Texts and images of the HUD.
		nivel.txtRojo = Texto("txtRojo", "0", true);
		nivel.txtVerde = Texto("txtVerde", "0", true);
		nivel.txtAzul = Texto("txtAzul", "0", true);
		nivel.txtMovimientos = Texto("txtMovimientos", "", true);
		nivel.txtTiempo = Texto("txtTiempo", "", true);
		nivel.txtCantidadBloquear = Texto("txtCantidadBloquear", "", true);
		nivel.txtMasTiempoYMovs = Texto("txtMasTiempoYMovs", "", false);
		nivel.txtGameOver = Texto("txtGameOver", "Game Over", true);
		nivel.txtNoMoves = Texto("txtNoMoves", "", true);
		nivel.txtLevelSolved = Texto("txtLevelSolved", "Level Solved", true);
		nivel.textoTutorial = Texto("textoTutorial", "", false);
		nivel.leyenda = Imagen("leyenda", false);
		nivel.hud = Imagen("hud", false);
		nivel.fondoTexto = Imagen("fondoTexto", false);
		nivel.tutorialFlecha = Imagen("tutorialFlecha", false);
		nivel.imgPerdido = Boton("imgPerdido", Textura("imgPerdido"), -200, 400);
		foreach (string barra in new[] { "btnLeyenda", "btnHUD" })
			Agregar<BtnBarraInferior>(Boton(barra, Textura(barra), barra == "btnLeyenda" ? -200 : 100, -290));

		// Config screen, hidden, holding its Resume button.
		var configScreen = Boton("configScreen", Textura("configScreen"), -200, -150);
		// Resume is parented to the hidden config screen below, so it stays inactive until the
		// screen is shown, since activity follows the parent.
		configScreen.SetActive(false);
		// An empty object shared by Nivel and BtnResume.
		nivel.game = new GameObject("game");
		var config = Agregar<BtnConfig>(Boton("btnConfig", Textura("config"), 330, 250));
		config.config = config.guiTexture.texture as Texture2D;
		config.configHover = Textura("configHover");
		config.configScreen = configScreen;
		var btnResume = Boton("btnResume", Textura("resume"), -50, -50);
		btnResume.transform.parent = configScreen.transform;
		var resume = Agregar<BtnResume>(btnResume);
		resume.resume = btnResume.guiTexture.texture as Texture2D;
		resume.resumeHover = Textura("resumeHover");
		resume.game = nivel.game;
		resume.configScreen = configScreen;
		var restart = Agregar<BtnRestart>(Boton("btnRestart", Textura("restart"), 330, 190));
		restart.restart = restart.guiTexture.texture as Texture2D;
		restart.restartHover = Textura("restartHover");
		var luz = Agregar<Light>(new GameObject("luzGlobal"));
		luz.type = LightType.Directional;
		Camara();

		// Prefabs, outside the scene.
		nivel.cuboRojo = Cubo("cuboRojo", Color.red);
		nivel.cuboVerde = Cubo("cuboVerde", Color.green);
		nivel.cuboAzul = Cubo("cuboAzul", Color.blue);
		nivel.cuboPatron = Engine.Prefab("cuboPatron");
		nivel.bloquePatron = Pieza("bloquePatron", "Bloque", new Vector3(1, 0.3f, 1));
		Agregar<Bloque>(nivel.bloquePatron).lensFlareType = new Flare { name = "lensFlare" };
		nivel.bolaPatron = Pieza("bolaPatron", "Bola", new Vector3(0.4f, 0.4f, 0.4f));
		nivel.btnRetry = BotonPrefab<BtnRetry>("retry");
		nivel.btnQuit = BotonPrefab<BtnQuit>("quit");
		nivel.btnNext = BotonPrefab<BtnNext>("next");
	}

	static GameObject Cubo(string nombre, Color color)
	{
		GameObject cubo = Pieza(nombre, "Cubo", new Vector3(1, 1, 1));
		// Cubo's material and the renderer's sharedMaterial are the same Material, so the colour
		// set next shows in both.
		Agregar<Cubo>(cubo).material = cubo.renderer.sharedMaterial;
		cubo.renderer.sharedMaterial.color = color;
		return cubo;
	}

	static GameObject Pieza(string nombre, string etiqueta, Vector3 escala)
	{
		GameObject pieza = Engine.Prefab(nombre);
		pieza.tag = etiqueta;
		pieza.transform.localScale = escala;
		// The material is named after the piece, which is how Engine.Show reports it.
		Agregar<Renderer>(pieza).sharedMaterial = new Material { name = nombre };
		return pieza;
	}

	// A button prefab whose script has the two textures "name" and "nameHover".
	static GameObject BotonPrefab<T>(string nombre) where T : MonoBehaviour
	{
		// "retry" gives the object name "btnRetry"; the script fields are named "retry" and
		// "retryHover". An empty name would throw at nombre[0].
		GameObject boton = Engine.Prefab("btn" + char.ToUpper(nombre[0]) + nombre.Substring(1));
		Agregar<GUITexture>(boton).texture = Textura(nombre);
		// A 100 by 50 inset centred on the object's position, unlike Boton's 100 by 100 inset.
		boton.guiTexture.pixelInset = new Rect(-50, -25, 100, 50);
		T script = Agregar<T>(boton);
		Campo(script, nombre, boton.guiTexture.texture);
		Campo(script, nombre + "Hover", Textura(nombre + "Hover"));
		return boton;
	}

	static GameObject Boton(string nombre, Texture2D textura, float x, float y)
	{
		var boton = new GameObject(nombre);
		// Every button is centred on the screen in viewport terms, so pixelInset's x and y act as
		// pixel offsets from the centre.
		boton.transform.position = new Vector3(0.5f, 0.5f, 0);
		var imagen = Agregar<GUITexture>(boton);
		imagen.texture = textura;
		imagen.pixelInset = new Rect(x, y, 100, 100);
		return boton;
	}

	static GUITexture Imagen(string nombre, bool visible)
	{
		// Each image is placed at (-200, -200) and gets a texture named after the image itself.
		GameObject imagen = Boton(nombre, Textura(nombre), -200, -200);
		imagen.SetActive(visible);
		return imagen.guiTexture;
	}

	static GUIText Texto(string nombre, string texto, bool visible)
	{
		var objeto = new GameObject(nombre);
		var guiText = Agregar<GUIText>(objeto);
		guiText.text = texto;
		objeto.SetActive(visible);
		return guiText;
	}

	static void Camara()
	{
		// Each scene builder calls this once, so Camera.main finds this camera by its MainCamera
		// tag.
		var camara = new GameObject("Main Camera");
		camara.tag = "MainCamera";
		camara.transform.position = new Vector3(11.2f, 8.6f, -2.9f);
		Agregar<Camera>(camara);
	}

	static Texture2D Textura(string nombre)
	{
		return new Texture2D(100, 100) { name = nombre };
	}

	static AudioClip Sonido(string nombre)
	{
		return new AudioClip { name = nombre };
	}

	static T Agregar<T>(GameObject objeto) where T : Component
	{
		return (T)objeto.AddComponent(typeof(T));
	}

	// A field set by its name, as the editor's inspector does.
	static void Campo(object objeto, string campo, object valor)
	{
		// GetField with no flags finds only public fields, and it returns null for a name that is
		// not there, so a misspelt field throws NullReferenceException here.
		objeto.GetType().GetField(campo).SetValue(objeto, valor);
	}
}
