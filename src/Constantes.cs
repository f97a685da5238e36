/// <summary>
/// Static game state shared across scripts: score, buttons left and two timings that shrink.
/// Reiniciar restores the starting values. DisminuirTiempo lowers TiempoGrafico by 0.1 down to 0.6
/// and TiempoAmarillo by 0.01 down to 0.05. The max score is read and written through LeerArchivo.
/// </summary>
public class Constantes{
	
	public static int CantidadBotones;
	public static int Score;
	public static int ScoreMax;
	public static int NumeroAparicionesAds;

	private static Constantes Instancia;

	public static float TiempoGrafico = 3.0f;
	public static float TiempoAmarillo = 0.2f;
	public static int Correctos = -1;

	public static bool Corriendo = true;

	public Constantes()
	{
	}

	public static Constantes GetInstancia(){
		if(Instancia == null){
			Instancia = new Constantes();
		}
		return Instancia;
	}

	public static void Reiniciar(){
		TiempoGrafico = 3.0f;
		TiempoAmarillo = 0.2f;
		CantidadBotones = 0;
		Score = 0;
		Correctos = -1;
		Corriendo = true;
	}

	public static void DisminuirTiempo(){
		TiempoGrafico = TiempoGrafico - 0.1f;
		// Starting from 3.0, the value reaches this floor after about 24 calls and then stays
		// there.
		if(TiempoGrafico < 0.6f){
			TiempoGrafico = 0.6f;
		}
		DisminuirTiempoAmarillo();
	}

	public static void DisminuirTiempoAmarillo(){
		TiempoAmarillo = TiempoAmarillo - 0.01f;
		if(TiempoAmarillo < 0.05f){
			TiempoAmarillo = 0.05f;
		}
	}

	public static void AumentarScore(){
		Score = Score + 1;
	}

	public string GetMaxScore(){
		return LeerArchivo.ReadMaxScore();

	}

	public void writeScore(int pMax){
		LeerArchivo.WriteMaxScore(pMax);
	}
}
