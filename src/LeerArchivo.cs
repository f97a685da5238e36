/*
 * Keeps the best score as text in MaxScore.txt under the persistent data path; reading gives "0"
 * while the file is absent.
 */
using System.IO;
using UnityEngine;

public class LeerArchivo {

	private static string RutaMaxScore(){
		return Path.Combine(Application.persistentDataPath, "MaxScore.txt");
	}

	public static string ReadMaxScore(){
		if(!File.Exists(RutaMaxScore())){
			return "0";
		}
		return File.ReadAllText(RutaMaxScore());
	}

	public static void WriteMaxScore(int pMax){
		File.WriteAllText(RutaMaxScore(), pMax.ToString());
	}
}
