/*
 * Loads every picture the game draws and asserts that none comes back null: tiles, characters,
 * chat faces, map backgrounds, battle frames, kana and kanji. Battle frames are checked for an
 * Indonesian and a Japanese battle, and the kana and kanji come from the Japanese content loaded
 * last. A second test loads the German word list and checks its first word and its size.
 */
namespace Knuckles.Tests
{
	using System.Drawing;
	using Xunit;
	using Typ = Knuckles.GameCharacter.Typ;
	using Sta = Knuckles.GameCharacter.Sta;
	using Dir = Knuckles.GameCharacter.Dir;

	public class ResourceTests
	{
		[Fact]
		public void GameLoadersFindEveryPicture()
		{
			GameTile.InitialiseTiles();
			GameCharacter.InitialiseCharacters();
			for (int i = 1; i <= 271; i++)
				Assert.NotNull(GameTile.ShowTile(i));
			foreach (Typ type in System.Enum.GetValues(typeof(Typ)))
				Assert.NotNull(new GameCharacter(0, 0, type, Sta.Standing, Dir.Left).Show());
			for (int n = 0; n < 10; n++)
				Assert.NotNull(Game.LoadFrameTransparent("chat" + new string[] { "Knuckles", "KnucklesHappy", "KnucklesAngry", "ChinaKnuckles", "ChinaKnucklesHappy", "ChinaKnucklesAngry", "Sonic", "SonicFist", "SonicSelf", "SonicWhatever" }[n]));
			for (int map = 1; map <= 75; map++)
			{
				string bg = GameMap.OriginalBG(map);
				// Maps with no background give null and are skipped; the others must exist as
				// resources named with the Knuckles prefix.
				if (bg != null)
					Assert.NotNull(typeof(Game).Assembly.GetManifestResourceStream("Knuckles." + bg));
			}

			foreach (Game.Lang lang in new Game.Lang[] { Game.Lang.Indonesian, Game.Lang.Japanese })
			{
				// The static kana setting is fixed before each load, so the content does not
				// depend on a value an earlier test left.
				GameContent.JapaneseType = GameContent.JapaneseTyp.Clueless;
				GameContent.InitialiseContent(lang);
				GamePlayer player = new GamePlayer(0, 0, Typ.Knuckles, Sta.Standing, Dir.Down, lang);
				GameBattle battle = new GameBattle(player, lang, 2);
				for (int i = 0; i < battle.framesText.Length; i++)
					Assert.NotNull(battle.framesText[i]);
				// LoadFrameTransparent is static, so Priv is given the GameBattle type and invokes
				// the method with no instance.
				foreach (string field in new string[] { "deathFiles", "healFiles" })
					foreach (string name in (string[])Priv.Get(battle, field))
						Assert.NotNull(Priv.Call(typeof(GameBattle), "LoadFrameTransparent", name));
				foreach (string[] attack in (string[][])Priv.Get(battle, "attackFiles"))
					foreach (string name in attack)
						Assert.NotNull(Priv.Call(typeof(GameBattle), "LoadFrameTransparent", name));
			}
			foreach (Kana[] kana in new Kana[][] { GameContent.Hiragana, GameContent.Katakana, GameContent.HiraganaComb, GameContent.KatakanaComb })
				foreach (Kana k in kana)
					Assert.NotNull(Kana.LoadKanaTransparent(k.Appearance));
			foreach (Character kanji in GameContent.Kanji)
				Assert.NotNull(Character.LoadCharacterTransparent(kanji.Appearance));
		}

		[Fact]
		public void GermanListLoadsWithItsWordsAndTypes()
		{
			Assert.True(GameContent.InitialiseContent(Game.Lang.German));
			Assert.Equal("German", GameContent.LanguageName(Game.Lang.German));
			Word dog = GameContent.Words[0];
			Assert.Equal("dog", dog.Lang1);
			Assert.Equal(WordTyp.Noun, dog.Type);
			Assert.Equal(new string[] { "Hund", "der Hund" }, dog.Lang2);
			int real = 0;
			// Entries whose Lang1 is ??? are left out of the count.
			foreach (Word w in GameContent.Words)
				if (w.Lang1 != "???") real++;
			Assert.True(real >= 150);
		}
	}
}
