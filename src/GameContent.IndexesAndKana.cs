namespace Knuckles
{
	/// <summary>
	/// Contains static information about the game content.
	/// </summary>
	public partial class GameContent
	{
		/// <summary>
		/// Gets the number of word models in the game.
		/// </summary>
		public static int NoWords { get { return noWords; } }
		
		/// <summary>
		/// Gets the number of katakana in the game.
		/// </summary>
		public static int NoKatakana { get { return noKatakana; } }
		
		/// <summary>
		/// Gets the number of hiragana in the game.
		/// </summary>
		public static int NoHiragana { get { return noHiragana; } }
		
		/// <summary>
		/// Gets the number of katakana combinations in the game.
		/// </summary>
		public static int NoKatakanaComb { get { return noKatakanaComb; } }
		
		/// <summary>
		/// Gets the number of hiragana combinations in the game.
		/// </summary>
		public static int NoHiraganaComb { get { return noHiraganaComb; } }
		
		/// <summary>
		/// Gets the number of kanji in the game.
		/// </summary>
		public static int NoKanji { get { return noKanji; } }
		
		/// <summary>
		/// Gets the index in the Words array of the specified word.
		/// </summary>
		/// <param name="word">The word whose index in the Words array to return.</param>
		/// <returns>The index in the Words array of the specified word.</returns>
		public static int IndexOfWord( Word word )
		{
			// Matching is by reference, not by any Equals override, so only the exact instance
			// stored in Words is found; an equal copy gives -1.
			for ( int i = 0; i < Words.Length; i++ )
			{
				if ( Words[i] == word )
				{
					return i;
				}
			}
			
			// -1 means the word is not in the array, including when word is null and no element is
			// null. The loop throws if Words has not been initialised.
			return -1;
		}
		
		/// <summary>
		/// Gets the index in the Katakana array of the specified katakana.
		/// </summary>
		/// <param name="katakana">The katakana whose index in the Katakana array to return.</param>
		/// <returns>The index in the Katakana array of the specified katakana.</returns>
		public static int IndexOfKatakana( Kana katakana )
		{
			for ( int i = 0; i < Katakana.Length; i++ )
			{
				// Reference comparison, as in IndexOfWord: only the instance held in Katakana
				// matches, not a hiragana Kana built from the same syllable.
				if ( Katakana[i] == katakana )
				{
					return i;
				}
			}
			
			return -1;
		}
		
		/// <summary>
		/// Gets the index in the Hiragana array of the specified hiragana.
		/// </summary>
		/// <param name="hiragana">The hiragana whose index in the Hiragana array to return.</param>
		/// <returns>The index in the Hiragana array of the specified hiragana.</returns>
		public static int IndexOfHiragana( Kana hiragana )
		{
			for ( int i = 0; i < Hiragana.Length; i++ )
			{
				// Hiragana and Katakana hold separate instances built from the same syllables, so
				// a katakana never matches here.
				if ( Hiragana[i] == hiragana )
				{
					return i;
				}
			}
			
			return -1;
		}
		
		/// <summary>
		/// Gets the index in the KatakanaComb array of the specified katakana combination.
		/// </summary>
		/// <param name="katakanaComb">The katakana combination whose index in the
		/// KatakanaComb array to return.</param>
		/// <returns>The index in the KatakanaComb array of the specified katakana combination.</returns>
		public static int IndexOfKatakanaComb( Kana katakanaComb )
		{
			for ( int i = 0; i < KatakanaComb.Length; i++ )
			{
				// Only instances created by InitialiseKanaComb can match, by reference.
				if ( KatakanaComb[i] == katakanaComb )
				{
					return i;
				}
			}
			
			return -1;
		}
		
		/// <summary>
		/// Gets the index in the HiraganaComb array of the specified hiragana combination.
		/// </summary>
		/// <param name="hiraganaComb">The hiragana combination whose index in the
		/// HiraganaComb array to return.</param>
		/// <returns>The index in the HiraganaComb array of the specified hiragana combination.</returns>
		public static int IndexOfHiraganaComb( Kana hiraganaComb )
		{
			for ( int i = 0; i < HiraganaComb.Length; i++ )
			{
				if ( HiraganaComb[i] == hiraganaComb )
				{
					return i;
				}
			}
			
			return -1;
		}
		
		/// <summary>
		/// Gets the index in the Kanji array of the specified kanji.
		/// </summary>
		/// <param name="kanji">The kanji whose index in the Kanji array to return.</param>
		/// <returns>The index in the Kanji array of the specified kanji.</returns>
		public static int IndexOfKanji( Character kanji )
		{
			for ( int i = 0; i < Kanji.Length; i++ )
			{
				// Reference comparison against the stored Character instances; returns -1 if
				// absent.
				if ( Kanji[i] == kanji )
				{
					return i;
				}
			}
			
			return -1;
		}
		
		/// <summary>
		/// Gets the number of items in the game.
		/// </summary>
		public static int NoItems { get { return noItems; } }
		
		/// <summary>
		/// Initialises the Katakana and Hiragana arrays.
		/// </summary>
		private static void InitialiseKana()
		{
			// Each entry gives both the romanised reading and the name suffix, so "ka" yields
			// "hiragana_ka" and "katakana_ka". Entries must stay unique, or two Kana share a name.
			// The order here sets every index that IndexOfHiragana and IndexOfKatakana return, so
			// reordering shifts the index of every later entry.
			string[] kanaStrings = { "a", "e", "i", "o", "u", "n", "ha", "he", "hi", "ho", "fu", "ka", "ke",
				"ki", "ko", "ku", "ma", "me", "mi", "mo", "mu", "na", "ne", "ni", "no", "nu", "ra", "re",
				"ri", "ro", "ru", "sa", "se", "shi", "so", "su", "ta", "te", "chi", "to", "tsu", "wa", "wo",
				"ya", "yo", "yu", "ba", "be", "bi", "bo", "bu", "da", "de", "do", "ga", "ge", "gi", "go",
				"gu", "ji", "pa", "pe", "pi", "po", "pu", "za", "ze", "zo", "zu"};
			
			// Counts come from the list length, 69 entries, so adding a syllable updates
			// NoHiragana and NoKatakana with no other change.
			noHiragana = kanaStrings.Length;
			Hiragana = new Kana[noHiragana];
			
			for ( int i = 0; i < noHiragana; i++ )
			{
				Hiragana[i] = new Kana( "hiragana_" + kanaStrings[i], kanaStrings[i] );
			}
			
			// Both scripts use the same list, so index i names the same syllable in Hiragana and
			// Katakana.
			noKatakana = kanaStrings.Length;
			Katakana = new Kana[noKatakana];
			
			for ( int i = 0; i < noKatakana; i++ )
			{
				Katakana[i] = new Kana( "katakana_" + kanaStrings[i], kanaStrings[i] );
			}
		}
		
		/// <summary>
		/// Initialises the KatakanaComb and HiraganaComb arrays.
		/// </summary>
		private static void InitialiseKanaComb()
		{
			// The order fixes the indices in HiraganaComb and KatakanaComb, and names take the
			// form "hiraganaComb_kya".
			string[] kanaCombStrings = { "bya", "byo", "byu", "cha", "cho", "chu", "gya", "gyo", "gyu",
				"hya", "hyo", "hyu", "ja", "jo", "ju", "kya", "kyo", "kyu", "mya", "myo", "myu", "nya",
				"nyo", "nyu", "pya", "pyo", "pyu", "rya", "ryo", "ryu", "sha", "sho", "shu" };
			
			noHiraganaComb = kanaCombStrings.Length;
			HiraganaComb = new Kana[noHiraganaComb];
			
			for ( int i = 0; i < noHiraganaComb; i++ )
			{
				HiraganaComb[i] = new Kana( "hiraganaComb_" + kanaCombStrings[i], kanaCombStrings[i] );
			}
			
			// Both comb arrays share the list, so they have the same length of 33 and are aligned
			// by index.
			noKatakanaComb = kanaCombStrings.Length;
			KatakanaComb = new Kana[noKatakanaComb];
			
			for ( int i = 0; i < noKatakanaComb; i++ )
			{
				KatakanaComb[i] = new Kana( "katakanaComb_" + kanaCombStrings[i], kanaCombStrings[i] );
			}
		}
	}
}
