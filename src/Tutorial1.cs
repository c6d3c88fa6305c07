/*
 * Drives an on-screen tutorial overlay for levels 0 to 5 and 8, made of a hint text, a background
 * box behind it and a pointer arrow. Each frame, Update first calls comprobarCondicion, which may
 * advance fase from the game state read through the Nivel component. Update then picks the hint
 * and screen position for the current level and phase, and repositions all three overlay objects.
 * OnGUI measures the current hint so the box can be sized to fit it. The last phase of each level
 * clears the text and deactivates the overlay objects; for levels 6, 7 and above 8 nothing is
 * touched.
 */
using UnityEngine;

[System.Serializable]
public class Tutorial1 : MonoBehaviour {
	public GameObject objetoNivel;
	public Nivel nivel;
	public Atributos atributos;
	/// <summary>
	/// Tutorial step within the current level, only ever increased by comprobarCondicion. Each
	/// level uses a different number of steps: 0–3 for level 0, and 0–1 for the others.
	/// </summary>
	public int fase = 0; //fase del tutorial
	public string texto;
	public string texto1 = "This is the Color Matrix.\nCollect green and red until you have one of each.";
	public string texto2 = "With this button selected,\nyou can paint a ROW.\nSelect it.";
	public string texto3 = "You need to set each tile to the color of the ball.\nSelect one paint color(the three buttons in the top middle)\nAnd paint the rows matching the ball colors.";
	public string texto4 = "With this button you can paint a COLUMN.\nSelect it and paint the tiles matching the ball colors.";
	public string texto5 = "When you mix primary colors, you get secondary colors.\nRed + Green = Yellow.\nYou can see the mix chart in this button.";
	public string texto6 = "These two new buttons are PAINT IN CROSS\nand PAINT ONLY ADJACENT TILES.";
	public string texto7 = "These are the NUMBER OF MOVES and the TIME.\nTry to solve the levels on the less moves possible.\nFor example, this level can be solved in 3 moves.";
	public string texto8 = "If you click this button, you will get a new Color Matrix.\nIt consumes a move.";
	public string texto9 = "Select this button and then click on a tile to block it.\nWhen you block a tile, the color gets blocked and you\ncan't paint on it later.";
	/// <summary>
	/// Pixel offset of the hint text; the background box and the arrow are placed relative to it.
	/// </summary>
	public Vector2 posTexto;
	/// <summary>
	/// Filled in OnGUI from the hint text, which Unity calls after Update, so the box sizing in
	/// Update always uses the text measured on an earlier frame.
	/// </summary>
	public Vector2 size; //tamaño del texto
	public  GUITexture dialogo;

	/// <summary>
	/// Looks up the level object by name and caches its components. Update dereferences nivel
	/// without a null check, so a scene lacking "objetoNivel" or its Nivel component throws every
	/// frame.
	/// </summary>
	public void Start () {
		objetoNivel = GameObject.Find ("objetoNivel");
		nivel = (Nivel)objetoNivel.GetComponent("Nivel");
		atributos = (Atributos)objetoNivel.GetComponent("Atributos");
	}
	
