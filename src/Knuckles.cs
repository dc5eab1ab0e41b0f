/*
 * Defines two enums: CharacterTyp names kana and kanji character kinds, and WordTyp names word
 * classes and script or reading kinds for Japanese and Korean.
 */
namespace Knuckles
{
	public enum CharacterTyp { Katakana, Hiragana, KatakanaComb, HiraganaComb, KanjiCore, KanjiOn, KanjiKun };
	/// <summary>
	/// Members take implicit integer values from zero in declaration order, so inserting or
	/// reordering one shifts the numbers of every member after it.
	/// </summary>
	public enum WordTyp { Adjective, Verb, Adverb, Noun, Auxiliary, Conjunction, Imperative, Copula, Demonstrative, Determiner, 
						  Exclamation, Idiom, Interrogative, Modal, Marker, Name, Numeral, Participle, Particle, Preposition, 
						  Other, Pronoun, Quantifier, Phatic, Kanji_ON, Kanji_KUN, Core_Meaning, Proper_Noun, Hiragana, Katakana, 
						  Compound, Meaning, Katakana_EX, Hiragana_EX, Reading, Identity, Hangul, Jamo, Hanja, Vowel, Consonant };
}
