using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace Knuckles
{
	public partial class GameContent
	{
		private static Game.Lang language;

		private static int noItems = 0;
		private static int noWords = 0;

		public static Item[] Items;
		public static Word[] Words;

		private static string languageName;

		private static int kanjiDifficulty;
		private static int noKatakana;
		private static int noHiragana;
		private static int noKatakanaComb;
		private static int noHiraganaComb;
		private static int noKanji;
		public static Kana[] Katakana;
		public static Kana[] Hiragana;
		public static Kana[] KatakanaComb;
		public static Kana[] HiraganaComb;
		public static Character[] Kanji;

		/// <summary>
		/// What the player knows before a Japanese game: no kana (0 in a save) or all kana.
		/// </summary>
		public enum JapaneseTyp { Clueless, KnowAllKana };

		public static JapaneseTyp JapaneseType;

		private static string[,] kanaRelationship;

		/// <summary>
		///    Initialises content to the selected language.
		/// </summary>
		public static bool InitialiseContent(Game.Lang lang)
		{
			language = lang;
			switch(language)
			{
				case Game.Lang.Japanese:
					InitialiseJapanese();
					break;

				case Game.Lang.JapaneseVocab:
					InitialiseJapaneseVocab();
					break;

				case Game.Lang.Indonesian:
					InitialiseIndonesian();
					break;

				case Game.Lang.German:
					InitialiseCustom(
							typeof(GameContent).Assembly.GetManifestResourceStream("Knuckles.German.clv"));
					break;

				case Game.Lang.CustomContinue:
					InitialiseCustom(null);
					break;

				case Game.Lang.Custom:
				case Game.Lang.CustomReload:
					OpenFileDialog fd = new OpenFileDialog();
					fd.InitialDirectory = ".";
					fd.Filter = "China Land Vocabulary files (*.clv)|*.clv|All files (*.*)|*.*" ;
					fd.FilterIndex = 1 ;
					fd.RestoreDirectory = true;
					fd.FileName = "ChinaVocab01";
					if(fd.ShowDialog() == DialogResult.OK)
					{
						try
						{
							InitialiseCustom(fd.OpenFile());
						}
						catch
						{
							throw new Exception("Not a valid China Land vocabulary file.");
						}
					}
					else
						return false;
					break;
				default:
					return false;
			}
			return true;
		}

		private static void InitialiseCustom(Stream strm)
		{
			// Content

			Items = new Item[] {
				new Item("Don't Cry", "Recovers a moderate amount " +
						 "of HP", 10),
				new Item("Hello Sadness", "Recovers a large amount " +
						 "of HP", 40),
				new Item("Destiny", "Recovers all HP", 160),
				new Item("Revolution", "Brings user back to life " +
						 "upon death", 5000)
			};

			noItems = Items.Length;


			// CustomContinue passes a null stream and keeps the Words already loaded, so Words
			// must have been set by an earlier load.
			if(language != Game.Lang.CustomContinue)
			{
				// Set Words using contents of strm

				ArrayList wordList = new ArrayList();
				wordList.Clear();
				TextReader tr = new StreamReader(strm);
				languageName = tr.ReadLine();
				int i = 0;
				string partialWord;
				WordTyp wordTyp;
				string[] translations;
				// The file holds a name line, then three-line records: the word, a WordTyp name
				// (any case), and comma-separated translations. A missing line gives null and the
				// parse or split fails.
				do
				{
					partialWord = tr.ReadLine();
					wordTyp = (WordTyp)Enum.Parse(typeof(WordTyp), tr.ReadLine(), true);
					translations = (tr.ReadLine()).Split(',');
					for(int j=0; j < translations.Length; j++)
					{
						translations[j] = translations[j].Trim();
					}
					wordList.Add(new Word(partialWord, translations, wordTyp));
					i++;
				} while(tr.Peek() > -1);

				// Pad extra entries
				for(;i<700; i++)
				{
					wordList.Add(new Word("???", new string[] {"???"},
								   WordTyp.Other));
				}
				tr.Close();
				Words = (Word[])wordList.ToArray(typeof(Word));
			}

			noWords = Words.Length;


			// Every custom variant except German is treated as Custom from this point on.
			if(language != Game.Lang.German)
				language = Game.Lang.Custom;
		}

		private static void InitialiseJapanese()
		{
			Items = new Item[] {
				new Item("Don't Cry", "Recovers a moderate amount " +
					"of HP", 10),
				new Item("Hello Sadness", "Recovers a large amount " +
					"of HP", 40),
				new Item("Destiny", "Recovers all HP", 160),
				new Item("Revolution", "Brings user back to life " +
						"upon death", 5000)
			};

			noItems = Items.Length;


			InitialiseKana();
			InitialiseKanaComb();
			InitialiseKanji();
		}

		private static void InitialiseJapaneseVocab()
		{
			Items = new Item[] {
				new Item("Don't Cry", "Recovers a moderate amount " +
					"of HP", 10),
				new Item("Hello Sadness", "Recovers a large amount " +
					"of HP", 40),
				new Item("Destiny", "Recovers all HP", 160),
				new Item("Revolution", "Brings user back to life " +
						"upon death", 5000)
			};

			noItems = Items.Length;


			// Tweakable: proportions of words

			Word[] verbs = JapaneseVocabVerbs();
			Word[] nouns = JapaneseVocabNouns();
			Word[] adjEtc = JapaneseVocabOther();

			noWords = verbs.Length + nouns.Length + adjEtc.Length;

			Word[] words = new Word[noWords];
			int k;
			int l;
			int m;
			// k starts at 2 so the first increment wraps it to 0. The order is verb, noun, other;
			// for example 2 verbs, 3 nouns and 1 other give V N O V N N.
			k = 2;
			l = 0;
			m = 0;
			int n = 0;
			for(int i=0; i<noWords; i++)
			{
				if(k == 2)
					k = 0;
				else
					k++;

				if(k == 0 && l < verbs.Length)
				{
					words[i] = verbs[l];
					l++;
					continue;
				}

				if(k == 1 && m < nouns.Length)
				{
					words[i] = nouns[m];
					m++;
					continue;
				}

				if(k == 2 && n < adjEtc.Length)
				{
					words[i] = adjEtc[n];
					n++;
					continue;
				}


				// If we get to here, this list is used up; try the next one
				i--;
				continue;
			}

			Words = words;
		}
	}
}
