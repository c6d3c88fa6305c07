/*
 * Runs one level-select button: Start reads from PlayerPrefs which levels are unlocked, hovering
 * swaps the button's texture and size, and clicking records the chosen level and loads the level
 * scene. Each mouse callback picks its branch by comparing the GameObject's own name with "nivel1"
 * to "nivel18", so a copy of this script on each button acts only on the matching btnNivel field.
 * The availability flags set in Start gate all three callbacks. For a locked level, hovering
 * changes nothing and clicks are ignored. The enter and exit handlers write the same pixelInset
 * through the two helpers: enter grows it and exit restores it.
 */
using UnityEngine;

[System.Serializable]
public class BotonNivel : MonoBehaviour {

    /// <summary>
    /// Buttons whose GUITexture is restyled on hover. Only the field whose number matches this
    /// object's name is touched, so the other fields can stay unassigned on a given button without
    /// causing errors.
    /// </summary>
    public GameObject btnNivel1;
    public GameObject btnNivel2;
    public GameObject btnNivel3;
    public GameObject btnNivel4;
    public GameObject btnNivel5;
    public GameObject btnNivel6;
    public GameObject btnNivel7;
    public GameObject btnNivel8;
    public GameObject btnNivel9;
    public GameObject btnNivel10;
    public GameObject btnNivel11;
    public GameObject btnNivel12;
    public GameObject btnNivel13;
    public GameObject btnNivel14;
    public GameObject btnNivel15;
    public GameObject btnNivel16;
    public GameObject btnNivel17;
    public GameObject btnNivel18;
    /// <summary>
    /// Normal texture, put back by OnMouseExit; nivelhover below is the texture OnMouseEnter
    /// applies.
    /// </summary>
    public Texture2D nivel;
    public Texture2D nivelhover;
    /// <summary>
    /// Level 1 starts unlocked and Start never reads a stored key for it, so it stays available
    /// unless the inspector value is changed.
    /// </summary>
    public bool nivel1Disponible = true;
    /// <summary>
    /// Levels 2 to 18 start locked. Start can only switch them on, so a value ticked in the
    /// inspector stays true even when no key is stored.
    /// </summary>
    public bool nivel2Disponible = false;
    public bool nivel3Disponible = false;
    public bool nivel4Disponible = false;
    public bool nivel5Disponible = false;
    public bool nivel6Disponible = false;
    public bool nivel7Disponible = false;
    public bool nivel8Disponible = false;
    public bool nivel9Disponible = false;
    public bool nivel10Disponible = false;
    public bool nivel11Disponible = false;
    public bool nivel12Disponible = false;
    public bool nivel13Disponible = false;
    public bool nivel14Disponible = false;
    public bool nivel15Disponible = false;
    public bool nivel16Disponible = false;
    public bool nivel17Disponible = false;
    public bool nivel18Disponible = false;

    // Use this for initialization
    public void Start () {
	    // PlayerPrefs.GetInt returns 0 for a missing key, so a level unlocks only when its key
	    // holds exactly 1. Any other stored value leaves the flag as it was.
	    if(PlayerPrefs.GetInt("nivel2Disponible") == 1)
				nivel2Disponible = true;
			if(PlayerPrefs.GetInt("nivel3Disponible") == 1)
				nivel3Disponible = true;
			if(PlayerPrefs.GetInt("nivel4Disponible") == 1)
				nivel4Disponible = true;
			if(PlayerPrefs.GetInt("nivel5Disponible") == 1)
				nivel5Disponible = true;
			if(PlayerPrefs.GetInt("nivel6Disponible") == 1)
				nivel6Disponible = true;
			if(PlayerPrefs.GetInt("nivel7Disponible") == 1)
				nivel7Disponible = true;
			if(PlayerPrefs.GetInt("nivel8Disponible") == 1)
				nivel8Disponible = true;
			if(PlayerPrefs.GetInt("nivel9Disponible") == 1)
				nivel9Disponible = true;
			if(PlayerPrefs.GetInt("nivel10Disponible") == 1)
				nivel10Disponible = true;
			if(PlayerPrefs.GetInt("nivel11Disponible") == 1)
				nivel11Disponible = true;
			if(PlayerPrefs.GetInt("nivel12Disponible") == 1)
				nivel12Disponible = true;
			if(PlayerPrefs.GetInt("nivel13Disponible") == 1)
				nivel13Disponible = true;
			if(PlayerPrefs.GetInt("nivel14Disponible") == 1)
				nivel14Disponible = true;
			if(PlayerPrefs.GetInt("nivel15Disponible") == 1)
				nivel15Disponible = true;
			if(PlayerPrefs.GetInt("nivel16Disponible") == 1)
				nivel16Disponible = true;
			if(PlayerPrefs.GetInt("nivel17Disponible") == 1)
				nivel17Disponible = true;
			// The flags are read only once per instance, here. A level unlocked while this scene
			// is open is not picked up until Start runs again, for example when the scene is
			// reloaded.
			if(PlayerPrefs.GetInt("nivel18Disponible") == 1)
				nivel18Disponible = true;
    }

