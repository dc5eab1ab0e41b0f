/*
 * Checks the movement patterns of character types, the screen position of an invisible NPC, and
 * the conversion between languages and their numbers.
 */
namespace Knuckles.Tests
{
	using Xunit;
	using Typ = Knuckles.GameCharacter.Typ;
	using Sta = Knuckles.GameCharacter.Sta;
	using Dir = Knuckles.GameCharacter.Dir;

	public class GameRulesTests
	{
		[Fact]
		public void WalkingNpcsWanderAnyWayAndLeftRightChaoOnlySideways()
		{
			// Walking NPCs of these types get a pattern with all four directions. A left-right
			// type gets only L and R even when standing, and a rock gets only S.
			Assert.Equal("UDLRSSWWWWWW", new GameNPC(0, 0, Typ.Chao, Sta.Walking, Dir.Down).MovementString);
			Assert.Equal("UDLRSSWWWWWW", new GameNPC(0, 0, Typ.HeroChao, Sta.Walking, Dir.Down).MovementString);
			Assert.Equal("LRSSWWWWWWW", new GameNPC(0, 0, Typ.LeftRightChaoPink, Sta.Standing, Dir.Left).MovementString);
			Assert.Equal("S", new GameNPC(0, 0, Typ.ObjectRock01, Sta.Standing, Dir.Up).MovementString);
		}

		[Fact]
		public void InvisibleNpcIsPlacedWithoutAFrame()
		{
			GameNPC npc = new GameNPC(100, 0, Typ.Chao, Sta.Invisible, Dir.Down);
			npc.CalcScreenX(0, 200, 28, 32, Game.SCREEN_WIDTH);
			// 200 + 100 + 2 + 19 / 2 = 311, since integer division rounds 19 / 2 down to 9.
			Assert.Equal(200 + 100 + 2 + (19 / 2), npc.ScreenX);
		}

		[Fact]
		public void LanguageNumbersRoundTrip()
		{
			foreach (Game.Lang lang in new Game.Lang[] { Game.Lang.Japanese, Game.Lang.Indonesian, Game.Lang.JapaneseVocab, Game.Lang.German, Game.Lang.Custom })
				Assert.Equal(lang, GameContent.Language(GameContent.Language(lang)));
			Assert.Equal(Game.Lang.Japanese, GameContent.Language(9));
		}
	}
}
