// Stand-in for the game's TenCrowns.GameCore: a row of tiles whose state the host sets,
// every tile revealed to every team.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TenCrowns.GameCore
{
	public enum TeamType
	{
	}

	public class GameFactory
	{
		public virtual Tile CreateTile() => new Tile();
	}

	public class Game
	{
		public List<Tile> maTiles = new List<Tile>();
		public int miTurn;

		public Game(GameFactory pFactory, int iNumTiles)
		{
			for (int i = 0; i < iNumTiles; i++)
			{
				Tile pTile = pFactory.CreateTile();
				pTile.mpGame = this;
				maTiles.Add(pTile);
			}
		}

		public int getTurn() => miTurn;
	}

	public class Tile
	{
		internal Game mpGame;
		public int miCityTerritory = -1;
		public bool mbCitySiteActive;
		public bool mbUrban;
		public bool mbConnectedCitySiteActive;
		public bool mbConnectedNoFound;

		public Game game() => mpGame;
		public int getRevealedCityTerritory(TeamType eTeam) => miCityTerritory;
		public bool isRevealedCitySiteActive(TeamType eTeam) => mbCitySiteActive;
		public bool isRevealedUrban(TeamType eTeam) => mbUrban;
		public bool isConnectedCitySiteActive(TeamType eTeam) => mbConnectedCitySiteActive;
		public bool isConnectedNoFound(TeamType eTeam, TeamType eVisibilityTeam) => mbConnectedNoFound;
		public void makeCitySiteUsed() => mbCitySiteActive = false;

		IEnumerable<Tile> adjacentTiles()
		{
			int iIndex = mpGame.maTiles.IndexOf(this);
			// Neighbours are just the list entries on either side, unlike the game's hex map.
			return mpGame.maTiles.Where((pTile, i) => Math.Abs(i - iIndex) == 1);
		}

		public int countAdjacentUrban() => adjacentTiles().Count(pTile => pTile.mbUrban);

		public void generateUrbanCitySite(int iMinUrban, int iMaxUrban)
		{
			foreach (Tile pTile in adjacentTiles().Take(iMaxUrban))
			{
				pTile.mbUrban = true;
			}
		}

		public virtual bool isValidFoundLocation(TeamType eTeam, TeamType eVisibilityTeam)
		{
			return miCityTerritory == -1 && mbCitySiteActive && !mbConnectedNoFound;
		}
	}
}