	/// <summary>
	/// Rect is a struct, so pixelInset is copied out, edited, and assigned back. Editing
	/// boton.pixelInset.width directly would not compile, because the property returns a copy. The
	/// x and y values are left unchanged, so only the size changes around the existing corner.
	/// </summary>
	void SetInsetWidth (GUITexture boton, float width) {
		Rect inset = boton.pixelInset;
		inset.width = width;
		boton.pixelInset = inset;
	}

	/// <summary>
	/// Same copy, edit and assign pattern as SetInsetWidth, applied to the height.
	/// </summary>
	void SetInsetHeight (GUITexture boton, float height) {
		Rect inset = boton.pixelInset;
		inset.height = height;
		boton.pixelInset = inset;
	}
	
	/// <summary>
	/// The ifs are independent, but a GameObject has only one name, so at most one block runs. A
	/// name outside "nivel1" to "nivel18", or a locked level, leaves the button untouched.
	/// </summary>
	public void OnMouseEnter () {
		            // Nivel habilitado 
       	    if (name == "nivel1" && nivel1Disponible) {
			// The hover look needs both the nivelhover texture and a 120 by 120 inset. OnMouseExit
			// reverses both: the nivel texture and 100 by 100.
			btnNivel1.guiTexture.texture = nivelhover;
			// 120 is the hover size. It is applied as two separate calls, so width and height
			// could be given different values here.
			int width1 = 120;
			SetInsetWidth(btnNivel1.guiTexture, width1);
			int height1 = 120;
			SetInsetHeight(btnNivel1.guiTexture, height1);
		}
		// Every block from here to level 18 repeats the level 1 pattern with its own button field
		// and flag. Adding a level means adding a block here, in OnMouseExit and in OnMouseDown,
		// plus a field, a flag and a Start check.
		if (name == "nivel2" && nivel2Disponible) {
			btnNivel2.guiTexture.texture = nivelhover;
			int width2 = 120;
			SetInsetWidth(btnNivel2.guiTexture, width2);
			int height2 = 120;
			SetInsetHeight(btnNivel2.guiTexture, height2);
		}
		if (name == "nivel3" && nivel3Disponible) {
			btnNivel3.guiTexture.texture = nivelhover;
			int width3 = 120;
			SetInsetWidth(btnNivel3.guiTexture, width3);
			int height3 = 120;
			SetInsetHeight(btnNivel3.guiTexture, height3);
		}
		if (name == "nivel4" && nivel4Disponible) {
			btnNivel4.guiTexture.texture = nivelhover;
			int width4 = 120;
			SetInsetWidth(btnNivel4.guiTexture, width4);
			int height4 = 120;
			SetInsetHeight(btnNivel4.guiTexture, height4);
		}
		if (name == "nivel5" && nivel5Disponible) {
			btnNivel5.guiTexture.texture = nivelhover;
			int width5 = 120;
			SetInsetWidth(btnNivel5.guiTexture, width5);
			int height5 = 120;
			SetInsetHeight(btnNivel5.guiTexture, height5);
		}
		if (name == "nivel6" && nivel6Disponible) {
			btnNivel6.guiTexture.texture = nivelhover;
			int width6 = 120;
			SetInsetWidth(btnNivel6.guiTexture, width6);
			int height6 = 120;
			SetInsetHeight(btnNivel6.guiTexture, height6);
		}
		if (name == "nivel7" && nivel7Disponible) {
			btnNivel7.guiTexture.texture = nivelhover;
			int width7 = 120;
			SetInsetWidth(btnNivel7.guiTexture, width7);
			int height7 = 120;
			SetInsetHeight(btnNivel7.guiTexture, height7);
		}
		if (name == "nivel8" && nivel8Disponible) {
			btnNivel8.guiTexture.texture = nivelhover;
			int width8 = 120;
			SetInsetWidth(btnNivel8.guiTexture, width8);
			int height8 = 120;
			SetInsetHeight(btnNivel8.guiTexture, height8);
		}
		if (name == "nivel9" && nivel9Disponible) {
			btnNivel9.guiTexture.texture = nivelhover;
			int width9 = 120;
			SetInsetWidth(btnNivel9.guiTexture, width9);
			int height9 = 120;
			SetInsetHeight(btnNivel9.guiTexture, height9);
		}		
		if (name == "nivel10" && nivel10Disponible) {
			btnNivel10.guiTexture.texture = nivelhover;
			int width10 = 120;
			SetInsetWidth(btnNivel10.guiTexture, width10);
			int height10 = 120;
			SetInsetHeight(btnNivel10.guiTexture, height10);
		}
		if (name == "nivel11" && nivel11Disponible) {
			btnNivel11.guiTexture.texture = nivelhover;
			int width11 = 120;
			SetInsetWidth(btnNivel11.guiTexture, width11);
			int height11 = 120;
			SetInsetHeight(btnNivel11.guiTexture, height11);
		}
		if (name == "nivel12" && nivel12Disponible) {
			btnNivel12.guiTexture.texture = nivelhover;
			int width12 = 120;
			SetInsetWidth(btnNivel12.guiTexture, width12);
			int height12 = 120;
			SetInsetHeight(btnNivel12.guiTexture, height12);
		}
		if (name == "nivel13" && nivel13Disponible) {
			btnNivel13.guiTexture.texture = nivelhover;
			int width13 = 120;
			SetInsetWidth(btnNivel13.guiTexture, width13);
			int height13 = 120;
			SetInsetHeight(btnNivel13.guiTexture, height13);
		}
		if (name == "nivel14" && nivel14Disponible) {
			btnNivel14.guiTexture.texture = nivelhover;
			int width14 = 120;
			SetInsetWidth(btnNivel14.guiTexture, width14);
			int height14 = 120;
			SetInsetHeight(btnNivel14.guiTexture, height14);
		}
		if (name == "nivel15" && nivel15Disponible) {
			btnNivel15.guiTexture.texture = nivelhover;
			int width15 = 120;
			SetInsetWidth(btnNivel15.guiTexture, width15);
			int height15 = 120;
			SetInsetHeight(btnNivel15.guiTexture, height15);
		}
		if (name == "nivel16" && nivel16Disponible) {
			btnNivel16.guiTexture.texture = nivelhover;
			int width16 = 120;
			SetInsetWidth(btnNivel16.guiTexture, width16);
			int height16 = 120;
			SetInsetHeight(btnNivel16.guiTexture, height16);
		}
		if (name == "nivel17" && nivel17Disponible) {
			btnNivel17.guiTexture.texture = nivelhover;
			int width17 = 120;
			SetInsetWidth(btnNivel17.guiTexture, width17);
			int height17 = 120;
			SetInsetHeight(btnNivel17.guiTexture, height17);
		}
		// Last level handled. A button named "nivel19" would match none of the blocks.
		if (name == "nivel18" && nivel18Disponible) {
			btnNivel18.guiTexture.texture = nivelhover;
			int width18 = 120;
			SetInsetWidth(btnNivel18.guiTexture, width18);
			int height18 = 120;
			SetInsetHeight(btnNivel18.guiTexture, height18);
		}
		
	}
	
