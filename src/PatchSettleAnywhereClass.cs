/*
 * Harmony prefixes on Tile that loosen where cities may be founded: the found-location check is
 * replaced outright, and a tile with no adjacent urban tiles gets urban generated just before its
 * city site is marked used.
 */
using HarmonyLib;
using Mohawk.SystemCore;
using System;
using TenCrowns.GameCore;

namespace SettleAnywhere
{
	[HarmonyPatch(typeof(Tile), "isValidFoundLocation", new Type[] { typeof(TeamType), typeof(TeamType) })]
	public class PatchSettleAnywhereClass
	{
		// Returning false skips the game's own check, so the __result set here is the final answer
		// on every path.
		static bool Prefix(ref bool __result, Tile __instance, TeamType eTeam, TeamType eVisibilityTeam)
		{
			using (new UnityProfileScope("Tile.isValidFoundLocation", true))
			{
				if (__instance.getRevealedCityTerritory(eVisibilityTeam) != -1)
				{
					__result = false;
					return (false);
				}

				// The city-site requirements apply only on turns 0 and 1; from turn 2, a tile that
				// is outside revealed city territory and passes the no-found check qualifies.
				if (__instance.game().getTurn() < 2)
				{
					if (!__instance.isRevealedCitySiteActive(eVisibilityTeam) && !__instance.isRevealedUrban(eVisibilityTeam))
					{
						__result = false;
						return (false);
					}

					if (!__instance.isConnectedCitySiteActive(eVisibilityTeam))
					{
						__result = false;
						return (false);
					}
				}

				if (__instance.isConnectedNoFound(eTeam, eVisibilityTeam))
				{
					__result = false;
					return (false);
				}

				__result = true;
				return (false);
			}
		}
	}

	[HarmonyPatch(typeof(Tile), "makeCitySiteUsed", new Type[] { })]
	public class PatchSettleAnywhereFoundClass
	{
		// A void prefix lets the original method still run afterwards.
		static void Prefix(Tile __instance)
		{
			if (__instance.countAdjacentUrban() == 0)
			{
				__instance.generateUrbanCitySite(1, 2);
			}
		}
	}
}
