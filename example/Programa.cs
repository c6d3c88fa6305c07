using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. Builds each scene as the editor would, starts "main" and
/// turns each typed line into mouse, keyboard or page input.
/// </summary>
public static class Programa
{
	public static void Main()
	{
		Escenas.Registrar();
		Engine.Start("main");
		string linea;
		while ((linea = Console.ReadLine()) != null)
			Ejecutar(linea);
	}

	/// <summary>
	/// enter|exit|click NAME [N], key KEYCODE, wait SECONDS, send NAME METHOD [TEXT], show.
	/// </summary>
	public static void Ejecutar(string linea)
	{
		string[] partes = linea.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (partes.Length == 0)
			return;
		try
		{
			switch (partes[0])
			{
				case "enter":
					Engine.Mouse("OnMouseEnter", partes[1], Indice(partes));
					break;
				case "exit":
					Engine.Mouse("OnMouseExit", partes[1], Indice(partes));
					break;
				case "click":
					Engine.Mouse("OnMouseDown", partes[1], Indice(partes));
					break;
				case "key":
					Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), partes[1]));
					break;
				case "wait":
					Engine.Wait(float.Parse(partes[1], System.Globalization.CultureInfo.InvariantCulture));
					break;
				case "send":
					Engine.Send(partes[1], partes[2], partes.Length > 3 ? partes[3] : null);
					break;
				case "show":
					Console.Write(Engine.Show());
					break;
				default:
					Console.WriteLine("unknown command " + partes[0]);
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Console.WriteLine("bad command: " + linea.Trim());
		}
	}

	static int Indice(string[] partes)
	{
		return partes.Length > 2 ? int.Parse(partes[2]) : 0;
	}
}