	/// <summary>
	/// Restores the size to 100 by 100 whatever the button's starting inset was, so a button set up
	/// at another size snaps to 100 after its first hover.
	/// </summary>
	public void OnMouseExit () {
			        // Nivel habilitado 
			      	    if (name == "nivel1" && nivel1Disponible) {
			// Uses the same name and flag test as OnMouseEnter, so only an unlocked level that was
			// enlarged on enter is shrunk back here.
			btnNivel1.guiTexture.texture = nivel;
			// 100 is the resting size that the 120 hover size returns to.
			int width1 = 100;
			SetInsetWidth(btnNivel1.guiTexture, width1);
			int height1 = 100;
			SetInsetHeight(btnNivel1.guiTexture, height1);
		}
		if (name == "nivel2" && nivel2Disponible) {
			btnNivel2.guiTexture.texture = nivel;
			int width2 = 100;
			SetInsetWidth(btnNivel2.guiTexture, width2);
			int height2 = 100;
			SetInsetHeight(btnNivel2.guiTexture, height2);
		}
		if (name == "nivel3" && nivel3Disponible) {
			btnNivel3.guiTexture.texture = nivel;
			int width3 = 100;
			SetInsetWidth(btnNivel3.guiTexture, width3);
			int height3 = 100;
			SetInsetHeight(btnNivel3.guiTexture, height3);
		}
		if (name == "nivel4" && nivel4Disponible) {
			btnNivel4.guiTexture.texture = nivel;
			int width4 = 100;
			SetInsetWidth(btnNivel4.guiTexture, width4);
			int height4 = 100;
			SetInsetHeight(btnNivel4.guiTexture, height4);
		}
		if (name == "nivel5" && nivel5Disponible) {
			btnNivel5.guiTexture.texture = nivel;
			int width5 = 100;
			SetInsetWidth(btnNivel5.guiTexture, width5);
			int height5 = 100;
			SetInsetHeight(btnNivel5.guiTexture, height5);
		}
		if (name == "nivel6" && nivel6Disponible) {
			btnNivel6.guiTexture.texture = nivel;
			int width6 = 100;
			SetInsetWidth(btnNivel6.guiTexture, width6);
			int height6 = 100;
			SetInsetHeight(btnNivel6.guiTexture, height6);
		}
		if (name == "nivel7" && nivel7Disponible) {
			btnNivel7.guiTexture.texture = nivel;
			int width7 = 100;
			SetInsetWidth(btnNivel7.guiTexture, width7);
			int height7 = 100;
			SetInsetHeight(btnNivel7.guiTexture, height7);
		}
		if (name == "nivel8" && nivel8Disponible) {
			btnNivel8.guiTexture.texture = nivel;
			int width8 = 100;
			SetInsetWidth(btnNivel8.guiTexture, width8);
			int height8 = 100;
			SetInsetHeight(btnNivel8.guiTexture, height8);
		}
		if (name == "nivel9" && nivel9Disponible) {
			btnNivel9.guiTexture.texture = nivel;
			int width9 = 100;
			SetInsetWidth(btnNivel9.guiTexture, width9);
			int height9 = 100;
			SetInsetHeight(btnNivel9.guiTexture, height9);
		}		
		if (name == "nivel10" && nivel10Disponible) {
			btnNivel10.guiTexture.texture = nivel;
			int width10 = 100;
			SetInsetWidth(btnNivel10.guiTexture, width10);
			int height10 = 100;
			SetInsetHeight(btnNivel10.guiTexture, height10);
		}
		if (name == "nivel11" && nivel11Disponible) {
			btnNivel11.guiTexture.texture = nivel;
			int width11 = 100;
			SetInsetWidth(btnNivel11.guiTexture, width11);
			int height11 = 100;
			SetInsetHeight(btnNivel11.guiTexture, height11);
		}
		if (name == "nivel12" && nivel12Disponible) {
			btnNivel12.guiTexture.texture = nivel;
			int width12 = 100;
			SetInsetWidth(btnNivel12.guiTexture, width12);
			int height12 = 100;
			SetInsetHeight(btnNivel12.guiTexture, height12);
		}
		if (name == "nivel13" && nivel13Disponible) {
			btnNivel13.guiTexture.texture = nivel;
			int width13 = 100;
			SetInsetWidth(btnNivel13.guiTexture, width13);
			int height13 = 100;
			SetInsetHeight(btnNivel13.guiTexture, height13);
		}
		if (name == "nivel14" && nivel14Disponible) {
			btnNivel14.guiTexture.texture = nivel;
			int width14 = 100;
			SetInsetWidth(btnNivel14.guiTexture, width14);
			int height14 = 100;
			SetInsetHeight(btnNivel14.guiTexture, height14);
		}
		if (name == "nivel15" && nivel15Disponible) {
			btnNivel15.guiTexture.texture = nivel;
			int width15 = 100;
			SetInsetWidth(btnNivel15.guiTexture, width15);
			int height15 = 100;
			SetInsetHeight(btnNivel15.guiTexture, height15);
		}
		if (name == "nivel16" && nivel16Disponible) {
			btnNivel16.guiTexture.texture = nivel;
			int width16 = 100;
			SetInsetWidth(btnNivel16.guiTexture, width16);
			int height16 = 100;
			SetInsetHeight(btnNivel16.guiTexture, height16);
		}
		if (name == "nivel17" && nivel17Disponible) {
			btnNivel17.guiTexture.texture = nivel;
			int width17 = 100;
			SetInsetWidth(btnNivel17.guiTexture, width17);
			int height17 = 100;
			SetInsetHeight(btnNivel17.guiTexture, height17);
		}
		// Last block. Together with OnMouseEnter, this keeps each unlocked button alternating
		// between its two looks.
		if (name == "nivel18" && nivel18Disponible) {
			btnNivel18.guiTexture.texture = nivel;
			int width18 = 100;
			SetInsetWidth(btnNivel18.guiTexture, width18);
			int height18 = 100;
			SetInsetHeight(btnNivel18.guiTexture, height18);
		}
	}
	
