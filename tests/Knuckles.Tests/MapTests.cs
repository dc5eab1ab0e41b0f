/*
 * Walks every map reachable from map 1 by following each exit with the game's own Teleport. It
 * checks that each NPC and each arrival lands on a tile that is not Block. The Game is created
 * without running its constructor, so no window is built, and only the fields set here are filled
 * in. The walk runs once for each of three values of gameValues[7], and the union of maps seen
 * must cover 1 to 75.
 */
namespace Knuckles.Tests
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using Xunit;
	using Typ = Knuckles.GameCharacter.Typ;
	using Sta = Knuckles.GameCharacter.Sta;
	using Dir = Knuckles.GameCharacter.Dir;

	public class MapTests
	{
		private static bool Open(int mapNo, int column, int row)
		{
			// The tile tested is the one under the point (column * 32 + 2, row * 32 + 13), the
			// same point the walk below puts the player at.
			int[,] grid = GameMap.OriginalMap(mapNo);
			// A tile outside the grid counts as closed, and && stops before TileType is given an
			// index outside the grid.
			return row >= 0 && column >= 0 && row < grid.GetLength(0) && column < grid.GetLength(1)
				&& GameMap.TileType(column * 32 + 2, row * 32 + 13, 32, 32, grid, mapNo) != GameMap.TileTyp.Block;
		}

		[Fact]
		public void EveryMapIsReachedAndEveryPositionIsOpenFloor()
		{
			GameContent.InitialiseContent(Game.Lang.Indonesian);
			Game game = (Game)FormatterServices.GetUninitializedObject(typeof(Game));
			Priv.Set(game, "gameFlags", new bool[50]);
			HashSet<int> reached = new HashSet<int>();
			foreach (int story in new int[] { 0, 2, 5 })
			{
				int[] values = new int[50];
				values[3] = 1;
				values[7] = story;
				Priv.Set(game, "gameValues", values);
				Queue<int> todo = new Queue<int>();
				HashSet<int> seen = new HashSet<int> { 1 };
				todo.Enqueue(1);
				while (todo.Count > 0)
				{
					int mapNo = todo.Dequeue();
					int[,] grid = GameMap.OriginalMap(mapNo);
					Priv.Set(game, "map", new GameMap(mapNo, Game.SCREEN_WIDTH, Game.SCREEN_HEIGHT));
					Priv.Set(game, "player", new GamePlayer(0, 0, Typ.Knuckles, Sta.Standing, Dir.Down, Game.Lang.Indonesian));
					Priv.Call(game, "SetUpMap", mapNo);
					foreach (GameNPC npc in (GameNPC[])Priv.Get(game, "GameNPCs"))
						Assert.True(Open(mapNo, npc.X / 32, npc.Y / 32), "NPC on map " + mapNo);
					for (int row = 0; row < grid.GetLength(0); row++)
						for (int column = 0; column < grid.GetLength(1); column++)
						{
							GameMap.TileTyp type = GameMap.TileType(column * 32 + 2, row * 32 + 13, 32, 32, grid, mapNo);
							// On maps 34 to 39 every tile that is not Block is also tried as an
							// exit.
							bool stepTeleports = mapNo >= 34 && mapNo <= 39 && type != GameMap.TileTyp.Block;
							if (type != GameMap.TileTyp.Teleport && !stepTeleports)
								continue;
							GamePlayer player = new GamePlayer(column * 32 + 2, row * 32 + 13, Typ.Knuckles, Sta.Standing, Dir.Down, Game.Lang.Indonesian);
							Priv.Set(game, "player", player);
							Priv.Set(game, "mapNo", mapNo);
							Priv.Call(game, "Teleport");
							// Teleport changes mapNo and the player's position, and the new values
							// are read back here.
							int to = (int)Priv.Get(game, "mapNo");
							Assert.True(Open(to, player.X / 32, player.Y / 32), "exit " + column + "," + row + " of map " + mapNo + " to map " + to);
							if (seen.Add(to))
								todo.Enqueue(to);
						}
				}
				reached.UnionWith(seen);
			}
			for (int mapNo = 1; mapNo <= 75; mapNo++)
				Assert.True(reached.Contains(mapNo), "map " + mapNo + " reached");
		}
	}
}
