/*
 * Creates a floating "+N type" GUIText label at a viewport position, using the Nivel component's
 * fuente1 font. Each call to animarTexto drifts the label upward and fades it toward transparent.
 */
using UnityEngine;

[System.Serializable]
public class Extra
{
	
	public Component nivel;
	
	public GameObject texto;
	
	public Texture imagen;
	
	public float tiempoMovimiento;
	
	public float tiempoFadeOut;
	
	public Color colorTransparente;
	
	public Extra(object posicion, object tipoExtra, object cantidadExtra)
	{
		nivel = GameObject.Find("objetoNivel").GetComponent("Nivel");
		tiempoMovimiento = 1;
		tiempoFadeOut = 0.5f;
		texto = new GameObject("textoExtra");
		texto.AddComponent("GUIText");
		// Because nivel is typed as Component, the font is read by property name at runtime.
		texto.guiText.font = ((Font)(UnityScript.Lang.UnityRuntimeServices.GetProperty(nivel, "fuente1")));
		texto.guiText.fontSize = 30;
		texto.guiText.text = ("+" + cantidadExtra + " " + tipoExtra);
		texto.transform.position = (Vector3)posicion;
		// The label fades toward transparent black, so it also darkens as it fades.
		colorTransparente = Color.black;
		colorTransparente.a = 0;
	}
	
	public virtual void animarTexto()
	{
		// The target is always 0.2 above the current y, so repeated calls keep the label rising
		// without a fixed end point.
		texto.transform.position = Vector3.Lerp(texto.transform.position, new Vector3(texto.transform.position.x, (texto.transform.position.y + 0.2f), 0), (tiempoMovimiento * Time.deltaTime));
		texto.guiText.color = Color.Lerp(texto.guiText.color, colorTransparente, (tiempoFadeOut * Time.deltaTime));
	}
}
