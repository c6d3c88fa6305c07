/*
 * Marks unlocked levels on a level-select panel. When the scene starts, each of seventeen level
 * objects whose saved availability flag equals 1 gets the green cube texture. Progress comes from
 * PlayerPrefs, so another scene must write these flags, and nothing here turns a texture back.
 */
using System;
using UnityEngine;

[Serializable]
public class Panel : MonoBehaviour
{
    /// <summary>
    /// Start reads no flag for nivel1, so its texture is whatever the scene assigns.
    /// </summary>
    public GameObject nivel1;
    public GameObject nivel2;
    public GameObject nivel3;
    public GameObject nivel4;
    public GameObject nivel5;
    public GameObject nivel6;
    public GameObject nivel7;
    public GameObject nivel8;
    public GameObject nivel9;
    public GameObject nivel10;
    public GameObject nivel11;
    public GameObject nivel12;
    public GameObject nivel13;
    public GameObject nivel14;
    public GameObject nivel15;
    public GameObject nivel16;
    public GameObject nivel17;
    public GameObject nivel18;
    public Texture2D cuboVerde;
    public Texture2D cuboVerdeHover;
    public Texture2D cuboGris;
    void Start ()
    {
		// GetInt returns 0 for a missing key, so a level never saved keeps its scene texture, and
		// any other stored value, such as 2, also leaves it unchanged. Each referenced object
		// needs a GUITexture component because guiTexture is dereferenced directly.
		if (PlayerPrefs.GetInt("nivel2Disponible") == 1) nivel2.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel3Disponible") == 1) nivel3.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel4Disponible") == 1) nivel4.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel5Disponible") == 1) nivel5.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel6Disponible") == 1) nivel6.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel7Disponible") == 1) nivel7.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel8Disponible") == 1) nivel8.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel9Disponible") == 1) nivel9.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel10Disponible") == 1) nivel10.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel11Disponible") == 1) nivel11.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel12Disponible") == 1) nivel12.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel13Disponible") == 1) nivel13.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel14Disponible") == 1) nivel14.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel15Disponible") == 1) nivel15.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel16Disponible") == 1) nivel16.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel17Disponible") == 1) nivel17.guiTexture.texture = cuboVerde;
		if (PlayerPrefs.GetInt("nivel18Disponible") == 1) nivel18.guiTexture.texture = cuboVerde;
    }
    /// <summary>
    /// Update is empty, so textures are set only once per scene load.
    /// </summary>
    void Update ()
    {
    }
}
