/*
 * Loads the Japanese content and checks kanji readings, the kanji count and the rules ToRoumaji
 * applies to kana and roumaji.
 */
namespace Knuckles.Tests
{
	using Xunit;

	public class KanaTests
	{
		[Fact]
		public void KanjiReadingIsAcceptedInKanaAndInTheOtherSpelling()
		{
			GameContent.InitialiseContent(Game.Lang.Japanese);
			Character car = GameContent.Kanji[32];
			Assert.Equal("car", car.CoreMeanings[0]);
			string reading = GameContent.ToRoumaji(car.OnReadings[0]);
			Assert.Equal(reading, GameContent.ToRoumaji("しゃ"));
			Assert.Equal(reading, GameContent.ToRoumaji("sya"));
			Assert.True(GameContent.NoKanji >= 200);
			Assert.False(GameContent.Kanji[4].HasKunReadings);
		}

		[Fact]
		public void ToRoumajiRules()
		{
			Assert.Equal("katakana", GameContent.ToRoumaji("カタカナ"));
			// A spelling such as situ becomes shitsu, a small tsu doubles the next consonant, and
			// characters with no rule pass through unchanged.
			Assert.Equal("shitsu", GameContent.ToRoumaji("situ"));
			Assert.Equal("gakkou", GameContent.ToRoumaji("がっこう"));
			Assert.Equal("x!", GameContent.ToRoumaji("x!"));
		}
	}
}
