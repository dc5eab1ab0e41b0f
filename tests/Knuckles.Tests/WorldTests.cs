namespace Knuckles.Tests
{
	using Xunit;
	using Typ = Knuckles.GameCharacter.Typ;
	using Sta = Knuckles.GameCharacter.Sta;
	using Dir = Knuckles.GameCharacter.Dir;

	public class WorldTests
	{
		[Fact]
		public void NewGameStartsOnMap1AndWallsAndExitsWork()
		{
			using (GameDriver d = new GameDriver(Game.Lang.German))
			{
				d.Frames(1);
				Assert.Equal(1, d["mapNo"]);
				Assert.Equal(1, d["cutSceneNo"]);
				// Map 1's left wall: a step left from column 1 is refused.
				d.Place(1, 1, 10);
				int x = d.Player.X;
				d.Keys("Left");
				d.Frames(3);
				Assert.Equal(x, d.Player.X);
				// Walking down from row 24 onto map 1's exit at columns 6-7, row 25 leads to map 5.
				d.Place(1, 6, 24);
				d.Keys("Down");
				for (int i = 0; i < 6 && (int)d["mapNo"] == 1; i++)
					d.Frames(1);
				Assert.Equal(5, d["mapNo"]);
			}
		}

		[Fact]
		public void WorldRules()
		{
			using (GameDriver d = new GameDriver(Game.Lang.German))
			{
				d.Frames(1);
				// Random battles: the step count runs down first, then a battle may start.
				d.Place(5, 2, 3);
				d["noSteps"] = 12;
				int direction = 0;
				for (int i = 0; i < 12; i++)
				{
					d.Keys(direction++ % 2 == 0 ? "Down" : "Up");
					d.Frames(1);
				}
				Assert.Equal(0, d["noSteps"]);
				Assert.Equal(Game.GameState.World, d.Game.state);
				for (int i = 0; i < 400 && d.Game.state == Game.GameState.World; i++)
				{
					d.Keys(direction++ % 2 == 0 ? "Down" : "Up");
					d.Frames(1);
				}
				Assert.Equal(Game.GameState.Battle, d.Game.state);

				// A GameOver tile puts the player back on the last GameStartEnd tile. Tiles 8 and 3
				// are deadly on opposite frames, so a corridor of both always has a deadly one.
				d.Game.state = Game.GameState.World;
				d.Place(2, 2, 2);
				int[,] grid = ((GameMap)d["map"]).Map;
				grid[3, 2] = 6;
				for (int row = 4; row < 8; row++)
					grid[row, 2] = (row % 2 == 0) ? 8 : 3;
				d.Keys("Down");
				bool entered = false, sentBack = false;
				for (int i = 0; i < 40 && !sentBack; i++)
				{
					d.Frames(1);
					entered |= d.Player.Y / 32 >= 4;
					sentBack = entered && d.Player.Y / 32 == 3;
				}
				Assert.True(sentBack);
				Assert.Equal(2, d["gameStartTileX"]);

				// A wandering NPC stands still at a wall.
				GameNPC chao = new GameNPC(36, 40, Typ.Chao, Sta.Walking, Dir.Left);
				chao.MovementString = "W";
				d["GameNPCs"] = new GameNPC[] { chao };
				d.Keys();
				d.Frames(3);
				Assert.Equal(36, chao.X);
				Assert.Equal((int)Sta.Standing, chao.State);
			}
		}
	}
}
