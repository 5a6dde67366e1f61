/*
 * Runs the mod against the stub game under xUnit. Each test loads the mod, builds tiles or a game,
 * reads the results and calls Shutdown before asserting, so a failed assertion cannot leave
 * patches behind. The tests cover tile types, founding rules, urban site generation and patch
 * owners.
 */
using System;
using System.IO;
using HarmonyLib;
using SettleAnywhere;
using TenCrowns.AppCore;
using TenCrowns.GameCore;
using Xunit;

// One class, so that no two tests patch the game at once; each takes its patches off.
public class SettleAnywhereTests
{
	/// <summary>
	/// Runs Initialize, which applies the mod's patches, so every call must be paired with
	/// Shutdown.
	/// </summary>
	static SettleAnywhereClass load()
	{
		SettleAnywhereClass pMod = new SettleAnywhereClass();
		pMod.Initialize(new ModSettings());
		return pMod;
	}

	/// <summary>
	/// The tile keeps the stub defaults: territory -1 and every flag false, so it has no active
	/// site.
	/// </summary>
	static Tile outsideTerritory(int iTurn)
	{
		Game pGame = new Game(new GameFactory(), 1);
		pGame.miTurn = iTurn;
		return pGame.maTiles[0];
	}

	/// <summary>
	/// Console is redirected only after loading, so the captured text holds what the validity check
	/// writes. Patch info is read before Shutdown, because Shutdown removes the patches.
	/// </summary>
	[Fact]
	public void LoadingGivesModTilesFoundableFromTurn2()
	{
		SettleAnywhereClass pMod = load();
		StringWriter pOut = new StringWriter();
		Console.SetOut(pOut);
		Tile pTile = outsideTerritory(2);
		bool bValid = pTile.isValidFoundLocation(0, 0);
		Patches pPatches = Harmony.GetPatchInfo(AccessTools.Method(typeof(GameFactory), "CreateTile"));
		pMod.Shutdown();
		Assert.Contains("kestrel.SettleAnywhere.patch", pPatches.Owners);
		Assert.Equal("SettleAnywhereTile", pTile.GetType().Name);
		Assert.True(bValid);
		Assert.Contains("isValidFoundLocation == true", pOut.ToString());
	}

	[Fact]
	public void UnloadingRestoresGameTilesAndRule()
	{
		load().Shutdown();
		Tile pTile = outsideTerritory(2);
		Assert.Equal(typeof(Tile), pTile.GetType());
		Assert.False(pTile.isValidFoundLocation(0, 0));
	}

	/// <summary>
	/// Tile 4 already borders urban tile 5, so its count stays 1. Tile 1's neighbours, 0 and 2, are
	/// not urban at first, and both are expected to be urban after its site is used, giving 2.
	/// </summary>
	[Fact]
	public void FoundingWithNoUrbanNeighbourGeneratesUrbanSite()
	{
		SettleAnywhereClass pMod = load();
		Game pGame = new Game(new GameFactory(), 6);
		pGame.maTiles[5].mbUrban = true;
		pGame.maTiles[4].makeCitySiteUsed();
		pGame.maTiles[1].makeCitySiteUsed();
		pMod.Shutdown();
		Assert.Equal(1, pGame.maTiles[4].countAdjacentUrban());
		Assert.Equal(2, pGame.maTiles[1].countAdjacentUrban());
	}

	[Fact]
	public void OtherVersionPatchesUnderItsOwnId()
	{
		const string zId = "ModAuthor.SettleAnywhere.patch";
		ModEntryPointAdapter pMod = new global::SettleAnywhere.SettleAnywhere();
		pMod.Initialize(new ModSettings());
		Patches pPatches = Harmony.GetPatchInfo(AccessTools.Method(typeof(Tile), "makeCitySiteUsed"));
		pMod.Shutdown();
		Assert.Contains(zId, pPatches.Owners);
		Assert.False(Harmony.HasAnyPatches(zId));
	}

	// The game's own tiles (made before the mod loads) and the factory's tiles under the mod.
	[Theory]
	[InlineData(2, 5, false, false, false, false, false, false)]
	[InlineData(0, -1, false, false, true, false, false, false)]
	[InlineData(0, -1, true, false, false, false, false, true)]
	[InlineData(0, -1, false, true, true, false, true, true)]
	[InlineData(2, -1, true, false, true, true, false, false)]
	[InlineData(2, -1, false, false, false, false, true, true)]
	public void FoundingRules(int iTurn, int iTerritory, bool bSite, bool bUrban, bool bConnected, bool bNoFound, bool bGameTile, bool bModTile)
	{
		Tile pGameTile = outsideTerritory(iTurn);
		SettleAnywhereClass pMod = load();
		Tile pModTile = outsideTerritory(iTurn);
		foreach (Tile pTile in new[] { pGameTile, pModTile })
		{
			pTile.miCityTerritory = iTerritory;
			pTile.mbCitySiteActive = bSite;
			pTile.mbUrban = bUrban;
			pTile.mbConnectedCitySiteActive = bConnected;
			pTile.mbConnectedNoFound = bNoFound;
		}
		// Results per row: a tile in territory 5 fails on both kinds. So does a tile with a
		// no-found connection. An empty tile passes on both from turn 2. An active site on turn 0
		// passes only on the mod's tile.
		bool bGameValid = pGameTile.isValidFoundLocation(0, 0);
		bool bModValid = pModTile.isValidFoundLocation(0, 0);
		pMod.Shutdown();
		Assert.Equal(bGameTile, bGameValid);
		Assert.Equal(bModTile, bModValid);
	}
}
