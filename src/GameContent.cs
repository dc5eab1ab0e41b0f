/*
 * Loads a chosen language's item list and vocabulary into static fields that the rest of the game
 * reads. InitialiseContent stores the language and then hands off to a per-language initialiser.
 * The Japanese vocabulary path interleaves verbs, nouns and other words. The custom path reads a
 * text stream of three-line word entries and pads it to Game.MIN_VOCABULARY. InitialiseContent
 * must succeed before Items or Words are used.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace Knuckles
{
	public partial class GameContent
	{
		/// <summary>
		/// Set before dispatch because InitialiseCustom reads it to decide whether to parse a
		/// stream, then may rewrite it to Custom.
		/// </summary>
		private static Game.Lang language;

		/// <summary>
		/// Kept equal to the length of its matching array by each initialiser that fills that
		/// array.
		/// </summary>
		private static int noItems = 0;
		private static int noWords = 0;

		public static Item[] Items;
		public static Word[] Words;

		/// <summary>
		/// Taken from the first line of a custom vocabulary stream.
		/// </summary>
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

		/// <summary>
		/// Rows of romaji (column 0) and the forms ToRoumaji turns into it: hiragana, katakana and
		/// the other common romaji spelling (or the romaji itself where there is none).
		/// </summary>
		private static string[,] kanaRelationship = {
			{"a", "あ", "ア", "a"}, {"e", "え", "エ", "e"}, {"i", "い", "イ", "i"}, {"o", "お", "オ", "o"},
			{"u", "う", "ウ", "u"}, {"n", "ん", "ン", "n"}, {"ha", "は", "ハ", "ha"}, {"he", "へ", "ヘ", "he"},
			{"hi", "ひ", "ヒ", "hi"}, {"ho", "ほ", "ホ", "ho"}, {"fu", "ふ", "フ", "hu"}, {"ka", "か", "カ", "ka"},
			{"ke", "け", "ケ", "ke"}, {"ki", "き", "キ", "ki"}, {"ko", "こ", "コ", "ko"}, {"ku", "く", "ク", "ku"},
			{"ma", "ま", "マ", "ma"}, {"me", "め", "メ", "me"}, {"mi", "み", "ミ", "mi"}, {"mo", "も", "モ", "mo"},
			{"mu", "む", "ム", "mu"}, {"na", "な", "ナ", "na"}, {"ne", "ね", "ネ", "ne"}, {"ni", "に", "ニ", "ni"},
			{"no", "の", "ノ", "no"}, {"nu", "ぬ", "ヌ", "nu"}, {"ra", "ら", "ラ", "ra"}, {"re", "れ", "レ", "re"},
			{"ri", "り", "リ", "ri"}, {"ro", "ろ", "ロ", "ro"}, {"ru", "る", "ル", "ru"}, {"sa", "さ", "サ", "sa"},
			{"se", "せ", "セ", "se"}, {"shi", "し", "シ", "si"}, {"so", "そ", "ソ", "so"}, {"su", "す", "ス", "su"},
			{"ta", "た", "タ", "ta"}, {"te", "て", "テ", "te"}, {"chi", "ち", "チ", "ti"}, {"to", "と", "ト", "to"},
			{"tsu", "つ", "ツ", "tu"}, {"wa", "わ", "ワ", "wa"}, {"wo", "を", "ヲ", "wo"}, {"ya", "や", "ヤ", "ya"},
			{"yo", "よ", "ヨ", "yo"}, {"yu", "ゆ", "ユ", "yu"}, {"ba", "ば", "バ", "ba"}, {"be", "べ", "ベ", "be"},
			{"bi", "び", "ビ", "bi"}, {"bo", "ぼ", "ボ", "bo"}, {"bu", "ぶ", "ブ", "bu"}, {"da", "だ", "ダ", "da"},
			{"de", "で", "デ", "de"}, {"do", "ど", "ド", "do"}, {"ga", "が", "ガ", "ga"}, {"ge", "げ", "ゲ", "ge"},
			{"gi", "ぎ", "ギ", "gi"}, {"go", "ご", "ゴ", "go"}, {"gu", "ぐ", "グ", "gu"}, {"ji", "じ", "ジ", "zi"},
			{"pa", "ぱ", "パ", "pa"}, {"pe", "ぺ", "ペ", "pe"}, {"pi", "ぴ", "ピ", "pi"}, {"po", "ぽ", "ポ", "po"},
			{"pu", "ぷ", "プ", "pu"}, {"za", "ざ", "ザ", "za"}, {"ze", "ぜ", "ゼ", "ze"}, {"zo", "ぞ", "ゾ", "zo"},
			{"zu", "ず", "ズ", "zu"}, {"bya", "びゃ", "ビャ", "bya"}, {"byo", "びょ", "ビョ", "byo"}, {"byu", "びゅ", "ビュ", "byu"},
			{"cha", "ちゃ", "チャ", "tya"}, {"cho", "ちょ", "チョ", "tyo"}, {"chu", "ちゅ", "チュ", "tyu"}, {"gya", "ぎゃ", "ギャ", "gya"},
			{"gyo", "ぎょ", "ギョ", "gyo"}, {"gyu", "ぎゅ", "ギュ", "gyu"}, {"hya", "ひゃ", "ヒャ", "hya"}, {"hyo", "ひょ", "ヒョ", "hyo"},
			{"hyu", "ひゅ", "ヒュ", "hyu"}, {"ja", "じゃ", "ジャ", "zya"}, {"jo", "じょ", "ジョ", "zyo"}, {"ju", "じゅ", "ジュ", "zyu"},
			{"kya", "きゃ", "キャ", "kya"}, {"kyo", "きょ", "キョ", "kyo"}, {"kyu", "きゅ", "キュ", "kyu"}, {"mya", "みゃ", "ミャ", "mya"},
			{"myo", "みょ", "ミョ", "myo"}, {"myu", "みゅ", "ミュ", "myu"}, {"nya", "にゃ", "ニャ", "nya"}, {"nyo", "にょ", "ニョ", "nyo"},
			{"nyu", "にゅ", "ニュ", "nyu"}, {"pya", "ぴゃ", "ピャ", "pya"}, {"pyo", "ぴょ", "ピョ", "pyo"}, {"pyu", "ぴゅ", "ピュ", "pyu"},
			{"rya", "りゃ", "リャ", "rya"}, {"ryo", "りょ", "リョ", "ryo"}, {"ryu", "りゅ", "リュ", "ryu"}, {"sha", "しゃ", "シャ", "sya"},
			{"sho", "しょ", "ショ", "syo"}, {"shu", "しゅ", "シュ", "syu"}, {"っ", "っ", "ッ", "っ"}
		};

		/// <summary>
		///    Initialises content to the selected language.
		/// </summary>
		public static bool InitialiseContent(Game.Lang lang)
		{
			// Must be assigned first, since the custom initialiser branches on this field rather
			// than on a parameter.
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

				// A null stream is passed because InitialiseCustom skips parsing here and reuses
				// the existing Words; if Words was never filled, reading Words.Length throws.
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
					// Cancelling the dialog returns false and leaves the earlier content in place.
					if(fd.ShowDialog() == DialogResult.OK)
					{
						try
						{
							// The using block disposes the stream once parsing ends, whether or
							// not parsing succeeded.
							using (Stream strm = fd.OpenFile())
								InitialiseCustom(strm);
						}
						catch
						{
							// Any failure from opening or parsing the file, such as a bad word
							// type or a missing line, surfaces as this single message.
							throw new Exception("Not a valid China Land vocabulary file.");
						}
					}
					else
						return false;
					break;
				default:
					// Languages without a case load nothing and report false.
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


			// CustomContinue keeps the Words array already in memory and only refreshes items and
			// counts.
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
				// A do-while reads at least one entry, so a stream holding only the name line
				// makes ReadLine return null and Enum.Parse throw.
				do
				{
					partialWord = tr.ReadLine();
					// The type line must name a WordTyp member, ignoring case.
					wordTyp = (WordTyp)Enum.Parse(typeof(WordTyp), tr.ReadLine(), true);
					// Translations are comma-separated and trimmed, so "dog, hound" becomes "dog"
					// and "hound".
					translations = (tr.ReadLine()).Split(',');
					for(int j=0; j < translations.Length; j++)
					{
						translations[j] = translations[j].Trim();
					}
					wordList.Add(new Word(partialWord, translations, wordTyp));
					i++;
				} while(tr.Peek() > -1);

				// Pad extra entries
				for(;i<Game.MIN_VOCABULARY; i++)
				{
					wordList.Add(new Word("???", new string[] {"???"},
								   WordTyp.Other));
				}
				tr.Close();
				Words = (Word[])wordList.ToArray(typeof(Word));
			}

			noWords = Words.Length;


			// CustomReload and Custom end up stored as Custom, while German keeps its own value.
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

			// The merged array holds every word exactly once, so the loop below fills every slot.
			noWords = verbs.Length + nouns.Length + adjEtc.Length;

			Word[] words = new Word[noWords];
			int category;
			int nextVerb;
			int nextNoun;
			// category starts at 2 so the first increment wraps it to 0. The order is verb, noun,
			// other; for example 2 verbs, 3 nouns and 1 other give V N O V N N.
			category = 2;
			nextVerb = 0;
			nextNoun = 0;
			int nextOther = 0;
			// Each slot cycles through verb, noun, other. When the current list is used up, i--
			// retries the same slot with the next category. For example, 1 verb, 3 nouns and 0
			// others give V N N N.
			for(int i=0; i<noWords; i++)
			{
				if(category == 2)
					category = 0;
				else
					category++;

				if(category == 0 && nextVerb < verbs.Length)
				{
					words[i] = verbs[nextVerb];
					nextVerb++;
					continue;
				}

				if(category == 1 && nextNoun < nouns.Length)
				{
					words[i] = nouns[nextNoun];
					nextNoun++;
					continue;
				}

				if(category == 2 && nextOther < adjEtc.Length)
				{
					words[i] = adjEtc[nextOther];
					nextOther++;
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
