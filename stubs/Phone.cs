// Stand-in for the phone's native plug-in that AndBri reaches through AndroidJavaClass by the full
// name in AndBri.fullClassName. It answers from the phone's state held in the static fields below.
namespace ru.mivonor.tla
{
	public static class Liband
	{
		public static bool airplane, bluetooth, light, micOn;
		public static int volume = 7, maxVolume = 15;
		/// <summary>The microphone's smoothed amplitude while it is on.</summary>
		public static double micLevel;

		public static void Light() => light = !light;
		public static string isLight() => light ? "1" : "0";
		public static bool isAirplane() => airplane;
		public static int isBluetooth() => bluetooth ? 1 : 0;
		public static int getVolume() => volume;
		public static int getMaxVolume() => maxVolume;
		public static void startMic() => micOn = true;
		public static void stopMic() => micOn = false;
		public static double getAmplitudeEMA() => micOn ? micLevel : 0;
	}
}
