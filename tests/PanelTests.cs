/*
 * Drives a Juego harness with text commands for click, pointer enter and exit, then checks each
 * element's texture and inset string from Ver and whether Ejecutar's output reports a scene load.
 * PlayerPrefs carries state between the panel and the assertions, namely nivelActual and
 * timedDisponible.
 */
using UnityEngine;
using Xunit;

public class PanelTests
{
	[Fact]
	public void LosNivelesAbiertosSeVenVerdesYLosCerradosGrises()
	{
		using var juego = new Juego("nivel3Disponible");
		juego.Ejecutar("click btnPlay");
		Assert.StartsWith("texture cuboVerde ", juego.Ver("nivel1"));
		Assert.StartsWith("texture cuboGris ", juego.Ver("nivel2"));
		Assert.StartsWith("texture cuboVerde ", juego.Ver("nivel3"));
	}

	[Fact]
	public void SoloUnNivelAbiertoCreceConElRaton()
	{
		using var juego = new Juego("nivel3Disponible");
		juego.Ejecutar("click btnPlay", "enter nivel3");
		// Hovering keeps the position -110,100 and grows the size from 100 by 100 to 120 by 120.
		Assert.Equal("texture cuboVerdeHover inset -110,100,120,120", juego.Ver("nivel3"));
		juego.Ejecutar("exit nivel3", "enter nivel2");
		Assert.Equal("texture cuboVerde inset -110,100,100,100", juego.Ver("nivel3"));
		// A grey level keeps its normal size while the pointer is over it.
		Assert.Equal("texture cuboGris inset -220,100,100,100", juego.Ver("nivel2"));
	}

	[Fact]
	public void ElegirUnNivelAbiertoGuardaSuIndiceYCargaElNivel()
	{
		using var juego = new Juego("nivel3Disponible");
		juego.Ejecutar("click btnPlay");
		Assert.DoesNotContain("scene", juego.Ejecutar("click nivel2"));
		Assert.Equal(0, PlayerPrefs.GetInt("nivelActual"));
		Assert.Contains("scene nivel", juego.Ejecutar("click nivel3"));
		// The stored index is zero-based, so nivel3 saves 2, while clicking the grey nivel2 left
		// the earlier 0.
		Assert.Equal(2, PlayerPrefs.GetInt("nivelActual"));
	}

	[Fact]
	public void AtrasVuelveAlMenu()
	{
		using var juego = new Juego();
		juego.Ejecutar("click btnPlay");
		Assert.Contains("scene main", juego.Ejecutar("click btnBackPanel"));
	}

	[Fact]
	public void ElModoContrarrelojEstaGrisHastaQueSeAbre()
	{
		using var juego = new Juego();
		juego.Ejecutar("click btnPlay", "enter btnTimeMode");
		Assert.StartsWith("texture gris ", juego.Ver("btnTimeMode"));
		Assert.DoesNotContain("scene", juego.Ejecutar("click btnTimeMode"));
		PlayerPrefs.SetInt("timedDisponible", 1);
		// Leaving and reopening the panel makes it read the new pref.
		juego.Ejecutar("click btnBackPanel", "click btnPlay");
		Assert.StartsWith("texture timed ", juego.Ver("btnTimeMode"));
		juego.Ejecutar("enter btnTimeMode");
		Assert.StartsWith("texture timedHover ", juego.Ver("btnTimeMode"));
		Assert.Contains("scene nivel", juego.Ejecutar("click btnTimeMode"));
		// Time mode stores -1 instead of a level index.
		Assert.Equal(-1, PlayerPrefs.GetInt("nivelActual"));
	}
}
