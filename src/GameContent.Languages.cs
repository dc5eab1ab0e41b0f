/*
 * Maps the language enum to stable integer codes and back, and gives a display name for each
 * language. The custom language's name comes from a static field set by SetLanguageName. ToRoumaji
 * rewrites kana as roumaji using the static kanaRelationship table. It matches the longest table
 * entry at each position, then expands each small tsu (U+3063) into a doubled consonant.
 */
using System;

namespace Knuckles
{
    public partial class GameContent
    {
        /// <summary>
        /// Unlisted enum values give -1, which the int overload below turns back into Japanese
        /// rather than failing.
        /// </summary>
        public static int Language(Game.Lang language)
        {
            switch (language)
            {
                case Game.Lang.Japanese:
                    return 0;

                case Game.Lang.Indonesian:
                    return 1;

                case Game.Lang.JapaneseVocab:
                    return 2;

                case Game.Lang.German:
                    return 3;

                case Game.Lang.Custom:
                    return 4;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Any code outside 0 to 4, including -1, falls back to Japanese.
        /// </summary>
        public static Game.Lang Language(int language)
        {
            switch (language)
            {
                case 0:
                    return Game.Lang.Japanese;

                case 1:
                    return Game.Lang.Indonesian;

                case 2:
                    return Game.Lang.JapaneseVocab;

                case 3:
                    return Game.Lang.German;

                case 4:
                    return Game.Lang.Custom;
                default:
                    return Game.Lang.Japanese;
            }
        }

        /// <summary>
        /// JapaneseVocab shares the Japanese name. Custom returns whatever SetLanguageName last
        /// stored, which may be null.
        /// </summary>
        public static string LanguageName(Game.Lang language)
        {
            switch (language)
            {
                case Game.Lang.Japanese:
                case Game.Lang.JapaneseVocab:
                    return "Japanese";

                case Game.Lang.Indonesian:
                    return "Indonesian";

                case Game.Lang.German:
                    return "German";

                case Game.Lang.Custom:
                    return languageName;

                default:
                    return "Unknown";
            }
        }

        public static void SetLanguageName(string lang)
        {
            languageName = lang;
        }

        public static string ToRoumaji(string word)
        {
            string returnWord = "";

            int longestMatch, longestMatchRow, i, k;

            while (word.Length > 0)
            {
                longestMatch = 0;
                longestMatchRow = -1;

                // Column 0 of each row is the roumaji output and columns 1 to 3 are the spellings
                // that match. The break stops at a row's first spelling that beats the current
                // best.
                for (i = 0; i < kanaRelationship.GetLength(0); i++)
                {
                    for (k = 1; k < 4; k++)
                    {
                        if (word.StartsWith(kanaRelationship[i, k]) && kanaRelationship[i, k].Length > longestMatch) 
                        {
                            longestMatchRow = i;
                            longestMatch = kanaRelationship[i, k].Length;
                            break;
                        }
                    }
                }

                // A character that matches no entry is copied unchanged, so the loop always uses
                // up at least one character.
                if (longestMatch == 0) 
                {
                    returnWord += word.Substring(0, 1);
                    word = word.Substring(1);
                }
                else 
                {
                    returnWord += kanaRelationship[longestMatchRow, 0];
                    word = word.Substring(longestMatch);
                }
            }

            Console.WriteLine(returnWord);

            int pos;
            // Each pass removes one small tsu, so the loop ends.
            while((pos = returnWord.IndexOf('\u3063')) >= 0)
            {
                if (pos == returnWord.Length - 1)
                {
                    returnWord = returnWord.Remove(pos, 1) + "t";
                }
                else
                {
                    // The small tsu is dropped and the next character doubled, so small tsu
                    // followed by "ka" becomes "kka". At the end of the string it becomes "t"
                    // instead.
                    returnWord = returnWord.Substring(0, pos) + returnWord.Substring(pos + 1, 1) + returnWord.Substring(pos + 1);
                }
            }
            Console.WriteLine(returnWord);

            return returnWord;
        }

        public static int KanjiDifficulty
        {
            get { return kanjiDifficulty; }
            set { kanjiDifficulty = value; }
        }
    }
}
