/*
 * Wraps a Java class through AndroidJavaClass so game code can read and drive device features with
 * static Java calls: a light toggle and its state, airplane mode, Bluetooth, media volume and
 * microphone amplitude. Start stores the component in the static instance and creates the class
 * handle, and every other method calls through that handle, so none of them works before Start has
 * run.
 */
using UnityEngine;

public class AndBri : MonoBehaviour
{
	public static AndBri instance;
	AndroidJavaClass pluginClass;
	AndroidJavaClass Context;
	static string fullClassName = "ru.mivonor.tla.Liband";
	static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";
	// Use this for initialization
	void Start ()
	{
		instance = this;
		pluginClass = new AndroidJavaClass (fullClassName);
	}

	public void Light ()
	{
		pluginClass.CallStatic ("Light");
	}

	public string isLight ()
	{
		return pluginClass.CallStatic<string> ("isLight");
	}

	public bool isAirplane ()
	{
		return pluginClass.CallStatic<bool> ("isAirplane");
	}

	public bool isBluetooth ()
	{
		// The Java side returns an int, and only 1 counts as on; any other value gives false.
		if (pluginClass.CallStatic<int> ("isBluetooth") == 1) {
			return true;
		} else
			return false;
	}

	public int volumeValue ()
	{
		return pluginClass.CallStatic<int> ("getVolume");
	}

	public int maxVolumeValue ()
	{
		return pluginClass.CallStatic<int> ("getMaxVolume");
	}

	public void startMic ()
	{
		pluginClass.CallStatic ("startMic");
	}

	public void stopMic ()
	{
		pluginClass.CallStatic ("stopMic");
	}

	public float getAmplitudeEMA ()
	{
		// The Java double is narrowed to float.
		return (float)pluginClass.CallStatic<double> ("getAmplitudeEMA");
	}
}
