using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the example: its scenes, "main" started in a fresh working folder (so PlayerPrefs
/// starts empty), the commands typed as a user would, and what the run printed.
/// </summary>
public sealed class Juego : IDisposable
{
	readonly StringWriter salida = new StringWriter();
	readonly TextWriter consola = Console.Out;
	readonly string carpeta = Directory.CreateTempSubdirectory("juego").FullName;

	public Juego(params string[] claves)
	{
		Directory.SetCurrentDirectory(carpeta);
		foreach (string clave in claves)
			PlayerPrefs.SetInt(clave, 1);
		UnityEngine.Random.seed = 7;
		Escenas.Registrar();
		Console.SetOut(salida);
		Engine.Start("main");
	}

	public string Impreso => salida.ToString();

	// What the commands print.
	public string Ejecutar(params string[] lineas)
	{
		int desde = salida.GetStringBuilder().Length;
		foreach (string linea in lineas)
			Programa.Ejecutar(linea);
		return salida.ToString().Substring(desde);
	}

	public string Pantalla() => Ejecutar("show");

	// The show line of the index-th active object of that name, without its name and index.
	public string Ver(string nombre, int indice = 0)
	{
		foreach (string linea in Pantalla().Split('\n'))
			if (linea.StartsWith(nombre + " " + indice))
				return linea.Substring(nombre.Length + 1 + indice.ToString().Length).Trim();
		return null;
	}

	public int Cuantos(string nombre)
	{
		int n = 0;
		foreach (string linea in Pantalla().Split('\n'))
			if (linea.StartsWith(nombre + " "))
				n++;
		return n;
	}

	public static T Script<T>(string objeto) where T : Component => (T)GameObject.Find(objeto).GetComponent(typeof(T).Name);

	public static Nivel Nivel => Script<Nivel>("objetoNivel");

	public static Atributos Atributos => Script<Atributos>("objetoNivel");

	// From the main menu to level n (from 0) through the panel, once the board stands.
	public void Jugar(int nivel, float espera = 7)
	{
		if (nivel > 0)
			PlayerPrefs.SetInt("nivel" + (nivel + 1) + "Disponible", 1);
		Ejecutar("click btnPlay", "click nivel" + (nivel + 1), "wait " + espera);
	}

	// Clicks cubes of that colour until the colour has that many points.
	public void Juntar(string cubo, int puntos)
	{
		Func<int> tiene = cubo == "cuboRojo" ? () => Atributos.rojo : cubo == "cuboVerde" ? () => Atributos.verde : () => Atributos.azul;
		for (int i = 0; tiene() < puntos && i < 125; i++)
			Ejecutar("click " + cubo + "(Clone) " + i);
	}

	public void Dispose()
	{
		Console.SetOut(consola);
		Directory.SetCurrentDirectory(Path.GetTempPath());
		Directory.Delete(carpeta, true);
	}
}
