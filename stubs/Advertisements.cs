// Stand-in for the ads service: Initialize only records the game id; no ad is fetched or shown.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static string gameId;
		public static void Initialize(string pGameId, bool pTestMode) => gameId = pGameId;
		public static bool isReady() => gameId != null;
	}
}
