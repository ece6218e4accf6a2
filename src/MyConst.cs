/*
 * Static settings and counters shared across scenes, plus planar geometry helpers.
 */
using UnityEngine;

public class MyConst
{
	public static int nowLevel;
	public static int adsCounter = 0;
	public static int showAds = 8;
	public static bool sound = true;
	public static bool music = true;
	public static bool isGame;
	public static string lang = "en";
	public static Vector3 corpse_pos = Vector3.zero;
	/// <summary>
	/// Type 0 gives degrees with y flipped, and other types negate that and add 180. For v1 (0,0)
	/// and v2 (0,1), Atan2(-1,0) gives -90, and type 1 gives 270.
	/// </summary>
	public static float getAngle (Vector3 v1, Vector3 v2, int type = 0)
	{
		if (type == 0)
			return Mathf.Atan2 (v1.y - v2.y, v2.x - v1.x) * Mathf.Rad2Deg;
		else
			return Mathf.Atan2 (v1.y - v2.y, v2.x - v1.x) * Mathf.Rad2Deg * (-1) + 180;
	}

	public static float dist (Vector3 v1, Vector3 v2)
	{
		return dist (v1.x, v1.y, v2.x, v2.y);
	}

	/// <summary>
	/// Ignores z: (0,0) to (3,4) gives 5.
	/// </summary>
	public static float dist (float x1, float y1, float x2, float y2)
	{
		return Mathf.Sqrt ((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
	}
}