	// Update is called once per frame
	public void Update () {
		// Runs the phase check before the layout so a phase change shows on the same frame.
		comprobarCondicion ();
		/*-------------NIVEL 0-------------*/
		if (nivel.nivel == 0) {
			// Phases 0–2 show a hint and phase 3 hides the overlay. Phase 3 is reached early
			// whenever the level reports it is solved.
			switch(fase){
			case 0:
				texto = texto1;
				posTexto = new Vector2(-104.2f, 100.3f);
				//ajuste de la flecha
				SetInsetWidth(nivel.tutorialFlecha.guiTexture, -100);
				// Clears the player's selected mode on every frame of phase 0, so no painting mode
				// stays selected until both colours are collected.
				nivel.modoSeleccionado = -1;
				break;
			case 1:
				texto = texto2;
				posTexto = new Vector2(-100, 240);
				//ajuste de la flecha
				SetInsetWidth(nivel.tutorialFlecha.guiTexture, -100);
				break;
			case 2:
				texto = texto3;
				posTexto = new Vector2(-200, 130);
				nivel.tutorialFlecha.guiTexture.texture = nivel.tutorialFlecha2;
				break;
			case 3:
				// The final phase deactivates the overlay objects. The layout code below still
				// writes to their components, which keeps them sized but invisible.
				texto = string.Empty;
				nivel.textoTutorial.gameObject.SetActive(false);
				nivel.fondoTexto.gameObject.SetActive(false);
				nivel.tutorialFlecha.gameObject.SetActive(false);
				break;
			}
			// Shared layout: text at posTexto, box shifted 22 px left and down by twice the text
			// height, box sized from the measured text. Example: posTexto (-100, 240) and size
			// (300, 40) give a box at (-122, 160) of 540 by 100.
			nivel.textoTutorial.guiText.text = texto;
			SetOffsetX(nivel.textoTutorial.gameObject.guiText, posTexto.x);
			SetOffsetY(nivel.textoTutorial.gameObject.guiText, posTexto.y);
			SetInsetX(nivel.fondoTexto.guiTexture, posTexto.x - 22);
			SetInsetY(nivel.fondoTexto.guiTexture, posTexto.y - 2 * size.y);
			SetInsetWidth(nivel.fondoTexto.guiTexture, size.x * 1.8f);
			SetInsetHeight(nivel.fondoTexto.guiTexture, size.y * 2.5f);
			// Phase 2 swaps in the second arrow texture and points the arrow far to the right and
			// below the text instead of just left of it.
			if(fase != 2){
				SetInsetX(nivel.tutorialFlecha.guiTexture, posTexto.x - 15);
				SetInsetY(nivel.tutorialFlecha.guiTexture, posTexto.y - 60);
			}
			else{
				SetInsetX(nivel.tutorialFlecha.guiTexture, posTexto.x + 300);
				SetInsetY(nivel.tutorialFlecha.guiTexture, posTexto.y - 200);
			}
		}
		/*-------------NIVEL 1-------------*/
		if (nivel.nivel == 1) {
			switch(fase){
			case 0:
				texto = texto4;
				posTexto = new Vector2(-80, 250);
				//ajuste de la flecha
				SetInsetWidth(nivel.tutorialFlecha.guiTexture, -100);
				// comprobarCondicion ran earlier in this Update, so a COLUMN mode selection (1)
				// made since the last frame is seen before this reset clears it.
				nivel.modoSeleccionado = -1;
				break;
			case 1:
				texto = string.Empty;
				nivel.textoTutorial.gameObject.SetActive(false);
				nivel.fondoTexto.gameObject.SetActive(false);
				nivel.tutorialFlecha.gameObject.SetActive(false);
				break;
			}
			nivel.textoTutorial.guiText.text = texto;
			SetOffsetX(nivel.textoTutorial.gameObject.guiText, posTexto.x);
			SetOffsetY(nivel.textoTutorial.gameObject.guiText, posTexto.y);
			SetInsetX(nivel.fondoTexto.guiTexture, posTexto.x - 22);
			SetInsetY(nivel.fondoTexto.guiTexture, posTexto.y - 2 * size.y);
			SetInsetWidth(nivel.fondoTexto.guiTexture, size.x * 1.7f);
			SetInsetHeight(nivel.fondoTexto.guiTexture, size.y * 2.5f);
			SetInsetX(nivel.tutorialFlecha.guiTexture, posTexto.x - 15);
			SetInsetY(nivel.tutorialFlecha.guiTexture, posTexto.y - 60);
		}
		/*-------------NIVEL 2-------------*/
		if (nivel.nivel == 2) {
			switch(fase){
			case 0:
				texto = texto5;
				posTexto = new Vector2(-80, -130);
				// Level 2 uses the second arrow texture and places it 500 px right of the text,
				// toward the mix-chart button.
				nivel.tutorialFlecha.guiTexture.texture = nivel.tutorialFlecha2;
				break;
			case 1:
				texto = string.Empty;
				nivel.textoTutorial.gameObject.SetActive(false);
				nivel.fondoTexto.gameObject.SetActive(false);
				nivel.tutorialFlecha.gameObject.SetActive(false);
				break;
			}
			nivel.textoTutorial.guiText.text = texto;
			SetOffsetX(nivel.textoTutorial.gameObject.guiText, posTexto.x);
			SetOffsetY(nivel.textoTutorial.gameObject.guiText, posTexto.y);
			SetInsetX(nivel.fondoTexto.guiTexture, posTexto.x - 22);
			SetInsetY(nivel.fondoTexto.guiTexture, posTexto.y - 2 * size.y);
			SetInsetWidth(nivel.fondoTexto.guiTexture, size.x * 1.7f);
			SetInsetHeight(nivel.fondoTexto.guiTexture, size.y * 2.5f);
			SetInsetX(nivel.tutorialFlecha.guiTexture, posTexto.x + 500);
			SetInsetY(nivel.tutorialFlecha.guiTexture, posTexto.y - 120);
		}
		/*-------------NIVEL 3-------------*/
		if (nivel.nivel == 3) {
			switch(fase){
			case 0:
				texto = texto6;
				posTexto = new Vector2(-80, 200);
				//ajuste de la flecha
				SetInsetWidth(nivel.tutorialFlecha.guiTexture, -100);
				break;
			case 1:
				texto = string.Empty;
				nivel.textoTutorial.gameObject.SetActive(false);
				nivel.fondoTexto.gameObject.SetActive(false);
				nivel.tutorialFlecha.gameObject.SetActive(false);
				break;
			}
			nivel.textoTutorial.guiText.text = texto;
			SetOffsetX(nivel.textoTutorial.gameObject.guiText, posTexto.x);
			SetOffsetY(nivel.textoTutorial.gameObject.guiText, posTexto.y);
			SetInsetX(nivel.fondoTexto.guiTexture, posTexto.x - 22);
			SetInsetY(nivel.fondoTexto.guiTexture, posTexto.y - 2 * size.y);
			SetInsetWidth(nivel.fondoTexto.guiTexture, size.x * 1.7f);
			SetInsetHeight(nivel.fondoTexto.guiTexture, size.y * 2.5f);
			SetInsetX(nivel.tutorialFlecha.guiTexture, posTexto.x - 15);
			SetInsetY(nivel.tutorialFlecha.guiTexture, posTexto.y - 60);
		}
		/*-------------NIVEL 4-------------*/
		if (nivel.nivel == 4) {
			switch(fase){
			case 0:
				texto = texto7;
				posTexto = new Vector2(-20, 150);
				nivel.tutorialFlecha.guiTexture.texture = nivel.tutorialFlecha2;
				//ajuste de la flecha
				SetInsetHeight(nivel.tutorialFlecha.guiTexture, -100);
				break;
			case 1:
				texto = string.Empty;
				nivel.textoTutorial.gameObject.SetActive(false);
				nivel.fondoTexto.gameObject.SetActive(false);
				nivel.tutorialFlecha.gameObject.SetActive(false);
				break;
			}
			nivel.textoTutorial.guiText.text = texto;
			SetOffsetX(nivel.textoTutorial.gameObject.guiText, posTexto.x);
			SetOffsetY(nivel.textoTutorial.gameObject.guiText, posTexto.y);
			SetInsetX(nivel.fondoTexto.guiTexture, posTexto.x - 22);
			SetInsetY(nivel.fondoTexto.guiTexture, posTexto.y - 2 * size.y);
			SetInsetWidth(nivel.fondoTexto.guiTexture, size.x * 1.7f);
			SetInsetHeight(nivel.fondoTexto.guiTexture, size.y * 2.5f);
			// The arrow sits above and to the right of the text for this level, unlike the other
			// levels.
			SetInsetX(nivel.tutorialFlecha.guiTexture, posTexto.x + 200);
			SetInsetY(nivel.tutorialFlecha.guiTexture, posTexto.y + 100);
		}
		/*-------------NIVEL 5-------------*/
		if (nivel.nivel == 5) {
			switch(fase){
			case 0:
				texto = texto8;
				posTexto = new Vector2(-30.2f, 190.3f);
				//ajuste de la flecha
				SetInsetWidth(nivel.tutorialFlecha.guiTexture, -100);
				break;
			case 1:
				texto = string.Empty;
				nivel.textoTutorial.gameObject.SetActive(false);
				nivel.fondoTexto.gameObject.SetActive(false);
				nivel.tutorialFlecha.gameObject.SetActive(false);
				break;
			}
			nivel.textoTutorial.guiText.text = texto;
			SetOffsetX(nivel.textoTutorial.gameObject.guiText, posTexto.x);
			SetOffsetY(nivel.textoTutorial.gameObject.guiText, posTexto.y);
			SetInsetX(nivel.fondoTexto.guiTexture, posTexto.x - 22);
			SetInsetY(nivel.fondoTexto.guiTexture, posTexto.y - 2 * size.y);
			SetInsetWidth(nivel.fondoTexto.guiTexture, size.x * 1.8f);
			SetInsetHeight(nivel.fondoTexto.guiTexture, size.y * 2.5f);
			SetInsetX(nivel.tutorialFlecha.guiTexture, posTexto.x - 15);
			SetInsetY(nivel.tutorialFlecha.guiTexture, posTexto.y - 60);
		}
		/*-------------NIVEL 8-------------*/
		if (nivel.nivel == 8) {
			switch(fase){
			case 0:
				texto = texto9;
				posTexto = new Vector2(-30.2f, 255.3f);
				//ajuste de la flecha
				SetInsetWidth(nivel.tutorialFlecha.guiTexture, -100);
				break;
			case 1:
				texto = string.Empty;
				nivel.textoTutorial.gameObject.SetActive(false);
				nivel.fondoTexto.gameObject.SetActive(false);
				nivel.tutorialFlecha.gameObject.SetActive(false);
				break;
			}
			nivel.textoTutorial.guiText.text = texto;
			SetOffsetX(nivel.textoTutorial.gameObject.guiText, posTexto.x);
			SetOffsetY(nivel.textoTutorial.gameObject.guiText, posTexto.y);
			SetInsetX(nivel.fondoTexto.guiTexture, posTexto.x - 22);
			SetInsetY(nivel.fondoTexto.guiTexture, posTexto.y - 2 * size.y);
			SetInsetWidth(nivel.fondoTexto.guiTexture, size.x * 1.8f);
			SetInsetHeight(nivel.fondoTexto.guiTexture, size.y * 2.5f);
			SetInsetX(nivel.tutorialFlecha.guiTexture, posTexto.x - 15);
			SetInsetY(nivel.tutorialFlecha.guiTexture, posTexto.y - 60);
		}
	}
	//@Overide
	public void comprobarCondicion(){
		// Phase transitions per level, checked once per frame before the layout in Update. None of
		// them ever lowers fase.
		if (nivel.nivel == 0) {
			// Being solved overrides the normal order and jumps level 0 straight to its hidden
			// phase from any step.
			if(nivel.correcto == true) fase = 3;
			switch(fase){
			case 0:
				// Both a red and a green count of at least one are needed; one colour alone keeps
				// the first hint up.
				if(nivel.atributos.rojo >= 1 && nivel.atributos.verde >= 1) fase = 1;
				break;
			case 1:
				// Advances once ROW mode (0) is selected. Phase 2 has no exit here besides solving
				// the level.
				if(nivel.modoSeleccionado == 0) fase = 2;
				break;
			case 2:
				break;
			case 3:
				break;
			}
		}
		if (nivel.nivel == 1) {
			switch(fase){
			case 0:
				// COLUMN mode (1) ends the level 1 tutorial.
				if(nivel.modoSeleccionado == 1) fase = 1;
				break;
			case 1:
				break;
			}
		}
		if (nivel.nivel == 2) {
			// Opening the legend object ends the level 2 hint. The fase check keeps this from
			// firing again once the hint is hidden.
			if(nivel.leyenda.gameObject.active && fase == 0) fase = 1;
		}
		if (nivel.nivel == 3) {
			if(fase == 0){
				// Either of the two modes introduced on this level (2 or 3) ends the hint.
				if(nivel.modoSeleccionado == 2 || nivel.modoSeleccionado == 3) fase = 1;
			}
		}
		if (nivel.nivel == 4) {
			// Any progress on red, green or blue ends the hint. There is no fase guard, but with
			// only two phases, setting 1 again is harmless.
			if(nivel.atributos.progresoRojo >= 1 || nivel.atributos.progresoVerde >= 1 || nivel.atributos.progresoAzul >= 1) fase = 1;
		}
		if (nivel.nivel == 8) {
			if(fase == 0){
				// Selecting the blocking mode (4) ends the level 8 hint.
				if(nivel.modoSeleccionado == 4) fase = 1;
			}
		}
	}
	//fin @Overide###############################
	public void OnGUI ()
	{
		// Let us calculate its size.
		size = GUI.skin.label.CalcSize (new GUIContent (texto));
	}

	/// <summary>
	/// Rect and Vector2 are structs, so these helpers copy the property, change one component and
	/// assign it back. Writing a single field on the property directly would not compile.
	/// </summary>
	static void SetInsetX(GUITexture textura, float valor){
		Rect r = textura.pixelInset;
		r.x = valor;
		textura.pixelInset = r;
	}

	static void SetInsetY(GUITexture textura, float valor){
		Rect r = textura.pixelInset;
		r.y = valor;
		textura.pixelInset = r;
	}

	static void SetInsetWidth(GUITexture textura, float valor){
		Rect r = textura.pixelInset;
		r.width = valor;
		textura.pixelInset = r;
	}

	static void SetInsetHeight(GUITexture textura, float valor){
		Rect r = textura.pixelInset;
		r.height = valor;
		textura.pixelInset = r;
	}

	static void SetOffsetX(GUIText textoGui, float valor){
		Vector2 v = textoGui.pixelOffset;
		v.x = valor;
		textoGui.pixelOffset = v;
	}

	static void SetOffsetY(GUIText textoGui, float valor){
		Vector2 v = textoGui.pixelOffset;
		v.y = valor;
		textoGui.pixelOffset = v;
	}
}
