/*
 * xUnit tests that load levels through Engine and check the game's scripts by their effects on
 * engine state: frame rate settings, level changes and quitting, ad start-up, GUI scaling, timing
 * constants, sound, the saved best score, the FPS display and button rounds. Engine, Application,
 * Input and the game's static values are shared between tests, so most tests first call Cargar,
 * which clears the quit flag and rebuilds a level.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PruebasJuego {

	/// <summary>
	/// Clearing quit undoes an earlier Escape test; the builder defaults to Escena.Construir, and
	/// the one frame after loading gives every behaviour its Start.
	/// </summary>
	private static void Cargar(int pNivel, Action<int> pEscena = null){
		Application.quit = false;
		Engine.BuildLevel = pEscena ?? Escena.Construir;
		Engine.Load(pNivel);
		Engine.Frame();
	}

	[Fact]
	public void AdministradorJuegoLimitaA30Fps(){
		Application.targetFrameRate = -1;
		QualitySettings.vSyncCount = 1;
		Cargar(1);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(0, QualitySettings.vSyncCount);
	}

	[Fact]
	public void EscapeVuelveAlNivel0YDesdeAhiSale(){
		Cargar(1);
		Assert.NotNull(AdministradorJuego.GetInstancia());
		// Application.LoadLevel only queues the level, and Engine.Frame loads it at the end of
		// that same frame, so one Frame suffices.
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Same(Engine.Objects[0].GetComponent<AdministradorJuego>(), AdministradorJuego.GetInstancia());
		Assert.False(Application.quit);
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Frame();
		// The default 1 here would show that FirstRun was never written when quitting from level
		// 0.
		Assert.Equal(0, PlayerPrefs.GetInt("FirstRun", 1));
		Assert.True(Application.quit);
	}

	[Fact]
	public void AutoScaleIniciaAnunciosUnaVezTrasCadaNivel0(){
		Camera.main.aspect = 0;
		Cargar(0);
		// Clearing gameId shows whether the next load called Initialize again: expected after
		// level 0, not on a second level 1 in a row.
		Advertisement.gameId = null;
		Cargar(1);
		// The expected aspect is the default Screen size, 1280 / 768 ≈ 1.667.
		Assert.Equal(1280.0f / 768.0f, Camera.main.aspect);
		Assert.Equal("YOUR_ADS_GAME_ID", Advertisement.gameId);
		Advertisement.gameId = null;
		Cargar(1);
		Assert.False(Advertisement.isReady());
		Cargar(0);
		Cargar(1);
		Assert.True(Advertisement.isReady());
	}

	[Fact]
	public void AutoResizeEscalaLaGui(){
		Screen.width = 640;
		Screen.height = 384;
		// A 640×384 screen against a 1280×768 design gives 640 / 1280 = 0.5 on both axes.
		AutoScale.AutoResize(1280, 768);
		Assert.Equal(0.5f, GUI.matrix.m00);
		Assert.Equal(0.5f, GUI.matrix.m11);
	}

	[Fact]
	public void ConstantesBajanTiemposHastaSusMinimosYSeReinician(){
		Constantes.Reiniciar();
		Constantes.DisminuirTiempo();
		// The first step is expected to take 0.1 and 0.01; 31 steps would reach -0.1 and -0.11, so
		// the floors 0.6 and 0.05 must hold.
		Assert.Equal(2.9f, Constantes.TiempoGrafico, 4);
		Assert.Equal(0.19f, Constantes.TiempoAmarillo, 4);
		for(int i = 0; i < 30; i++){
			Constantes.DisminuirTiempo();
		}
		Assert.Equal(0.6f, Constantes.TiempoGrafico);
		Assert.Equal(0.05f, Constantes.TiempoAmarillo);
		Constantes.Score = 7;
		Constantes.Correctos = 3;
		Constantes.Corriendo = false;
		Constantes.Reiniciar();
		Assert.Equal((3.0f, 0.2f, 0, -1, true), (Constantes.TiempoGrafico, Constantes.TiempoAmarillo, Constantes.Score, Constantes.Correctos, Constantes.Corriendo));
	}

	[Fact]
	public void ReproductorTocaMusicaYEfectosEncima(){
		Cargar(1);
		Reproductor vReproductor = Reproductor.GetInstance();
		Assert.Same(Engine.Objects[0].GetComponent<Reproductor>(), vReproductor);
		AudioSource vAudio = vReproductor.audio;
		CatalogoCanciones vSonidos = vReproductor.SonidosJuego;
		Assert.Equal(0.8f, vAudio.volume);
		vReproductor.ReproducirCorrecta();
		Assert.Same(vSonidos.SonidoCorrecto, vAudio.oneShot);
		Assert.Equal(0.7f, vAudio.oneShotVolume);
		vReproductor.ReproducirIncorrecta();
		Assert.Same(vSonidos.SonidoIncorrecto, vAudio.oneShot);
		vReproductor.ReproducirMordisco();
		Assert.Same(vSonidos.SonidoMordisco, vAudio.oneShot);
		Assert.Same(vReproductor.pistas[0], vAudio.clip);
		Assert.True(vAudio.loop && vAudio.isPlaying);
		vReproductor.DetenerTodo();
		Assert.False(vAudio.isPlaying);
	}

	[Fact]
	public void ConstantesGuardaElScoreMaximoEnUnArchivo(){
		// A new temporary directory has no MaxScore.txt, so the read gives "0"; the last assert
		// shows a second instance reads the same file.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Assert.Equal("0", Constantes.GetInstancia().GetMaxScore());
		Constantes.GetInstancia().writeScore(15);
		Assert.Equal("15", Constantes.GetInstancia().GetMaxScore());
		Assert.Equal("15", new Constantes().GetMaxScore());
	}

	[Theory]
	[InlineData(30, "30.00 FPS", "green")]
	[InlineData(20, "20.00 FPS", "yellow")]
	[InlineData(5, "5.00 FPS", "red")]
	public void MostrarFPSColoreaSegunLosFps(int pFps, string pTexto, string pColor){
		// An empty builder leaves only the FPS object made below; at a 1/pFps step the text is
		// still unset after 0.4 s and shows the rate with two decimals and its colour after 2.5 s.
		Cargar(1, n => {});
		GameObject vObjeto = new GameObject("FPS");
		GUIText vTexto = vObjeto.AddComponent<GUIText>();
		vObjeto.AddComponent<MostrarFPS>();
		Application.targetFrameRate = pFps;
		Engine.Run(0.4);
		Assert.Null(vTexto.text);
		Engine.Run(2.1);
		Assert.Equal(pTexto, vTexto.text);
		Assert.Equal(typeof(Color).GetField(pColor).GetValue(null), vTexto.material.color);
	}

	[Fact]
	public void MostrarFPSSinGUITextAvisaYSeDesactiva(){
		Cargar(1, n => {});
		MostrarFPS vFPS = new GameObject("FPS").AddComponent<MostrarFPS>();
		StringWriter vSalida = new StringWriter();
		// Debug.Log writes to Console, so redirecting Console.Out captures the warning.
		Console.SetOut(vSalida);
		Engine.Run(1);
		Assert.Contains("needs a GUIText", vSalida.ToString());
		Assert.False(vFPS.enabled);
	}

	[Fact]
	public void CreadorBotonesCreaRondasHastaCuatroBotonesYSeDestruyeAlParar(){
		Cargar(1);
		Engine.Run(0.7);
		Transform vCreador = GameObject.FindObjectOfType<CreadorBotones>().transform;
		Assert.Equal(new Vector3(0, 0, 5), vCreador.localPosition);
		Vector3 vBoton = Engine.Objects.Single(g => g.transform.parent == vCreador).transform.localPosition;
		Assert.Contains(vBoton.x, new[]{ -9f, 9f });
		Assert.Contains(vBoton.y, new[]{ -4.5f, -1.5f, 1.5f, 4.5f });
		Assert.Equal(-2, vBoton.z);
		Assert.Equal(0, Constantes.Score);
		int vBotones = 0;
		// Each round zeroes the counters, runs 1.5 s and expects the score to rise by one and 1 to
		// 4 new buttons at distinct positions, with 4 by round 40.
		for(int vRonda = 1; vRonda <= 40; vRonda++){
			int vAntes = Engine.Objects.Count;
			Constantes.CantidadBotones = 0;
			Constantes.Correctos = 0;
			Engine.Run(1.5);
			Vector3[] vPosiciones = Engine.Objects.Skip(vAntes).Select(g => g.transform.localPosition).ToArray();
			vBotones = vPosiciones.Length;
			Assert.Equal(vRonda, Constantes.Score);
			Assert.InRange(vBotones, 1, 4);
			Assert.Equal(vBotones, vPosiciones.Distinct().Count());
		}
		Assert.Equal(4, vBotones);
		Constantes.Corriendo = false;
		Engine.Frame();
		Assert.Null(GameObject.FindObjectOfType<CreadorBotones>());
	}
}
