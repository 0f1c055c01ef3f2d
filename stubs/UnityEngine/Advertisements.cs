// A plain stand-in for the ads service: it shows nothing, and only logs and counts each ad shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool isInitialized;
		public static int shown;

		public static void Initialize(string gameId, bool testMode) => isInitialized = true;
		public static bool IsReady() => isInitialized;

		public static void Show()
		{
			shown++;
			Debug.Log("Advertisement shown");
		}
	}
}
