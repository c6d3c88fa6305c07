/*
 * Shows Nivel's legend or HUD only while the pointer rests on the matching bottom-bar button,
 * picked by object name.
 */
using System;

[Serializable]
public class BtnBarraInferior : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject objetoNivel;
	public Nivel nivel;
	
	public virtual void Start()
	{
		objetoNivel = UnityEngine.GameObject.Find("objetoNivel");
		// Resolved once at start; the hover handlers dereference it without a null check, so
		// objetoNivel must exist in the scene.
		nivel = ((Nivel)objetoNivel.GetComponent("Nivel"));
	}
	
	public virtual void OnMouseEnter()
	{
		if (name == "btnLeyenda")
		{
			nivel.leyenda.gameObject.SetActive(true);
		}
		if (name == "btnHUD")
		{
			nivel.hud.gameObject.SetActive(true);
		}
	}
	
	public virtual void OnMouseExit()
	{
		if (name == "btnLeyenda")
		{
			nivel.leyenda.gameObject.SetActive(false);
		}
		if (name == "btnHUD")
		{
			nivel.hud.gameObject.SetActive(false);
		}
	}
	
	public virtual void Main()
	{
	}
}
