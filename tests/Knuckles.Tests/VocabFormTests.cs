namespace Knuckles.Tests
{
	using System.Collections;
	using System.IO;
	using System.Text;
	using Xunit;

	public class VocabFormTests
	{
		[Fact]
		public void SavedListIsReadBackByTheGamesCustomLoader()
		{
			using (VocabForm form = new VocabForm())
			{
				ArrayList cards = (ArrayList)Priv.Get(form, "cards");
				cards.Clear();
				cards.Add(new Word("dog", new string[] { "Hund", "a,b" }, WordTyp.Noun, false));
				cards.Add(new Word("cat.gif", new string[] { "Katze" }, WordTyp.Noun, true));
				Priv.Set(form, "listName", "Animals");
				MemoryStream saved = new MemoryStream();
				Priv.Call(form, "SaveList", saved);
				string text = Encoding.UTF8.GetString(saved.ToArray());
				Assert.Equal("Animals\ndog\nNoun\nHund, a.b\n|cat.gif\nNoun\nKatze\n", text.Replace("\r", ""));

				Priv.Call(typeof(GameContent), "InitialiseCustom", new MemoryStream(saved.ToArray()));
				Assert.Equal("dog", GameContent.Words[0].Lang1);
				Assert.Equal(new string[] { "Hund", "a.b" }, GameContent.Words[0].Lang2);
				Assert.True(GameContent.Words[1].ImageCard);
				Assert.Equal(WordTyp.Noun, GameContent.Words[1].Type);
			}
		}

		[Fact]
		public void ImageCardLineIsMarkedAndMissingPictureLooksUnderImages()
		{
			Word word = new Word("|C:\\pics\\cat.gif", new string[] { "Katze" }, WordTyp.Noun);
			Assert.True(word.ImageCard);
			Assert.Equal("Images\\cat.gif", word.Lang1);
			Assert.Equal("Images\\dog.gif", new Word("|dog.gif", new string[] { "Hund" }, WordTyp.Noun).Lang1);
			Assert.Equal("---", new Word("|---", new string[] { "x" }, WordTyp.Noun).Lang1);
			Word plain = new Word("dog", new string[] { "Hund" }, WordTyp.Noun);
			Assert.False(plain.ImageCard);
			Assert.Equal("dog", plain.Lang1);
		}
	}
}
