/*
 * Drives conversations by calling ChatWithNPC directly with the chat page and selection already
 * set, as if the player had picked a line. The tests check the shop, the inn, a bonus NPC, the
 * order of Sonic's battles, and the move from a cut scene chat into battle.
 */
namespace Knuckles.Tests
{
	using Xunit;

	public class TalkTests
	{
		private static void Talk(GameDriver d, int npc, int page, int selection)
		{
			d["worldState"] = Game.WorldSta.Chatting;
			d.Player.ChattingWith = npc;
			d["chatPage"] = page;
			d["chatSelection"] = selection;
			Priv.Call(d.Game, "ChatWithNPC", npc);
		}

		[Fact]
		public void ShopSellsWhatThePlayerCanAfford()
		{
			using (GameDriver d = new GameDriver(Game.Lang.German))
			{
				d.Frames(1);
				d.Place(1, 30, 20);
				Talk(d, 1, 0, 0);
				Talk(d, 1, 1, 0);
				Talk(d, 1, 2, 0);
				// Buying item 0 took the money from 50 to 40; with 5 left, the same purchase
				// changes nothing.
				Assert.Equal(40, d.Player.Money);
				Assert.Equal(1, d.Player.Items[0]);
				Assert.Equal(1, d["chatPage"]);
				d.Player.Money = 5;
				Talk(d, 1, 1, 0);
				Talk(d, 1, 2, 0);
				Assert.Equal(5, d.Player.Money);
				Assert.Equal(1, d.Player.Items[0]);
				// "(Finished Shopping)" ends the talk.
				Talk(d, 1, 1, 3);
				Talk(d, 1, 2, 3);
				Assert.Equal(-1, d["chatPage"]);
			}
		}

		[Fact]
		public void TalkRules()
		{
			using (GameDriver d = new GameDriver(Game.Lang.German))
			{
				d.Frames(1);
				// The inn: a rest needs the money.
				d.Place(3, 2, 2);
				d.Player.Life = 100;
				d.Player.Money = 5;
				Talk(d, 0, 2, 0);
				Assert.Equal(5, d.Player.Money);
				Assert.Equal(100, d.Player.Life);
				Assert.Equal(Game.GameState.World, d.Game.state);
				d.Player.Money = 50;
				Talk(d, 0, 2, 0);
				// A rest costs 10, as 50 becomes 40, and fills life to the most; with 5 it was
				// refused and the state stayed World.
				Assert.Equal(40, d.Player.Money);
				Assert.Equal(GamePlayer.MAX_PLAYER_LIFE, d.Player.Life);
				Assert.Equal(Game.GameState.Inn, d.Game.state);

				// A bonus picked up stays gone when the map is set up again.
				d.Game.state = Game.GameState.World;
				d.Place(1, 30, 20);
				Talk(d, 11, 1, 0);
				// Talking to NPC 11 on map 1 added 100 money.
				Assert.Equal(140, d.Player.Money);
				Priv.Call(d.Game, "SetUpMap", 1);
				Assert.Equal((int)GameCharacter.Sta.Invisible, d.NPCs[11].State);

				// Sonic's battles come in order, then the review.
				Assert.Equal(-2, Priv.Call(d.Game, "SonicBattle"));
				// Two identical calls give -2 and then -3, so each call changes state that the
				// next call reads.
				Assert.Equal(-3, Priv.Call(d.Game, "SonicBattle"));
				((int[])d["gameValues"])[1] = 12;
				Assert.Equal(-15, Priv.Call(d.Game, "SonicBattle"));
				((int[])d["gameValues"])[1] = 16;
				Assert.Equal(-19, Priv.Call(d.Game, "SonicBattle"));
				Assert.Equal(-14, Priv.Call(d.Game, "SonicBattle"));
				// Closing the last chat of scene 0 starts the next one.
				d["cutSceneNo"] = 0;
				d["cutSceneCounter"] = 8;
				((int[])d["gameValues"])[1] = 0;
				Talk(d, -1, 1, -1);
				// The talk at page 1 finishes the chat of scene 0; the battle starts and
				// gameValues[1] goes from 0 to 1.
				Assert.Equal(Game.GameState.Battle, d.Game.state);
				Assert.Equal(1, ((int[])d["gameValues"])[1]);
			}
		}
	}
}
