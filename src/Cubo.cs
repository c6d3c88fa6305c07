/*
 * A clickable cube that, when clicked, advances a colour counter in the shared Atributos
 * component, may grant a bonus, shrinks away and plays a random note. Start must run before any
 * click, because it finds the "objetoNivel" object and caches its Atributos and Nivel components,
 * which every click handler uses. The destruyendo flag links the two paths: OnMouseDown sets it,
 * and Update then shrinks the cube each frame until it is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class Cubo : MonoBehaviour
{
	
	public Vector3 posicion;
	
	public Material material;
	
	public GameObject objetoNivel;
	
	public Nivel nivel;
	
	public Atributos atributos;
	
	/// <summary>
	/// Set once shrinking starts. It blocks OnMouseDown so a vanishing cube cannot be counted
	/// twice.
	/// </summary>
	public bool destruyendo = false;
	
	public virtual void Start()
	{
		objetoNivel = GameObject.Find("objetoNivel");
		atributos = ((Atributos)(objetoNivel.GetComponent("Atributos")));
		nivel = ((Nivel)(objetoNivel.GetComponent("Nivel")));
	}
	
	public virtual void Update()
	{
		if (destruyendo)
		{
			// Each frame the scale moves a fraction 4*deltaTime toward zero, so it decays but
			// never reaches zero exactly. At 60 fps about 93% remains per frame, which is why a
			// threshold is needed below.
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), (4 * Time.deltaTime));
		}
		
		// This check does not depend on destruyendo, so any cube whose x scale is under 0.1 is
		// destroyed even without being clicked.
		if ((transform.localScale.x < 0.1f))
		{
			destruyendo = false;
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void OnMouseDown()
	{
		if (!destruyendo)
		{
			sumarColor();
			crearObjeto();
			destruir();
			reproducirSonido();
		}
	}
	
	public virtual void destruir()
	{
		destruyendo = true;
	}
	
	/// <summary>
	/// The colour comes from a substring of the object's name. When a counter reaches 4 it goes
	/// back to 1, not 0. From 1 it therefore takes three clicks (2, 3, 4) to add one to the colour
	/// total.
	/// </summary>
	public virtual void sumarColor()
	{
		if (gameObject.name.Contains("cuboRojo"))
		{
			atributos.progresoRojo = (atributos.progresoRojo + 1);
		}
		
		if (gameObject.name.Contains("cuboVerde"))
		{
			atributos.progresoVerde = (atributos.progresoVerde + 1);
		}
		
		if (gameObject.name.Contains("cuboAzul"))
		{
			atributos.progresoAzul = (atributos.progresoAzul + 1);
		}
		
		if ((atributos.progresoRojo >= 4.0f))
		{
			atributos.progresoRojo = 1.0f;
			atributos.rojo = (atributos.rojo + 1);
		}
		
		if ((atributos.progresoVerde >= 4.0f))
		{
			atributos.progresoVerde = 1.0f;
			atributos.verde = (atributos.verde + 1);
		}
		
		if ((atributos.progresoAzul >= 4.0f))
		{
			atributos.progresoAzul = 1.0f;
			atributos.azul = (atributos.azul + 1);
		}
	}
	
	public virtual void reproducirSonido()
	{
		// The int overload excludes the upper bound, so 0 to 6 pick one of seven clips with equal
		// chance.
		int sonido = UnityEngine.Random.Range(0, 7);
		
		if ((sonido == 0))
		{
			nivel.sonidos.audio.PlayOneShot(nivel.cubeClickDo);
		}
		else if ((sonido == 1))
		{
			nivel.sonidos.audio.PlayOneShot(nivel.cubeClickRe);
		}
		else if ((sonido == 2))
		{
			nivel.sonidos.audio.PlayOneShot(nivel.cubeClickMi);
		}
		else if ((sonido == 3))
		{
			nivel.sonidos.audio.PlayOneShot(nivel.cubeClickFa);
		}
		else if ((sonido == 4))
		{
			nivel.sonidos.audio.PlayOneShot(nivel.cubeClickSol);
		}
		else if ((sonido == 5))
		{
			nivel.sonidos.audio.PlayOneShot(nivel.cubeClickLa);
		}
		else if ((sonido == 6))
		{
			nivel.sonidos.audio.PlayOneShot(nivel.cubeClickSi);
		}
	}
	
	public virtual void crearObjeto()
	{
		// There are 25 outcomes. Case 0 (1 in 25) adds 5 seconds. Case 1 adds a move only if a
		// further 1-in-12 roll hits, which is 1 in 300 overall. Every other outcome gives nothing
		// and skips the animation.
		int random = UnityEngine.Random.Range(0, 25);
		string tipoExtra = null;
		float cantidadExtra = default(float);
		bool hayNuevaAnimacionExtra = true;
		
		switch (random)
		{
			case 0:
			{
				atributos.tiempo = (atributos.tiempo + 5);
				tipoExtra = "Seconds";
				cantidadExtra = 5;
				break;
			}
			
			case 1:
			{
				int random2 = UnityEngine.Random.Range(0, 12);
				
				if ((random2 == 0))
				{
					atributos.movimientos = ((short)((atributos.movimientos + 1)));
					tipoExtra = "Move";
					cantidadExtra = 1;
					nivel.txtMovimientos.text = (string.Empty + atributos.movimientos);
				}
				else
				{
					hayNuevaAnimacionExtra = false;
				}
				
				break;
			}
			
			default:
			{
				hayNuevaAnimacionExtra = false;
				break;
			}
		}
		
		if (hayNuevaAnimacionExtra)
		{
			crearAnimacionExtra(tipoExtra, cantidadExtra);
		}
	}
	
	public virtual void crearAnimacionExtra(object tipoExtra, object cantidadExtra)
	{
		// The cube's world position is converted to viewport coordinates (0 to 1) for the GUIText
		// that Extra places there.
		Extra nuevoExtra = new Extra(UnityEngine.Camera.main.WorldToViewportPoint(transform.position), tipoExtra, cantidadExtra);
		nivel.extras.push(nuevoExtra);
	}
}
