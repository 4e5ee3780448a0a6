/*
 * Reports Unity Analytics custom events for reaching a level and for starting Darkwood, each
 * guarded by a PlayerPrefs flag so it is sent once per stored key; the other public methods have
 * empty bodies.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public static class AnalyticLogic
{
	private static int fpsSavedInc = 0;
	private static int fpsMiddle = 0;

	public static void AnalyticStart()
	{
	}

	public static void AnalyticBuild()
	{
	}

	public static void AnalyticCraftMetal()
	{

	}

	public static void AnalyticSkeletIsland()
	{
	}

	public static void AnalyticElementalIsland()
	{
	}

	public static void AnalyticLevel(int _lvl)
	{
		// The key includes the level, e.g. level 3 uses "Lvl_3", so each level reports separately.
		if (!PlayerPrefs.HasKey("Lvl_" + _lvl))
		{
			Analytics.CustomEvent("Level", new Dictionary<string, object>
			{
				{"value", _lvl},
			});

			PlayerPrefs.SetInt("Lvl_" + _lvl, 1);
		}
	}

	public static void AnalyticStartDarkwood()
	{
		if (!PlayerPrefs.HasKey("DarkwoodStart"))
		{
			Analytics.CustomEvent("Darkwood");


			PlayerPrefs.SetInt("DarkwoodStart", 1);
		}
	}

	public static void AnalyticFps()
	{
	}

    
}
