/*
 * Lets cities be founded on more tiles by swapping every tile the game's factory builds for a
 * subclass with a looser founding check. Initialize applies this assembly's Harmony patches, and
 * Shutdown removes them by id.
 */
using HarmonyLib;
using TenCrowns.AppCore;
using TenCrowns.GameCore;
using UnityEngine;

namespace SettleAnywhere
{
    public class SettleAnywhere : ModEntryPointAdapter
    {
        Harmony harmony;

        public override void Initialize(ModSettings modSettings)
        {
            // This id must match the one given to UnpatchAll, so that only this mod's patches are
            // removed.
            harmony = new Harmony("ModAuthor.SettleAnywhere.patch");
            harmony.PatchAll();
        }

        public override void Shutdown()
        {
            harmony.UnpatchAll(harmony.Id);
        }
    }

    [HarmonyPatch(typeof(GameFactory), "CreateTile")]
    class PatchCreateTile
    {
        /// <summary>
        /// Returning true lets the factory's own CreateTile run; the postfix then discards its
        /// tile.
        /// </summary>
        static bool Prefix(GameFactory __instance)
        {
            return true; // Run the original function
        }

        static void Postfix(ref Tile __result)
        {
            // The factory's tile is replaced, so the isValidFoundLocation override below applies
            // to each created tile.
            __result = new SettleAnywhereTile();
            return;
        }
    }

    class SettleAnywhereTile : Tile
    {
        public override bool isValidFoundLocation(TeamType eTeam, TeamType eVisibilityTeam)
        {
            using (new Mohawk.SystemCore.UnityProfileScope("Tile.isValidFoundLocation", true))
            {
                // A tile already inside a revealed city territory is rejected.
                if (getRevealedCityTerritory(eVisibilityTeam) != -1)
                {
                    UnityEngine.Debug.Log("isValidFoundLocation getRevealedCityTerritory == false");
                    return false;
                }

                // Before turn 2, only revealed active city sites or urban tiles qualify.
                if (game().getTurn() < 2)
                {
                    if (!isRevealedCitySiteActive(eVisibilityTeam) && !isRevealedUrban(eVisibilityTeam))
                        return false;
                }

                if (isConnectedNoFound(eTeam, eVisibilityTeam))
                {
                    UnityEngine.Debug.Log("isValidFoundLocation isConnectedNoFound == false");
                    return false;
                }
                UnityEngine.Debug.Log("isValidFoundLocation == true");
                return true;
            }
        }

    }
}
