/*
 * Opens the player menu in a running game through GameDriver and checks item use, the life cap, an
 * item that only works in battle, and the word list pages. Press holds the given keys for one
 * frame, and Press with no keys releases them all.
 */
namespace Knuckles.Tests
{
	using Xunit;

	public class MenuTests
	{
		private static void Press(GameDriver d, params string[] keys)
		{
			d.Keys(keys);
			d.Frames(1);
		}

		[Fact]
		public void MenuOpensUsesAnItemAndGoesBack()
		{
			using (GameDriver d = new GameDriver(Game.Lang.German))
			{
				d.Frames(1);
				d.Place(1, 30, 20);
				Press(d, "Escape");
				Assert.Equal(Game.GameState.PlayerMenu, d.Game.state);
				Press(d);
				d.Player.Life = 500;
				d.Player.Items[0] = 1;
				Press(d, "EnterSpace");
				Press(d, "EnterSpace");
				// The first item raised life from 500 to 700 and was used up.
				Assert.Equal(700, d.Player.Life);
				Assert.Equal(0, d.Player.Items[0]);
				Press(d, "Escape");
				Press(d, "Escape");
				Assert.Equal(Game.GameState.World, d.Game.state);
			}
		}

		[Fact]
		public void MenuRules()
		{
			using (GameDriver d = new GameDriver(Game.Lang.German))
			{
				d.Frames(1);
				d.Place(1, 30, 20);
				Press(d, "Escape");
				Press(d, "EnterSpace");
				// Life never goes above the most.
				d.Player.Life = 900;
				d.Player.Items[1] = 1;
				Press(d, "Down");
				Press(d, "EnterSpace");
				Assert.Equal(GamePlayer.MAX_PLAYER_LIFE, d.Player.Life);
				// Revolution only works in battle.
				d.Player.Items[3] = 1;
				Press(d, "Down");
				Press(d, "Down");
				Press(d, "EnterSpace");
				Assert.Equal(1, d.Player.Items[3]);
				// The word list pages stop at the last page.
				Press(d, "Escape");
				d.Player.NoWordsEncountered = 10;
				Press(d, "Down");
				Press(d, "EnterSpace");
				Press(d, "Right");
				Press(d, "Right");
				// With 10 words the last page is 1, so the second Right stays there.
				Assert.Equal(1, d["menuPage"]);
				Press(d, "Left");
				Press(d, "Left");
				Assert.Equal(0, d["menuPage"]);
			}
		}
	}
}
