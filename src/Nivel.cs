/*
 * Runs one level scene: it builds a three-dimensional grid of randomly coloured cubes and a square
 * palette of blocks, some of which carry coloured balls. It also counts down a timer, plays the
 * win and lose sequences and draws three progress bars. Start calls inicializar, which reads the
 * level index from PlayerPrefs and takes sizes from the Atributos component, or sets up timed mode
 * when the index is -1. The crearMatriz and crearPaleta coroutines then spawn the pieces over
 * several seconds. Each frame, Update ticks the timer through restarTiempo, which starts
 * perderNivel on timeout. It also reads correcto, gameOver and pasoTimed to choose which text fade
 * runs, while OnGUI redraws the bars and counters from atributos.
 */
using System;
using System.Collections;

[System.SerializableAttribute()]
public class Nivel : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Every PlayOneShot in this class goes through sonidos.audio, so this object needs an
    /// AudioSource.
    /// </summary>
    public UnityEngine.GameObject sonidos;
    /// <summary>
    /// Jagged array indexed [x][y][z] that holds the instantiated cube GameObjects, with
    /// tamanioMatriz entries per side; crearMatriz replaces it on each build.
    /// </summary>
    public UnityScript.Lang.Array matriz = null;
    /// <summary>
    /// Jagged array indexed [i][j] of the instantiated block GameObjects, with tamanioPaleta
    /// entries per side.
    /// </summary>
    public UnityScript.Lang.Array paleta = null;
    public UnityEngine.GameObject cuboPatron;
    public UnityEngine.GameObject bloquePatron;
    public UnityEngine.GameObject bolaPatron;
    public UnityEngine.GameObject botonRojo;
    public UnityEngine.GameObject botonVerde;
    public UnityEngine.GameObject botonAzul;
    /// <summary>
    /// Colour prefabs: crearMatriz writes the target position into a prefab's Cubo component before
    /// cloning it, so each clone starts with that position.
    /// </summary>
    public UnityEngine.GameObject cuboRojo;
    public UnityEngine.GameObject cuboVerde;
    public UnityEngine.GameObject cuboAzul;
    public UnityEngine.GUIText txtRojo;
    public UnityEngine.GUIText txtVerde;
    public UnityEngine.GUIText txtAzul;
    public UnityEngine.GUIText txtMovimientos;
    public UnityEngine.GUIText txtTiempo;
    public UnityEngine.Font fuente1;
    public UnityEngine.Material materialBloqueado;
    /// <summary>
    /// Camera placement used when the palette side is 4; posicion5 and distancia5 cover side 5, and
    /// side 3 keeps the scene's camera.
    /// </summary>
    public UnityEngine.Vector3 posicion4 = new UnityEngine.Vector3(12.05964f, 8.274792f, -1.697477f);
    public float distancia4 = 5.65f;
    public UnityEngine.Vector3 posicion5 = new UnityEngine.Vector3(12.93168f, 7.724976f, -0.2703129f);
    public int distancia5 = 6;
    public UnityEngine.AudioClip cubeClickDo;
    public UnityEngine.AudioClip cubeClickRe;
    public UnityEngine.AudioClip cubeClickMi;
    public UnityEngine.AudioClip cubeClickFa;
    public UnityEngine.AudioClip cubeClickSol;
    public UnityEngine.AudioClip cubeClickLa;
    public UnityEngine.AudioClip cubeClickSi;
    public UnityEngine.AudioClip colorSound;
    public UnityEngine.AudioClip cuboAparece;
    public UnityEngine.AudioClip nuevaMatrizSound;
    public UnityEngine.AudioClip destroyed;
    public UnityEngine.AudioClip gameOverSound;
    public UnityEngine.AudioClip gameWinSound;
    public UnityEngine.AudioClip bloquear;
    public UnityEngine.AudioClip tema1;
    public UnityEngine.GUITexture leyenda;
    public UnityEngine.GUITexture hud;
    public UnityEngine.Texture2D barraRoja;
    public UnityEngine.Texture2D barraVerde;
    public UnityEngine.Texture2D barraAzul;
    public UnityEngine.GameObject imgPerdido;
    /// <summary>
    /// x and y are fractional offsets into the bar texture, and width and height are the fractions
    /// of it drawn; dibujarBarras reads all four.
    /// </summary>
    public UnityEngine.Rect textureCropRoja = new UnityEngine.Rect(0.04f, 0.03f, 1f, 1f);
    public UnityEngine.Rect textureCropVerde = new UnityEngine.Rect(0.04f, 0.03f, 1f, 1f);
    public UnityEngine.Rect textureCropAzul = new UnityEngine.Rect(0.04f, 0.03f, 1f, 1f);
    /// <summary>
    /// GUI pixel coordinates of each bar's group; only x and y are used.
    /// </summary>
    public UnityEngine.Vector3 positionRoja = new UnityEngine.Vector3(20.3f, 17.34f, 0f);
    public UnityEngine.Vector3 positionVerde = new UnityEngine.Vector3(20.3f, 50.9f, 0f);
    public UnityEngine.Vector3 positionAzul = new UnityEngine.Vector3(20.3f, 86.5f, 0f);
    /// <summary>
    /// Defaults only: inicializar or crearTimedLevel overwrites both sizes before the build
    /// coroutines read them.
    /// </summary>
    public short tamanioMatriz = 4;
    public short tamanioPaleta = 3;
    public int modoSeleccionado;
    /// <summary>
    /// -1 marks timed mode; otherwise this indexes the per-level tables in atributos.
    /// </summary>
    public int nivel = -1;
    public bool correcto;
    public int cantidadBloquearColor = 1;
    public UnityEngine.GUIText txtCantidadBloquear;
    /// <summary>
    /// desactivarBotonesPintar resets this to 0.
    /// </summary>
    public short colorSeleccionado;
    public UnityEngine.GUIText txtMasTiempoYMovs;
    /// <summary>
    /// Fading Extra texts, which dibujarExtras animates and removes from the front.
    /// </summary>
    public UnityScript.Lang.Array extras = null;
    public bool gameOver;
    /// <summary>
    /// Black with alpha 0; the result texts start at this colour and fade toward colorTexto, which
    /// is opaque black.
    /// </summary>
    public UnityEngine.Color colorTransparente;
    public UnityEngine.Color colorTexto;
    /// <summary>
    /// Target y of imgPerdido's pixelInset during the game-over slide.
    /// </summary>
    public float posImagen = -230.6f;
    public UnityEngine.GameObject btnRetry;
    public UnityEngine.GameObject btnQuit;
    public UnityEngine.GUIText txtGameOver;
    public UnityEngine.GUIText txtNoMoves;
    public UnityEngine.GUIText txtLevelSolved;
    public UnityEngine.GameObject btnNext;
    public Atributos atributos;
    public UnityEngine.GameObject game;
    public bool timedMode;
    /// <summary>
    /// While true, Update fades txtMasTiempoYMovs; animarPasoTimed clears it once the text is
    /// nearly invisible.
    /// </summary>
    public bool pasoTimed;
    public UnityEngine.GUIText textoTutorial;
    public UnityEngine.GUITexture fondoTexto;
    public UnityEngine.GUITexture tutorialFlecha;
    public UnityEngine.Texture tutorialFlecha2;

    public void Awake()
    {
        
    }

    /// <summary>
    /// inicializar must run first so the sizes are set before the coroutines read them. In timed
    /// mode, crearTimedLevel has already started the builds, so the -1 check keeps them from
    /// starting twice.
    /// </summary>
    public void Start()
    {
        inicializar();
        if(UnityEngine.PlayerPrefs.GetInt("nivelActual") != -1)
        {
            StartCoroutine(crearMatriz());
            StartCoroutine(crearPaleta());
        }
    }

    public void inicializar()
    {
        // Looks the component up by script name on this same GameObject. If it is missing, this
        // yields null and the next call on atributos throws.
        atributos = (Atributos)this.GetComponent("Atributos");
        // GetInt returns 0 for a missing key, so a fresh install loads level 0.
        nivel = UnityEngine.PlayerPrefs.GetInt("nivelActual");
        atributos.activar();
        if(nivel == -1)
            timedMode = true;
        if(!timedMode)
        {
            // Each tamanosMatrices entry is a pair: index 0 is the cube grid side and index 1 is
            // the palette side. An entry of (4, 3) gives 4×4×4 = 64 cubes and 3×3 = 9 blocks.
            tamanioMatriz = System.Convert.ToInt16(((System.Collections.IList)atributos.tamanosMatrices[nivel])[0]);
            tamanioPaleta = System.Convert.ToInt16(((System.Collections.IList)atributos.tamanosMatrices[nivel])[1]);
            // The nesting here is the reverse of tamanosMatrices: row 0 holds one count per level.
            cantidadBloquearColor = System.Convert.ToInt32(((System.Collections.IList)atributos.cantidadBloquear[0])[nivel]);
            if(tamanioPaleta == 4)
            {
                UnityEngine.Camera.main.transform.position = posicion4;
                UnityEngine.Camera.main.orthographicSize = distancia4;
            }
            else if(tamanioPaleta == 5)
            {
                UnityEngine.Camera.main.transform.position = posicion5;
                UnityEngine.Camera.main.orthographicSize = distancia5;
            }
            // A scene named "fin" overrides the palette-size camera, so this check has to follow
            // the branch above.
            if(UnityEngine.Application.loadedLevelName == "fin")
            {
                UnityEngine.Debug.Log("fin");
                UnityEngine.Camera.main.transform.position = new UnityEngine.Vector3(0f, 17.05548f, -30.58999f);
                UnityEngine.Camera.main.orthographicSize = 8;
            }
            configurarTutorial();
        }
        else
            crearTimedLevel();
        // Runs after either branch, so the counters show the values set for the level, including
        // any timed-mode bonuses.
        txtCantidadBloquear.guiText.text = cantidadBloquearColor + "";
        txtMovimientos.guiText.text = "" + atributos.movimientos;
        txtTiempo.guiText.text = "" + atributos.tiempo;
        extras = new UnityScript.Lang.Array();
        // Color is a struct, so the copy is made first and then only its alpha is zeroed.
        colorTransparente = UnityEngine.Color.black;
        colorTransparente.a = 0;
        colorTexto = UnityEngine.Color.black;
        // All three result texts start invisible so the animar methods can fade them in.
        txtGameOver.guiText.color = colorTransparente;
        txtNoMoves.guiText.color = colorTransparente;
        txtLevelSolved.guiText.color = colorTransparente;
    }

    /// <summary>
    /// Extras animate every frame; the timer and at most one result fade follow; the timed-step
    /// fade runs independently.
    /// </summary>
    public void Update()
    {
        dibujarExtras();
        // Together with the next check, the timer runs unless a numbered level is solved; in timed
        // mode it keeps running whatever correcto holds.
        if(!correcto && nivel != -1)
            restarTiempo();
        if(nivel == -1)
            restarTiempo();
        // For numbered levels the solved fade takes priority over the game-over fade; in timed
        // mode correcto never starts the solved fade.
        if(correcto && nivel != -1)
            animarLevelSolved();
        else if(gameOver)
            animarGameOver();
        if(pasoTimed)
            animarPasoTimed();
    }

    /// <summary>
    /// For levels 0 to 8, this hides controls by scene object name and, on most of these levels,
    /// adds the Tutorial1 script and shows the tutorial text, backing and arrow. GameObject.Find
    /// only returns active objects, so each named button must still be active when this runs.
    /// Higher levels leave the scene as authored and modoSeleccionado at its inspector value.
    /// </summary>
    public void configurarTutorial()
    {
        if(nivel == 0)
        {
            // AddComponent with a string adds the script whose class has that name.
            gameObject.AddComponent("Tutorial1");
            UnityEngine.GameObject.Find("btnColumna").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("btnBloquear").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("txtCantidadBloquear").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("btnCruz").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("btnAdyacentes").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("btnNuevaMatriz").gameObject.SetActive(false);
            textoTutorial.gameObject.SetActive(true);
            fondoTexto.gameObject.SetActive(true);
            tutorialFlecha.gameObject.SetActive(true);
            modoSeleccionado = -1;
        }
        // Levels 1 and 2 reveal btnColumna but keep the other action buttons hidden; level 1
        // starts with no mode selected and level 2 with mode 0.
        if(nivel == 1 || nivel == 2)
        {
            gameObject.AddComponent("Tutorial1");
            UnityEngine.GameObject.Find("btnColumna").gameObject.SetActive(true);
            UnityEngine.GameObject.Find("btnBloquear").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("txtCantidadBloquear").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("btnCruz").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("btnAdyacentes").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("btnNuevaMatriz").gameObject.SetActive(false);
            textoTutorial.gameObject.SetActive(true);
            fondoTexto.gameObject.SetActive(true);
            tutorialFlecha.gameObject.SetActive(true);
            if(nivel == 1)
                modoSeleccionado = -1;
            if(nivel == 2)
                modoSeleccionado = 0;
        }
        if(nivel == 3)
        {
            gameObject.AddComponent("Tutorial1");
            UnityEngine.GameObject.Find("btnBloquear").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("txtCantidadBloquear").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("btnNuevaMatriz").gameObject.SetActive(false);
            textoTutorial.gameObject.SetActive(true);
            fondoTexto.gameObject.SetActive(true);
            tutorialFlecha.gameObject.SetActive(true);
            modoSeleccionado = 0;
        }
        if(nivel == 4)
        {
            gameObject.AddComponent("Tutorial1");
            UnityEngine.GameObject.Find("btnBloquear").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("txtCantidadBloquear").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("btnNuevaMatriz").gameObject.SetActive(false);
            textoTutorial.gameObject.SetActive(true);
            fondoTexto.gameObject.SetActive(true);
            tutorialFlecha.gameObject.SetActive(true);
            modoSeleccionado = 0;
        }
        if(nivel == 5)
        {
            gameObject.AddComponent("Tutorial1");
            UnityEngine.GameObject.Find("btnBloquear").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("txtCantidadBloquear").gameObject.SetActive(false);
            textoTutorial.gameObject.SetActive(true);
            fondoTexto.gameObject.SetActive(true);
            tutorialFlecha.gameObject.SetActive(true);
            modoSeleccionado = 0;
        }
        // Levels 6 and 7 get no tutorial overlay; they only hide the blocking controls.
        if(nivel == 6 || nivel == 7)
        {
            UnityEngine.GameObject.Find("btnBloquear").gameObject.SetActive(false);
            UnityEngine.GameObject.Find("txtCantidadBloquear").gameObject.SetActive(false);
            modoSeleccionado = 0;
        }
        // Level 8 hides nothing, so blocking is available, and shows the tutorial overlay.
        if(nivel == 8)
        {
            gameObject.AddComponent("Tutorial1");
            textoTutorial.gameObject.SetActive(true);
            fondoTexto.gameObject.SetActive(true);
            tutorialFlecha.gameObject.SetActive(true);
            modoSeleccionado = 0;
        }
    }

    /// <summary>
    /// Each Extra advances its own fade. Once a text's alpha drops to 0.15 or below, the array's
    /// first element is removed and its text destroyed, not the one at indice. This relies on items
    /// finishing their fade in the order they were added.
    /// </summary>
    public void dibujarExtras()
    {
        for(int indice = 0; indice < extras.length; indice++)
        {
            Extra e = (Extra)extras[indice];
            e.animarTexto();
            if(e.texto.guiText.color.a <= 0.15f)
            {
                Extra extrita = (Extra)extras.Shift();
                Destroy(extrita.texto);
            }
        }
    }

    /// <summary>
    /// Subtracts frame time and shows the floor, so 12.7 seconds displays as 12. gameOver is set
    /// before the coroutine starts, so later frames with time still at or below 0 do not start
    /// perderNivel again.
    /// </summary>
    public void restarTiempo()
    {
        atributos.tiempo -= UnityEngine.Time.deltaTime;
        txtTiempo.guiText.text = "" + UnityEngine.Mathf.Floor(atributos.tiempo);
        if(atributos.tiempo <= 0 && !correcto && !gameOver)
        {
            gameOver = true;
            StartCoroutine(perderNivel());
        }
    }

    /// <summary>
    /// Fixes the sizes at 4 and 3 and adds bonuses to the current values, so they accumulate across
    /// calls: 15 seconds becomes 75, and 2 moves become 12. Both coroutines are started in the same
    /// frame and run side by side.
    /// </summary>
    public void crearTimedLevel()
    {
        tamanioMatriz = 4;
        tamanioPaleta = 3;
        cantidadBloquearColor = cantidadBloquearColor + 3;
        atributos.tiempo = atributos.tiempo + 60;
        atributos.movimientos = (short)(atributos.movimientos + 10);
        txtMovimientos.guiText.text = "" + atributos.movimientos;
        txtCantidadBloquear.guiText.text = "" + cantidadBloquearColor;
        StartCoroutine(nuevaMatriz());
        // Cleared before crearPaletaAleatoria asks atributos to build a new pattern.
        atributos.patronAleatorio = new UnityScript.Lang.Array();
        StartCoroutine(crearPaletaAleatoria());
        if(tamanioPaleta == 4)
        {
            UnityEngine.Camera.main.transform.position = posicion4;
            UnityEngine.Camera.main.orthographicSize = distancia4;
        }
        else if(tamanioPaleta == 5)
        {
            UnityEngine.Camera.main.transform.position = posicion5;
            UnityEngine.Camera.main.orthographicSize = distancia5;
        }
    }

    /// <summary>
    /// Walks x, then y, then z. It starts at (0, 0.5, 0) and steps by the cube prefab's scale,
    /// spawning one cube every 0.05 s, so a side of 4 takes 64 × 0.05 = 3.2 s.
    /// </summary>
    public IEnumerator crearMatriz()
    {
        UnityEngine.Vector3 pos = new UnityEngine.Vector3(0f, 0.5f, 0f);
        UnityEngine.Vector3 dimension = cuboPatron.gameObject.transform.localScale;
        matriz = new UnityScript.Lang.Array();
        for(int i = 0; i < tamanioMatriz; i++)
        {
            matriz[i] = new UnityScript.Lang.Array();
            for(int j = 0; j < tamanioMatriz; j++)
            {
                ((UnityScript.Lang.Array)matriz[i])[j] = new UnityScript.Lang.Array();
                for(int k = 0; k < tamanioMatriz; k++)
                {
                    yield return new UnityEngine.WaitForSeconds(0.05f);
                    // The integer Range excludes the maximum, so 0, 1 and 2 (red, green, blue) are
                    // equally likely.
                    int numero = UnityEngine.Random.Range(0, 3);
                    switch(numero)
                    {
                        case 0:
                            ((Cubo)cuboRojo.GetComponent("Cubo")).posicion = pos;
                            ((UnityScript.Lang.Array)((UnityScript.Lang.Array)matriz[i])[j])[k] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(cuboRojo, pos, UnityEngine.Quaternion.identity);
                            break;
                        case 1:
                            ((Cubo)cuboVerde.GetComponent("Cubo")).posicion = pos;
                            ((UnityScript.Lang.Array)((UnityScript.Lang.Array)matriz[i])[j])[k] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(cuboVerde, pos, UnityEngine.Quaternion.identity);
                            break;
                        case 2:
                            ((Cubo)cuboAzul.GetComponent("Cubo")).posicion = pos;
                            ((UnityScript.Lang.Array)((UnityScript.Lang.Array)matriz[i])[j])[k] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(cuboAzul, pos, UnityEngine.Quaternion.identity);
                            break;
                    }
                    // z advances per cube and resets to 0 per column; y resets to 0.5 per slice,
                    // and x advances per slice.
                    pos.z += dimension.z;
                    sonidos.audio.PlayOneShot(cuboAparece);
                }
                pos.z = 0;
                pos.y += dimension.y;
            }
            pos.y = 0.5f;
            pos.x += dimension.x;
        }
    }

    /// <summary>
    /// Lays blocks from (5, 0, 7) in steps of the block prefab's scale, one every 0.15 s, so a 3×3
    /// palette takes 1.35 s. Each block gets its grid index and a white colour. When crearBola
    /// returns anything but white, a ball of that colour is placed 0.4 units into the block on x
    /// and z, and the block adds a light there.
    /// </summary>
    public IEnumerator crearPaleta()
    {
        UnityEngine.Vector3 pos = new UnityEngine.Vector3(5f, 0f, 7f);
        UnityEngine.Vector3 dimension = bloquePatron.gameObject.transform.localScale;
        paleta = new UnityScript.Lang.Array();
        for(int i = 0; i < tamanioPaleta; i++)
        {
            paleta[i] = new UnityScript.Lang.Array();
            for(int j = 0; j < tamanioPaleta; j++)
            {
                yield return new UnityEngine.WaitForSeconds(0.15f);
                ((UnityScript.Lang.Array)paleta[i])[j] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(bloquePatron, pos, UnityEngine.Quaternion.identity);
                // The component is read from the new clone, not the prefab, so each block keeps
                // its own index.
                Bloque script = (Bloque)((UnityEngine.GameObject)((UnityScript.Lang.Array)paleta[i])[j]).GetComponent("Bloque");
                script.setPosicion(i, j);
                script.colorBloque = UnityEngine.Color.white;
                UnityEngine.Color colorBola = script.crearBola();
                if(colorBola != UnityEngine.Color.white)
                {
                    UnityEngine.Vector3 posBola = pos + new UnityEngine.Vector3(0.4f, 0f, 0.4f);
                    UnityEngine.GameObject bola = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(bolaPatron, posBola, UnityEngine.Quaternion.identity);
                    bola.renderer.material.color = colorBola;
                    script.crearLuz(posBola);
                }
                pos.z += dimension.z;
            }
            // z goes back to the row start at 7 before x advances to the next row.
            pos.z = 7;
            pos.x += dimension.x;
        }
    }

    /// <summary>
    /// Knocks the current balls and blocks away by giving each a Rigidbody and a random push. It
    /// then turns off every light except "luzGlobal" and rebuilds the palette the same way
    /// crearPaleta does, but from a fresh random pattern via crearBolaTimed.
    /// </summary>
    public IEnumerator crearPaletaAleatoria()
    {
        UnityEngine.GameObject[] bloques = UnityEngine.GameObject.FindGameObjectsWithTag("Bloque");
        UnityEngine.GameObject[] bolas = UnityEngine.GameObject.FindGameObjectsWithTag("Bola");
        // All three lookups happen before anything is built, so the new blocks, balls and lights
        // made below are neither pushed nor switched off.
        UnityEngine.Light[] luces = (UnityEngine.Light[])UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.Light));
        foreach(UnityEngine.GameObject bola in bolas)
        {
            bola.gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
            bola.gameObject.rigidbody.AddForce(new UnityEngine.Vector3(UnityEngine.Random.Range(20, 50), UnityEngine.Random.Range(100, 500), UnityEngine.Random.Range(20, 50)));
            yield return new UnityEngine.WaitForSeconds(0.1f);
        }
        foreach(UnityEngine.GameObject bloque in bloques)
        {
            bloque.gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
            bloque.gameObject.rigidbody.AddForce(new UnityEngine.Vector3(UnityEngine.Random.Range(100, 300), UnityEngine.Random.Range(100, 300), UnityEngine.Random.Range(100, 300)));
            sonidos.audio.PlayOneShot(destroyed);
            yield return new UnityEngine.WaitForSeconds(0.1f);
        }
        foreach(UnityEngine.Light i in luces)
            if(i.name != "luzGlobal")
                i.gameObject.SetActive(false);
        UnityEngine.Vector3 pos = new UnityEngine.Vector3(5f, 0f, 7f);
        UnityEngine.Vector3 dimension = bloquePatron.gameObject.transform.localScale;
        atributos.crearPatronAleatorio();
        paleta = new UnityScript.Lang.Array();
        for(int i = 0; i < tamanioPaleta; i++)
        {
            paleta[i] = new UnityScript.Lang.Array();
            for(int j = 0; j < tamanioPaleta; j++)
            {
                yield return new UnityEngine.WaitForSeconds(0.15f);
                ((UnityScript.Lang.Array)paleta[i])[j] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(bloquePatron, pos, UnityEngine.Quaternion.identity);
                Bloque script = (Bloque)((UnityEngine.GameObject)((UnityScript.Lang.Array)paleta[i])[j]).GetComponent("Bloque");
                script.setPosicion(i, j);
                script.colorBloque = UnityEngine.Color.white;
                UnityEngine.Color colorBola = script.crearBolaTimed();
                if(colorBola != UnityEngine.Color.white)
                {
                    UnityEngine.Vector3 posBola = pos + new UnityEngine.Vector3(0.4f, 0f, 0.4f);
                    UnityEngine.GameObject bola = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(bolaPatron, posBola, UnityEngine.Quaternion.identity);
                    bola.renderer.material.color = colorBola;
                    script.crearLuz(posBola);
                }
                pos.z += dimension.z;
            }
            pos.z = 7;
            pos.x += dimension.x;
        }
    }

    /// <summary>
    /// Pushes every existing cube with a random force of 70–130 on each axis, waits 1.5 s for them
    /// to fly off, destroys them and then starts a fresh build. The cube list is taken at the
    /// start, so the new cubes are not destroyed.
    /// </summary>
    public IEnumerator nuevaMatriz()
    {
        UnityEngine.GameObject[] cubos = UnityEngine.GameObject.FindGameObjectsWithTag("Cubo");
        txtMovimientos.guiText.text = "" + atributos.movimientos;
        foreach(UnityEngine.GameObject cubo in cubos)
        {
            cubo.gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
            cubo.gameObject.rigidbody.AddForce(new UnityEngine.Vector3(UnityEngine.Random.Range(70, 130), UnityEngine.Random.Range(70, 130), UnityEngine.Random.Range(70, 130)));
            yield return new UnityEngine.WaitForSeconds(0.006f);
        }
        yield return new UnityEngine.WaitForSeconds(1.5f);
        foreach(UnityEngine.GameObject cubo in cubos)
            Destroy(cubo);
        StartCoroutine(crearMatriz());
    }

    /// <summary>
    /// Plays the loss sequence in four stages: cubes are blasted, balls are popped upward, lights
    /// other than "luzGlobal" go dark and blocks are blasted. Retry and Quit buttons appear after a
    /// further 1.5 s.
    /// </summary>
    public IEnumerator perderNivel()
    {
        UnityEngine.GameObject[] cubos = UnityEngine.GameObject.FindGameObjectsWithTag("Cubo");
        UnityEngine.GameObject[] bloques = UnityEngine.GameObject.FindGameObjectsWithTag("Bloque");
        UnityEngine.GameObject[] bolas = UnityEngine.GameObject.FindGameObjectsWithTag("Bola");
        UnityEngine.Light[] luces = (UnityEngine.Light[])UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.Light));
        sonidos.audio.PlayOneShot(gameOverSound);
        // The moves message is set second, so it wins when both time and moves have run out.
        if(atributos.tiempo <= 0)
            txtNoMoves.guiText.text = "The time is over.";
        if(atributos.movimientos <= 0)
            txtNoMoves.guiText.text = "You have no moves left.";
        foreach(UnityEngine.GameObject cubo in cubos)
        {
            cubo.gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
            cubo.gameObject.rigidbody.AddForce(new UnityEngine.Vector3(UnityEngine.Random.Range(300, 600), UnityEngine.Random.Range(300, 600), UnityEngine.Random.Range(300, 600)));
            sonidos.audio.PlayOneShot(destroyed);
            yield return new UnityEngine.WaitForSeconds(0.006f);
        }
        foreach(UnityEngine.GameObject bola in bolas)
        {
            bola.gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
            bola.gameObject.rigidbody.AddForce(new UnityEngine.Vector3(UnityEngine.Random.Range(20, 50), UnityEngine.Random.Range(100, 500), UnityEngine.Random.Range(20, 50)));
            yield return new UnityEngine.WaitForSeconds(0.1f);
        }
        foreach(UnityEngine.Light i in luces)
            if(i.name != "luzGlobal")
                i.gameObject.SetActive(false);
        foreach(UnityEngine.GameObject bloque in bloques)
        {
            bloque.gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
            bloque.gameObject.rigidbody.AddForce(new UnityEngine.Vector3(UnityEngine.Random.Range(100, 300), UnityEngine.Random.Range(100, 300), UnityEngine.Random.Range(100, 300)));
            sonidos.audio.PlayOneShot(destroyed);
            yield return new UnityEngine.WaitForSeconds(0.1f);
        }
        // Sets the flag Update uses for the game-over fade even if this coroutine was started
        // while gameOver was false; a solved level keeps it unset.
        if(!correcto)
            gameOver = true;
        yield return new UnityEngine.WaitForSeconds(1.5f);
        UnityEngine.Object.Instantiate(btnRetry, new UnityEngine.Vector3(0.5f, 0.5f, 1f), UnityEngine.Quaternion.identity);
        UnityEngine.Object.Instantiate(btnQuit, new UnityEngine.Vector3(0.5f, 0.5f, 1f), UnityEngine.Quaternion.identity);
    }

    /// <summary>
    /// Same staged teardown as perderNivel but with the win sound and a stronger block push of
    /// 150–350. It updates the completed-level count, then shows Quit and Next after 1 s.
    /// </summary>
    public IEnumerator ganarNivel()
    {
        UnityEngine.GameObject[] cubos = UnityEngine.GameObject.FindGameObjectsWithTag("Cubo");
        UnityEngine.GameObject[] bloques = UnityEngine.GameObject.FindGameObjectsWithTag("Bloque");
        UnityEngine.GameObject[] bolas = UnityEngine.GameObject.FindGameObjectsWithTag("Bola");
        UnityEngine.Light[] luces = (UnityEngine.Light[])UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.Light));
        sonidos.audio.PlayOneShot(gameWinSound);
        foreach(UnityEngine.GameObject cubo in cubos)
        {
            cubo.gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
            cubo.gameObject.rigidbody.AddForce(new UnityEngine.Vector3(UnityEngine.Random.Range(300, 600), UnityEngine.Random.Range(300, 600), UnityEngine.Random.Range(300, 600)));
            sonidos.audio.PlayOneShot(destroyed);
            yield return new UnityEngine.WaitForSeconds(0.006f);
        }
        foreach(UnityEngine.GameObject bola in bolas)
        {
            bola.gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
            bola.gameObject.rigidbody.AddForce(new UnityEngine.Vector3(UnityEngine.Random.Range(20, 50), UnityEngine.Random.Range(100, 500), UnityEngine.Random.Range(20, 50)));
            yield return new UnityEngine.WaitForSeconds(0.1f);
        }
        foreach(UnityEngine.Light i in luces)
            if(i.name != "luzGlobal")
                i.gameObject.SetActive(false);
        foreach(UnityEngine.GameObject bloque in bloques)
        {
            bloque.gameObject.AddComponent(typeof(UnityEngine.Rigidbody));
            bloque.gameObject.rigidbody.AddForce(new UnityEngine.Vector3(UnityEngine.Random.Range(150, 350), UnityEngine.Random.Range(150, 350), UnityEngine.Random.Range(150, 350)));
            sonidos.audio.PlayOneShot(destroyed);
            yield return new UnityEngine.WaitForSeconds(0.1f);
        }
        comprobarNivelesCompletados();
        yield return new UnityEngine.WaitForSeconds(1f);
        UnityEngine.Object.Instantiate(btnQuit, new UnityEngine.Vector3(0.5f, 0.5f, 1f), UnityEngine.Quaternion.identity);
        UnityEngine.Object.Instantiate(btnNext, new UnityEngine.Vector3(0.5f, 0.5f, 1f), UnityEngine.Quaternion.identity);
    }

    /// <summary>
    /// Counts the keys nivel1Disponible to nivel18Disponible that equal 1, so the result lies
    /// between 0 and 18; missing keys read as 0. For example, levels 1 to 5 unlocked gives 5. The
    /// count is stored on the scene's KongregateAPI object, which must exist because Find returns
    /// null otherwise. It is then passed to the host page's stats submit function as
    /// "levelsCompleted" through Application.ExternalCall.
    /// </summary>
    public void comprobarNivelesCompletados()
    {
        KongregateAPI kong = (KongregateAPI)UnityEngine.GameObject.Find("KongregateAPI").GetComponent("KongregateAPI");
        UnityEngine.Debug.Log("Objeto kong: " + kong);
        // Reset before counting so repeated calls recount instead of adding on.
        kong.levelsCompleted = 0;
        if(UnityEngine.PlayerPrefs.GetInt("nivel1Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel2Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel3Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel4Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel5Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel6Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel7Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel8Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel9Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel10Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel11Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel12Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel13Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel14Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel15Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel16Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel17Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        if(UnityEngine.PlayerPrefs.GetInt("nivel18Disponible") == 1)
            kong.levelsCompleted = kong.levelsCompleted + 1;
        UnityEngine.Debug.Log(kong.levelsCompleted + " niveles completados.");
		UnityEngine.Application.ExternalCall("kongregate.stats.submit", "levelsCompleted", kong.levelsCompleted);
    }

    /// <summary>
    /// Each frame moves the texts a fraction 0.5 × deltaTime of the way to opaque, about 0.8% per
    /// frame at 60 fps, so the fade eases in and approaches full opacity without a fixed end. The
    /// image's y slides toward posImagen at a rate of deltaTime.
    /// </summary>
    public void animarGameOver()
    {
        txtGameOver.guiText.color = UnityEngine.Color.Lerp(txtGameOver.guiText.color, colorTexto, 0.5f * UnityEngine.Time.deltaTime);
        txtNoMoves.guiText.color = UnityEngine.Color.Lerp(txtNoMoves.guiText.color, colorTexto, 0.5f * UnityEngine.Time.deltaTime);
        float y;
        y = UnityEngine.Mathf.Lerp(imgPerdido.guiTexture.pixelInset.y, posImagen, UnityEngine.Time.deltaTime);
        // pixelInset returns a copy of the Rect, so the edited copy has to be assigned back.
        UnityEngine.Rect inset = imgPerdido.guiTexture.pixelInset;
        inset.y = y;
        imgPerdido.guiTexture.pixelInset = inset;
    }

    public void animarLevelSolved()
    {
        txtLevelSolved.guiText.color = UnityEngine.Color.Lerp(txtLevelSolved.guiText.color, colorTexto, 0.5f * UnityEngine.Time.deltaTime);
    }

    /// <summary>
    /// Fades from the text's current colour toward transparent at 0.6 × deltaTime per frame, so
    /// alpha decays roughly as e^(−0.6t). From 1, it crosses 0.2 after about ln 5 / 0.6 ≈ 2.7 s,
    /// when the text is hidden and the flag cleared.
    /// </summary>
    public void animarPasoTimed()
    {
        txtMasTiempoYMovs.guiText.color = UnityEngine.Color.Lerp(txtMasTiempoYMovs.guiText.color, colorTransparente, 0.6f * UnityEngine.Time.deltaTime);
        if(txtMasTiempoYMovs.guiText.color.a < 0.2f)
        {
            txtMasTiempoYMovs.gameObject.SetActive(false);
            pasoTimed = false;
        }
    }

    /// <summary>
    /// Unselects all three paint buttons, restores their normal textures and clears the selected
    /// colour.
    /// </summary>
    public void desactivarBotonesPintar()
    {
        ((BotonPintarAzul)botonAzul.GetComponent("BotonPintarAzul")).seleccionado = false;
        botonAzul.GetComponent("BotonPintarAzul").guiTexture.texture = ((BotonPintarAzul)botonAzul.GetComponent("BotonPintarAzul")).normal;
        ((BotonPintarRojo)botonRojo.GetComponent("BotonPintarRojo")).seleccionado = false;
        botonRojo.GetComponent("BotonPintarRojo").guiTexture.texture = ((BotonPintarRojo)botonRojo.GetComponent("BotonPintarRojo")).normal;
        ((BotonPintarVerde)botonVerde.GetComponent("BotonPintarVerde")).seleccionado = false;
        botonVerde.GetComponent("BotonPintarVerde").guiTexture.texture = ((BotonPintarVerde)botonVerde.GetComponent("BotonPintarVerde")).normal;
        colorSeleccionado = 0;
    }

    /// <summary>
    /// OnGUI can run several times per frame, once per GUI event, so both calls just redraw from
    /// current state.
    /// </summary>
    public void OnGUI()
    {
        dibujarBarras();
        dibujarTextos();
    }

    /// <summary>
    /// Shows the colour counts from atributos.
    /// </summary>
    public void dibujarTextos()
    {
        txtRojo.text = atributos.rojo + "";
        txtVerde.text = atributos.verde + "";
        txtAzul.text = atributos.azul + "";
    }

    /// <summary>
    /// Each bar is drawn inside a group whose width is progreso / 3 × texture width × crop width,
    /// so a value of 3 fills the cropped width and 0 shows nothing. The texture is drawn at a
    /// negative offset inside the group, so the group clips its left and top margins. With the
    /// default crop x of 0.04 and a 200 px texture, that is an 8 px shift.
    /// </summary>
    public void dibujarBarras()
    {
        UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(positionRoja.x, positionRoja.y, (atributos.progresoRojo / 3) * barraRoja.width * textureCropRoja.width, barraRoja.height * textureCropRoja.height));
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(-barraRoja.width * textureCropRoja.x, -barraRoja.height * textureCropRoja.y, barraRoja.width, barraRoja.height), barraRoja);
        UnityEngine.GUI.EndGroup();
         UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(positionVerde.x, positionVerde.y, (atributos.progresoVerde / 3) * barraVerde.width * textureCropVerde.width, barraVerde.height * textureCropVerde.height));
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(-barraVerde.width * textureCropVerde.x, -barraVerde.height * textureCropVerde.y, barraVerde.width, barraVerde.height), barraVerde);
        UnityEngine.GUI.EndGroup();
        UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(positionAzul.x, positionAzul.y, (atributos.progresoAzul / 3) * barraAzul.width * textureCropAzul.width, barraAzul.height * textureCropAzul.height));
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(-barraAzul.width * textureCropAzul.x, -barraAzul.height * textureCropAzul.y, barraAzul.width, barraAzul.height), barraAzul);
        UnityEngine.GUI.EndGroup();
    }
}
