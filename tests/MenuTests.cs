/*
 * Tests the main menu, the credits screen and the page handshake through Juego. Entering and
 * leaving buttons changes their texture and may play a sound, clicks load scenes that the run
 * prints as scene lines, and send commands to KongregateAPI imitate the page's reply.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LosBotonesDelMenuCambianConElRatonYCarganSuEscena()
	{
		using var juego = new Juego();
		Assert.Contains("sound sonidoRatonOver", juego.Ejecutar("enter btnPlay"));
		Assert.StartsWith("texture playHover", juego.Ver("btnPlay"));
		juego.Ejecutar("exit btnPlay", "enter btnCreditos");
		// The trailing space tells the plain texture apart from playHover, so leaving must restore
		// it.
		Assert.StartsWith("texture play ", juego.Ver("btnPlay"));
		Assert.StartsWith("texture creditsHover", juego.Ver("btnCreditos"));
		juego.Ejecutar("exit btnCreditos");
		Assert.StartsWith("texture credits ", juego.Ver("btnCreditos"));
		Assert.Contains("scene credits", juego.Ejecutar("click btnCreditos"));
		Assert.Contains("scene main", juego.Ejecutar("key Escape"));
		Assert.Contains("scene panel", juego.Ejecutar("click btnPlay"));
	}

	[Fact]
	public void LogrosSoloCambiaSuTexturaYNoSuena()
	{
		using var juego = new Juego();
		// The achievements button only swaps its texture: no sound on hover and no scene on click.
		Assert.DoesNotContain("sound", juego.Ejecutar("enter btnAchievements"));
		Assert.StartsWith("texture achievementsHover", juego.Ver("btnAchievements"));
		juego.Ejecutar("exit btnAchievements");
		Assert.StartsWith("texture achievements ", juego.Ver("btnAchievements"));
		Assert.DoesNotContain("scene", juego.Ejecutar("click btnAchievements"));
	}

	[Fact]
	public void EnLosCreditosSoloEscapeVuelveAlMenu()
	{
		using var juego = new Juego();
		juego.Ejecutar("click btnCreditos");
		// Space and a second of waiting leave the credits open; only Escape loads main again.
		Assert.DoesNotContain("scene", juego.Ejecutar("key Space", "wait 1"));
		Assert.Contains("scene main", juego.Ejecutar("key Escape"));
	}

	[Fact]
	public void LaPaginaRecibeInitAPIYLaRespuestaSeGuardaEntreEscenas()
	{
		using var juego = new Juego();
		Assert.Contains("page if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');}", juego.Impreso);
		// The reply 7|ana|tok fills userId, username and gameAuthToken, and the values are still
		// there after the panel scene loads.
		juego.Ejecutar("send KongregateAPI OnKongregateAPILoaded 7|ana|tok", "click btnPlay");
		var api = Juego.Script<KongregateAPI>("KongregateAPI");
		Assert.Equal("panel", Application.loadedLevelName);
		Assert.True(api.isKongregate);
		Assert.Equal(7, api.userId);
		Assert.Equal("ana", KongregateAPI.username);
		Assert.Equal("tok", api.gameAuthToken);
	}

	[Fact]
	public void UnaRespuestaMalformadaSeImprimeYElJuegoSigue()
	{
		using var juego = new Juego();
		// A reply that cannot be parsed prints a FormatException, but isKongregate stays true and
		// the menu still works.
		Assert.Contains("FormatException", juego.Ejecutar("send KongregateAPI OnKongregateAPILoaded x"));
		Assert.True(Juego.Script<KongregateAPI>("KongregateAPI").isKongregate);
		Assert.Contains("scene panel", juego.Ejecutar("click btnPlay"));
	}
}
