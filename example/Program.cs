// The start: does the game's part, loading the mod and asking the stand-in game of stubs/
// where cities may be founded.
using System;
using System.Linq;
using SettleAnywhere;
using TenCrowns.AppCore;
using TenCrowns.GameCore;

SettleAnywhereClass pMod = new SettleAnywhereClass();
pMod.Initialize(new ModSettings());
Game pGame = newGame();
ask(pGame, 0);
ask(pGame, 2);
Tile pTile = pGame.maTiles[4];
Console.WriteLine("Tile 4 adjacent urban before founding a city: " + pTile.countAdjacentUrban());
pTile.makeCitySiteUsed();
Console.WriteLine("Tile 4 adjacent urban after: " + pTile.countAdjacentUrban());
pMod.Shutdown();
Console.WriteLine("Mod unloaded, new map:");
ask(newGame(), 2);

// Tile 0 lies in a city's territory, tile 1 is urban, tile 2 is a city site.
static Game newGame()
{
	Game pGame = new Game(new GameFactory(), 6);
	pGame.maTiles[0].miCityTerritory = 1;
	pGame.maTiles[1].mbUrban = true;
	pGame.maTiles[2].mbCitySiteActive = true;
	return pGame;
}

static void ask(Game pGame, int iTurn)
{
	pGame.miTurn = iTurn;
	var aiValid = Enumerable.Range(0, pGame.maTiles.Count).Where(i => pGame.maTiles[i].isValidFoundLocation(0, 0));
	Console.WriteLine("Turn " + iTurn + ", tiles that may be founded on: " + string.Join(" ", aiValid));
}