	/// <summary>
	/// An else-if chain, so the first block whose name and flag both match stores the level and
	/// loads the scene. Clicking a locked level does nothing.
	/// </summary>
	public void OnMouseDown () {
	    // The stored value is zero-based: "nivel1" stores 0, and "nivel5" stores 5 - 1 = 4.
	    if (name == "nivel1" && nivel1Disponible == true) {
			// The "nivelActual" key passes the chosen level index to whatever reads it after the
			// scene change, because all eighteen buttons load the same scene.
			PlayerPrefs.SetInt("nivelActual", 0);
			// The key must be written before LoadLevel, since the loaded scene can only see a
			// value that is already saved in PlayerPrefs.
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel2" && nivel2Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 1);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel3" && nivel3Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 2);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel4" && nivel4Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 3);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel5" && nivel5Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 4);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel6" && nivel6Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 5);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel7" && nivel7Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 6);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel8" && nivel8Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 7);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel9" && nivel9Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 8);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel10" && nivel10Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 9);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel11" && nivel11Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 10);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel12" && nivel12Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 11);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel13" && nivel13Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 12);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel14" && nivel14Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 13);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel15" && nivel15Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 14);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel16" && nivel16Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 15);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel17" && nivel17Disponible == true) {
			PlayerPrefs.SetInt("nivelActual", 16);
			Application.LoadLevel("nivel");
		}
		else if (name == "nivel18" && nivel18Disponible == true) {
			// "nivel18" stores 17, the highest index any button writes.
			PlayerPrefs.SetInt("nivelActual", 17);
			Application.LoadLevel("nivel");
		}
	}
}
