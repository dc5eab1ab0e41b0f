/*
 * Builds the fixed list of English nouns paired with romanized Japanese readings, as one part of
 * the partial GameContent class. The single method allocates an array of exactly the needed size
 * and fills every slot by index. Each slot gets a Word made from three things: an English prompt,
 * an array of one or more accepted Japanese readings, and the Noun tag. It then returns the array.
 * Nothing is kept between calls: every call builds a new array and new Word objects, so a caller
 * that changes the result does not affect later calls.
 */
namespace Knuckles
{
    public partial class GameContent
    {
        /// <summary>
        /// Private and static, so only code inside GameContent can call it, and it needs no
        /// instance. It takes no arguments, and the data it returns is the same on every call.
        /// </summary>
        private static Word[] JapaneseVocabNouns()
        {
            // The length 262 is the highest index used below (261) plus one. To add a noun, raise
            // this number and use the next index, 262. Writing to index 262 without raising the
            // length throws IndexOutOfRangeException on the first call. Deleting a line without
            // shrinking the length leaves that slot null, and every caller that walks the array
            // would then meet a null element.
            Word[] resultArray = new Word[262];
            // Every entry has the same shape: the English text, then a new string array of
            // Japanese readings, then WordTyp.Noun. Entries are in no alphabetical or topical
            // order, so a new noun can go at any free index as long as the indices stay 0 to
            // length minus one with no gaps.
            resultArray[0] = new Word("grass", new string[] { "kusa" }, WordTyp.Noun);
            resultArray[1] = new Word("moon", new string[] { "tsuki" }, WordTyp.Noun);
            resultArray[2] = new Word("sound", new string[] { "oto" }, WordTyp.Noun);
            resultArray[3] = new Word("airport", new string[] { "kuukou" }, WordTyp.Noun);
            // English prompts keep normal capitalization: month and weekday names start with a
            // capital, while other nouns are lowercase. All readings are lowercase. Month readings
            // are built as a number followed by "gatsu"; for example, December is juuni (twelve)
            // plus gatsu, giving "juunigatsu". The other months (indices 29, 44, 62, 94, 150) are
            // scattered rather than grouped.
            resultArray[4] = new Word("December", new string[] { "juunigatsu" }, WordTyp.Noun);
            resultArray[5] = new Word("hand", new string[] { "te" }, WordTyp.Noun);
            resultArray[6] = new Word("hope", new string[] { "kibou" }, WordTyp.Noun);
            resultArray[7] = new Word("dress", new string[] { "doresu" }, WordTyp.Noun);
            // Loanword readings such as "wain" and "doresu" are stored in the same plain romanized
            // form as native words. They carry no marker, so nothing in the data separates a
            // borrowed word from a native one.
            resultArray[8] = new Word("wine", new string[] { "wain" }, WordTyp.Noun);
            resultArray[9] = new Word("fire", new string[] { "hi" }, WordTyp.Noun);
            resultArray[10] = new Word("south", new string[] { "minami" }, WordTyp.Noun);
            // The hyphen is a literal character in the stored reading. It stands for a lengthened
            // vowel in loanwords, as in "aisukuri-mu", "erebe-ta-" and "bata-". Native words mark
            // length by doubling the vowel instead, as in "kuukou" and "juugatsu". Both spellings
            // stay exactly as written here, so any code comparing text sees "u-ru" and "uuru" as
            // different strings.
            resultArray[11] = new Word("wool", new string[] { "u-ru" }, WordTyp.Noun);
            resultArray[12] = new Word("love", new string[] { "ai" }, WordTyp.Noun);
            resultArray[13] = new Word("winter", new string[] { "fuyu" }, WordTyp.Noun);
            resultArray[14] = new Word("exit", new string[] { "deguchi" }, WordTyp.Noun);
            resultArray[15] = new Word("spinach", new string[] { "hourensou" }, WordTyp.Noun);
            // Weekday readings share the "youbi" ending: "mokuyoubi" here, "kayoubi" at index 53,
            // and "kin'youbi" at 159. The Friday form also contains an apostrophe.
            resultArray[16] = new Word("Thursday", new string[] { "mokuyoubi" }, WordTyp.Noun);
            // The English prompt itself can contain a hyphen, as in "ice-cream". Prompts are free
            // text, not single dictionary words.
            resultArray[17] = new Word("ice-cream", new string[] { "aisukuri-mu" }, WordTyp.Noun);
            resultArray[18] = new Word("mountain", new string[] { "yama" }, WordTyp.Noun);
            resultArray[19] = new Word("side", new string[] { "gawa" }, WordTyp.Noun);
            resultArray[20] = new Word("lunch", new string[] { "ranchi" }, WordTyp.Noun);
            resultArray[21] = new Word("telephone", new string[] { "denwa" }, WordTyp.Noun);
            resultArray[22] = new Word("meat", new string[] { "niku" }, WordTyp.Noun);
            resultArray[23] = new Word("apple", new string[] { "ringo" }, WordTyp.Noun);
            resultArray[24] = new Word("bread", new string[] { "pan" }, WordTyp.Noun);
            resultArray[25] = new Word("purse", new string[] { "handobaggu" }, WordTyp.Noun);
            // A bracketed note in the English prompt, such as "(restaurant)", tells apart meanings
            // that the bare word would leave open. The note is part of the stored prompt text. The
            // same pattern appears at indices 189, 203 and 228.
            resultArray[26] = new Word("bill (restaurant)", new string[] { "kanjougaki" }, WordTyp.Noun);
            resultArray[27] = new Word("shop", new string[] { "mise" }, WordTyp.Noun);
            resultArray[28] = new Word("dish", new string[] { "sara" }, WordTyp.Noun);
            resultArray[29] = new Word("February", new string[] { "nigatsu" }, WordTyp.Noun);
            resultArray[30] = new Word("hour", new string[] { "jikan" }, WordTyp.Noun);
            resultArray[31] = new Word("teacher", new string[] { "sensei" }, WordTyp.Noun);
            resultArray[32] = new Word("knife", new string[] { "naifu" }, WordTyp.Noun);
            resultArray[33] = new Word("colour", new string[] { "iro" }, WordTyp.Noun);
            resultArray[34] = new Word("spring", new string[] { "haru" }, WordTyp.Noun);
            resultArray[35] = new Word("life", new string[] { "seimei" }, WordTyp.Noun);
            resultArray[36] = new Word("name", new string[] { "namae" }, WordTyp.Noun);
            resultArray[37] = new Word("student", new string[] { "gakusei" }, WordTyp.Noun);
            resultArray[38] = new Word("map", new string[] { "chizu" }, WordTyp.Noun);
            resultArray[39] = new Word("year", new string[] { "nen" }, WordTyp.Noun);
            resultArray[40] = new Word("floor", new string[] { "kai" }, WordTyp.Noun);
            resultArray[41] = new Word("friend", new string[] { "tomodachi" }, WordTyp.Noun);
            resultArray[42] = new Word("language", new string[] { "gengo" }, WordTyp.Noun);
            resultArray[43] = new Word("sister", new string[] { "shimai" }, WordTyp.Noun);
            resultArray[44] = new Word("March", new string[] { "sangatsu" }, WordTyp.Noun);
            // "kado" is also the reading for "turn (curve)" at index 189. Two different English
            // prompts therefore share one reading, and a lookup from Japanese back to English
            // would find both entries.
            resultArray[45] = new Word("door", new string[] { "doa" }, WordTyp.Noun);
            resultArray[46] = new Word("noise", new string[] { "souon" }, WordTyp.Noun);
            resultArray[47] = new Word("businessman", new string[] { "jitsugyouka" }, WordTyp.Noun);
            resultArray[48] = new Word("mistake", new string[] { "ayamari" }, WordTyp.Noun);
            resultArray[49] = new Word("horse", new string[] { "uma" }, WordTyp.Noun);
            resultArray[50] = new Word("water", new string[] { "mizu" }, WordTyp.Noun);
            resultArray[51] = new Word("fashion", new string[] { "fasshon" }, WordTyp.Noun);
            resultArray[52] = new Word("tobacco", new string[] { "tabako" }, WordTyp.Noun);
            resultArray[53] = new Word("Tuesday", new string[] { "kayoubi" }, WordTyp.Noun);
            resultArray[54] = new Word("corner", new string[] { "kado" }, WordTyp.Noun);
            resultArray[55] = new Word("means", new string[] { "shudan" }, WordTyp.Noun);
            resultArray[56] = new Word("tea", new string[] { "ocha" }, WordTyp.Noun);
            resultArray[57] = new Word("umbrella", new string[] { "kasa" }, WordTyp.Noun);
            resultArray[58] = new Word("cinema", new string[] { "eigakan" }, WordTyp.Noun);
            resultArray[59] = new Word("automobile", new string[] { "jidousha" }, WordTyp.Noun);
            resultArray[60] = new Word("egg", new string[] { "tamago" }, WordTyp.Noun);
            resultArray[61] = new Word("program", new string[] { "puroguramu" }, WordTyp.Noun);
            resultArray[62] = new Word("October", new string[] { "juugatsu" }, WordTyp.Noun);
            resultArray[63] = new Word("spoon", new string[] { "supu-n" }, WordTyp.Noun);
            resultArray[64] = new Word("radio", new string[] { "rajio" }, WordTyp.Noun);
            resultArray[65] = new Word("cup", new string[] { "kappu" }, WordTyp.Noun);
            resultArray[66] = new Word("seller", new string[] { "urite" }, WordTyp.Noun);
            resultArray[67] = new Word("pocket", new string[] { "poketto" }, WordTyp.Noun);
            resultArray[68] = new Word("cake", new string[] { "ke-ki" }, WordTyp.Noun);
            resultArray[69] = new Word("magazine", new string[] { "zasshi" }, WordTyp.Noun);
            resultArray[70] = new Word("roof", new string[] { "yane" }, WordTyp.Noun);
            resultArray[71] = new Word("word", new string[] { "tango" }, WordTyp.Noun);
            resultArray[72] = new Word("boat", new string[] { "bo-to" }, WordTyp.Noun);
            resultArray[73] = new Word("summer", new string[] { "natsu" }, WordTyp.Noun);
            resultArray[74] = new Word("place", new string[] { "basho" }, WordTyp.Noun);
            resultArray[75] = new Word("child", new string[] { "kodomo" }, WordTyp.Noun);
            resultArray[76] = new Word("pencil", new string[] { "enpitsu" }, WordTyp.Noun);
            // "hodou" is repeated for "pavement" at index 231. Both prompts keep their own Word
            // object even though the reading is the same.
            resultArray[77] = new Word("kitchen", new string[] { "daidokoro" }, WordTyp.Noun);
            resultArray[78] = new Word("street", new string[] { "michi" }, WordTyp.Noun);
            resultArray[79] = new Word("book", new string[] { "hon" }, WordTyp.Noun);
            resultArray[80] = new Word("aunt", new string[] { "oba" }, WordTyp.Noun);
            resultArray[81] = new Word("letter", new string[] { "tegami" }, WordTyp.Noun);
            resultArray[82] = new Word("tooth", new string[] { "ha" }, WordTyp.Noun);
            resultArray[83] = new Word("happiness", new string[] { "koufuku" }, WordTyp.Noun);
            // A reading can contain a space, here between "koutou" and "gakkou". The space is part
            // of the single stored string, not a split into two readings. Indices 183, 212 and 243
            // have the same form.
            resultArray[84] = new Word("rooster", new string[] { "ondori" }, WordTyp.Noun);
            resultArray[85] = new Word("subway", new string[] { "chikatetsu" }, WordTyp.Noun);
            resultArray[86] = new Word("sidewalk", new string[] { "hodou" }, WordTyp.Noun);
            resultArray[87] = new Word("basket", new string[] { "basuketto" }, WordTyp.Noun);
            resultArray[88] = new Word("appetite", new string[] { "shokuyoku" }, WordTyp.Noun);
            // A reading can end in a hyphen, as in "erebe-ta-", when the long vowel comes last.
            // Trailing hyphens also appear at 103, 123, 164, 184, 198 and 232, so any trimming or
            // cleanup of input would change these strings.
            resultArray[89] = new Word("oil", new string[] { "abura" }, WordTyp.Noun);
            resultArray[90] = new Word("feeling", new string[] { "kankaku" }, WordTyp.Noun);
            resultArray[91] = new Word("next day", new string[] { "yokujitsu" }, WordTyp.Noun);
            resultArray[92] = new Word("face", new string[] { "kao" }, WordTyp.Noun);
            resultArray[93] = new Word("high school", new string[] { "koutou gakkou" }, WordTyp.Noun);
            resultArray[94] = new Word("September", new string[] { "kugatsu" }, WordTyp.Noun);
            resultArray[95] = new Word("speed", new string[] { "supi-do" }, WordTyp.Noun);
            resultArray[96] = new Word("writer", new string[] { "sakka" }, WordTyp.Noun);
            resultArray[97] = new Word("leg", new string[] { "ashi" }, WordTyp.Noun);
            resultArray[98] = new Word("elevator", new string[] { "erebe-ta-" }, WordTyp.Noun);
            resultArray[99] = new Word("manners", new string[] { "sahou" }, WordTyp.Noun);
            resultArray[100] = new Word("village", new string[] { "mura" }, WordTyp.Noun);
            resultArray[101] = new Word("forest", new string[] { "shinrin" }, WordTyp.Noun);
            // "macchi" shows a doubled consonant written as "cch". "kippu" at 127 and "zasshi" at
            // 69 show the same doubling with other letters.
            resultArray[102] = new Word("stone", new string[] { "ishi" }, WordTyp.Noun);
            resultArray[103] = new Word("copy", new string[] { "kopi-" }, WordTyp.Noun);
            resultArray[104] = new Word("arrival", new string[] { "touchaku" }, WordTyp.Noun);
            resultArray[105] = new Word("dog", new string[] { "inu" }, WordTyp.Noun);
            resultArray[106] = new Word("north", new string[] { "kita" }, WordTyp.Noun);
            resultArray[107] = new Word("garden", new string[] { "niwa" }, WordTyp.Noun);
            resultArray[108] = new Word("holiday", new string[] { "kyuujitsu" }, WordTyp.Noun);
            resultArray[109] = new Word("workman", new string[] { "shokunin" }, WordTyp.Noun);
            resultArray[110] = new Word("musician", new string[] { "ongakuka" }, WordTyp.Noun);
            resultArray[111] = new Word("match", new string[] { "macchi" }, WordTyp.Noun);
            resultArray[112] = new Word("west", new string[] { "nishi" }, WordTyp.Noun);
            resultArray[113] = new Word("raincoat", new string[] { "reinko-to" }, WordTyp.Noun);
            resultArray[114] = new Word("vegetable", new string[] { "yasai" }, WordTyp.Noun);
            resultArray[115] = new Word("chicken", new string[] { "tori" }, WordTyp.Noun);
            // The prompt "one time" is a two-word English phrase with a one-word reading,
            // "ichido". Prompt length and reading length are independent.
            resultArray[116] = new Word("tray", new string[] { "bon" }, WordTyp.Noun);
            resultArray[117] = new Word("rain", new string[] { "ame" }, WordTyp.Noun);
            resultArray[118] = new Word("film", new string[] { "fuirimu" }, WordTyp.Noun);
            resultArray[119] = new Word("river", new string[] { "kawa" }, WordTyp.Noun);
            resultArray[120] = new Word("light", new string[] { "hikari" }, WordTyp.Noun);
            resultArray[121] = new Word("date", new string[] { "hizuke" }, WordTyp.Noun);
            resultArray[122] = new Word("television", new string[] { "terebi" }, WordTyp.Noun);
            resultArray[123] = new Word("butter", new string[] { "bata-" }, WordTyp.Noun);
            resultArray[124] = new Word("flower", new string[] { "hana" }, WordTyp.Noun);
            resultArray[125] = new Word("one time", new string[] { "ichido" }, WordTyp.Noun);
            resultArray[126] = new Word("employee", new string[] { "juugyouin" }, WordTyp.Noun);
            resultArray[127] = new Word("ticket", new string[] { "kippu" }, WordTyp.Noun);
            resultArray[128] = new Word("money", new string[] { "kane" }, WordTyp.Noun);
            resultArray[129] = new Word("brother", new string[] { "kyoudai" }, WordTyp.Noun);
            resultArray[130] = new Word("traveller", new string[] { "ryokousha" }, WordTyp.Noun);
            resultArray[131] = new Word("fork", new string[] { "fo-ku" }, WordTyp.Noun);
            resultArray[132] = new Word("meal", new string[] { "shokuji" }, WordTyp.Noun);
            resultArray[133] = new Word("sun", new string[] { "taiyou" }, WordTyp.Noun);
            resultArray[134] = new Word("newspaper", new string[] { "shinbun" }, WordTyp.Noun);
            resultArray[135] = new Word("sky", new string[] { "sora" }, WordTyp.Noun);
            resultArray[136] = new Word("truth", new string[] { "shinjitsu" }, WordTyp.Noun);
            resultArray[137] = new Word("pupil", new string[] { "seito" }, WordTyp.Noun);
            resultArray[138] = new Word("east", new string[] { "higashi" }, WordTyp.Noun);
            resultArray[139] = new Word("thing", new string[] { "mono" }, WordTyp.Noun);
            resultArray[140] = new Word("bathroom", new string[] { "yokushitsu" }, WordTyp.Noun);
            resultArray[141] = new Word("father", new string[] { "chichi" }, WordTyp.Noun);
            resultArray[142] = new Word("mirror", new string[] { "kagami" }, WordTyp.Noun);
            // The apostrophe after "n" in "pan'ya" keeps the n apart from the following "ya". It
            // is stored as part of the reading, as in "kin'youbi" at index 159.
            resultArray[143] = new Word("countryside", new string[] { "inaka" }, WordTyp.Noun);
            resultArray[144] = new Word("lesson", new string[] { "ressun" }, WordTyp.Noun);
            resultArray[145] = new Word("man", new string[] { "otoko" }, WordTyp.Noun);
            resultArray[146] = new Word("uncle", new string[] { "oji" }, WordTyp.Noun);
            resultArray[147] = new Word("family", new string[] { "kazoku" }, WordTyp.Noun);
            resultArray[148] = new Word("window", new string[] { "mado" }, WordTyp.Noun);
            resultArray[149] = new Word("wife", new string[] { "tsuma" }, WordTyp.Noun);
            resultArray[150] = new Word("August", new string[] { "hachigatsu" }, WordTyp.Noun);
            resultArray[151] = new Word("picture", new string[] { "kaiga" }, WordTyp.Noun);
            resultArray[152] = new Word("baker", new string[] { "pan'ya" }, WordTyp.Noun);
            resultArray[153] = new Word("church", new string[] { "kyoukai" }, WordTyp.Noun);
            resultArray[154] = new Word("fly", new string[] { "hae" }, WordTyp.Noun);
            resultArray[155] = new Word("pharmacy", new string[] { "kusuriya" }, WordTyp.Noun);
            resultArray[156] = new Word("staircase", new string[] { "kaidan" }, WordTyp.Noun);
            // "bengoshi" is the reading for both "lawyer" here and "attorney" at index 190. This
            // is the third pair of entries that share a reading, after "kado" and "hodou".
            resultArray[157] = new Word("doctor", new string[] { "isha" }, WordTyp.Noun);
            resultArray[158] = new Word("rest", new string[] { "kyuusoku" }, WordTyp.Noun);
            resultArray[159] = new Word("Friday", new string[] { "kin'youbi" }, WordTyp.Noun);
            resultArray[160] = new Word("peasant", new string[] { "kosakunin" }, WordTyp.Noun);
            resultArray[161] = new Word("sugar", new string[] { "satou" }, WordTyp.Noun);
            // This is the first entry whose reading array holds two strings. The array has room
            // for several accepted answers to one prompt. Entries 174, 176, 192, 197, 206, 217 and
            // 236 also give two readings, mixing a loanword and a native word where both exist,
            // such as "bo-ru" and "mari".
            resultArray[162] = new Word("cashier", new string[] { "reji" }, WordTyp.Noun);
            resultArray[163] = new Word("arm", new string[] { "ude" }, WordTyp.Noun);
            resultArray[164] = new Word("candy", new string[] { "kyandi-" }, WordTyp.Noun);
            // The space before the comma inside the array literal is only formatting. The array
            // still holds exactly two strings, "bo-ru" and "mari".
            resultArray[165] = new Word("entertainment", new string[] { "goraku" }, WordTyp.Noun);
            resultArray[166] = new Word("lawyer", new string[] { "bengoshi" }, WordTyp.Noun);
            // The two readings for "owner" are two separate strings, in the same way as "ball"
            // just above.
            resultArray[167] = new Word("bone", new string[] { "hone" }, WordTyp.Noun);
            resultArray[168] = new Word("library", new string[] { "toshokan" }, WordTyp.Noun);
            resultArray[169] = new Word("ink", new string[] { "inku" }, WordTyp.Noun);
            resultArray[170] = new Word("acquaintance", new string[] { "chijin" }, WordTyp.Noun);
            resultArray[171] = new Word("paragraph", new string[] { "setsu", "paragurafu" }, WordTyp.Noun);
            resultArray[172] = new Word("employer", new string[] { "koyounushi" }, WordTyp.Noun);
            resultArray[173] = new Word("playing cards", new string[] { "toranpu" }, WordTyp.Noun);
            resultArray[174] = new Word("ball", new string[] { "bo-ru" , "mari" }, WordTyp.Noun);
            resultArray[175] = new Word("sunset", new string[] { "nichibotsu" }, WordTyp.Noun);
            resultArray[176] = new Word("owner", new string[] { "shoyuusha" , "mochinushi" }, WordTyp.Noun);
            resultArray[177] = new Word("distance", new string[] { "kyori" }, WordTyp.Noun);
            resultArray[178] = new Word("lipstick", new string[] { "kuchibeni" }, WordTyp.Noun);
            resultArray[179] = new Word("air", new string[] { "kuuki" }, WordTyp.Noun);
            // Same reading as "corner" at index 54; the bracketed "(curve)" is the only thing in
            // the prompt that separates the two.
            resultArray[180] = new Word("lake", new string[] { "mizuumi" }, WordTyp.Noun);
            resultArray[181] = new Word("saucer", new string[] { "ukezara" }, WordTyp.Noun);
            resultArray[182] = new Word("tunnel", new string[] { "tonneru" }, WordTyp.Noun);
            // "note" lists a loanword first ("no-to") and a native word second ("chuu"). Any code
            // that treats the first element as the main reading would show the loanword.
            resultArray[183] = new Word("bachelor", new string[] { "dokushin dansei" }, WordTyp.Noun);
            resultArray[184] = new Word("sweater", new string[] { "se-ta-" }, WordTyp.Noun);
            resultArray[185] = new Word("music", new string[] { "ongaku" }, WordTyp.Noun);
            resultArray[186] = new Word("doll", new string[] { "ningyou" }, WordTyp.Noun);
            resultArray[187] = new Word("clock", new string[] { "tokei" }, WordTyp.Noun);
            // "citizen" accepts "kokumin" or "shimin". Neither reading appears in any other entry.
            resultArray[188] = new Word("mood", new string[] { "kibun" }, WordTyp.Noun);
            resultArray[189] = new Word("turn (curve)", new string[] { "kado" }, WordTyp.Noun);
            resultArray[190] = new Word("attorney", new string[] { "bengoshi" }, WordTyp.Noun);
            resultArray[191] = new Word("finger", new string[] { "yubi" }, WordTyp.Noun);
            resultArray[192] = new Word("note", new string[] { "no-to", "chuu" }, WordTyp.Noun);
            resultArray[193] = new Word("beer", new string[] { "bi-ru" }, WordTyp.Noun);
            resultArray[194] = new Word("anger", new string[] { "ikari" }, WordTyp.Noun);
            resultArray[195] = new Word("scarf", new string[] { "suka-fu" }, WordTyp.Noun);
            resultArray[196] = new Word("information", new string[] { "jouhou" }, WordTyp.Noun);
            // "lecture" lists "kougi" and "kouen". The two readings share their first letters but
            // are separate strings.
            resultArray[197] = new Word("citizen", new string[] { "kokumin", "shimin" }, WordTyp.Noun);
            resultArray[198] = new Word("symphony", new string[] { "shinfoni-" }, WordTyp.Noun);
            resultArray[199] = new Word("oven", new string[] { "o-bun" }, WordTyp.Noun);
            resultArray[200] = new Word("bicycle", new string[] { "jitensha" }, WordTyp.Noun);
            resultArray[201] = new Word("museum", new string[] { "hakubutsukan" }, WordTyp.Noun);
            resultArray[202] = new Word("intermission", new string[] { "makuai" }, WordTyp.Noun);
            // The English prompt contains an apostrophe, "traveler's", and the reading contains
            // both a hyphen and a space. This entry is the widest mix of punctuation in the list.
            resultArray[203] = new Word("scale (weighing)", new string[] { "hakari" }, WordTyp.Noun);
            resultArray[204] = new Word("answer", new string[] { "henji" }, WordTyp.Noun);
            resultArray[205] = new Word("rose", new string[] { "bara" }, WordTyp.Noun);
            resultArray[206] = new Word("lecture", new string[] { "kougi" , "kouen" }, WordTyp.Noun);
            resultArray[207] = new Word("bathtub", new string[] { "yubune" }, WordTyp.Noun);
            // "sample" pairs the loanword "sanpuru" with the native "mihon", in that order.
            resultArray[208] = new Word("stewardess", new string[] { "suchuwa-desu" }, WordTyp.Noun);
            resultArray[209] = new Word("turkey", new string[] { "shichimenchou" }, WordTyp.Noun);
            resultArray[210] = new Word("package", new string[] { "kozutsumi" }, WordTyp.Noun);
            resultArray[211] = new Word("address", new string[] { "juusho" }, WordTyp.Noun);
            resultArray[212] = new Word("traveler's cheque", new string[] { "torabera-zu chekku" }, WordTyp.Noun);
            resultArray[213] = new Word("parent", new string[] { "oya" }, WordTyp.Noun);
            resultArray[214] = new Word("definition", new string[] { "teigi" }, WordTyp.Noun);
            resultArray[215] = new Word("zoo", new string[] { "doubutsuen" }, WordTyp.Noun);
            resultArray[216] = new Word("licence", new string[] { "menkyo" }, WordTyp.Noun);
            resultArray[217] = new Word("sample", new string[] { "sanpuru" , "mihon" }, WordTyp.Noun);
            resultArray[218] = new Word("divorce", new string[] { "rikon" }, WordTyp.Noun);
            resultArray[219] = new Word("view", new string[] { "keshiki" }, WordTyp.Noun);
            resultArray[220] = new Word("delivery", new string[] { "haitatsu" }, WordTyp.Noun);
            resultArray[221] = new Word("wedding", new string[] { "kekkonshiki" }, WordTyp.Noun);
            // Same reading as "sidewalk" at index 86.
            resultArray[222] = new Word("security", new string[] { "anzen" }, WordTyp.Noun);
            resultArray[223] = new Word("accountant", new string[] { "kaikeishi" }, WordTyp.Noun);
            resultArray[224] = new Word("workshop", new string[] { "shigotoba" }, WordTyp.Noun);
            resultArray[225] = new Word("duty-free shop", new string[] { "menzeiten" }, WordTyp.Noun);
            resultArray[226] = new Word("sale", new string[] { "hanbai" }, WordTyp.Noun);
            // "customer" accepts "okyaku" or "torihikisaki". The first reading is shorter.
            resultArray[227] = new Word("waitress", new string[] { "ue-toresu" }, WordTyp.Noun);
            resultArray[228] = new Word("chest (body)", new string[] { "mune" }, WordTyp.Noun);
            resultArray[229] = new Word("slang", new string[] { "zokugo" }, WordTyp.Noun);
            resultArray[230] = new Word("era", new string[] { "jidai" }, WordTyp.Noun);
            resultArray[231] = new Word("pavement", new string[] { "hodou" }, WordTyp.Noun);
            resultArray[232] = new Word("shower", new string[] { "shawa-" }, WordTyp.Noun);
            resultArray[233] = new Word("beginning", new string[] { "hajime" }, WordTyp.Noun);
            // "tenimotsu azukarishou" is the longest reading here and holds one space. Any display
            // with a fixed width must allow for it.
            resultArray[234] = new Word("grapes", new string[] { "budou" }, WordTyp.Noun);
            resultArray[235] = new Word("stockings", new string[] { "sutokkingu" }, WordTyp.Noun);
            // "so-se-ji" has two hyphens in the middle, one for each lengthened vowel. The hyphen
            // count in a reading is not limited to one.
            resultArray[236] = new Word("customer", new string[] { "okyaku" , "torihikisaki" }, WordTyp.Noun);
            resultArray[237] = new Word("haircut", new string[] { "sanpatsu" }, WordTyp.Noun);
            resultArray[238] = new Word("world", new string[] { "sekai" }, WordTyp.Noun);
            resultArray[239] = new Word("aspirin", new string[] { "asupirin" }, WordTyp.Noun);
            resultArray[240] = new Word("farm", new string[] { "noujou" }, WordTyp.Noun);
            resultArray[241] = new Word("symbol", new string[] { "shinboru" }, WordTyp.Noun);
            resultArray[242] = new Word("business card", new string[] { "meishi" }, WordTyp.Noun);
            resultArray[243] = new Word("baggage check", new string[] { "tenimotsu azukarishou" }, WordTyp.Noun);
            resultArray[244] = new Word("table", new string[] { "te-buru" }, WordTyp.Noun);
            resultArray[245] = new Word("sausage", new string[] { "so-se-ji" }, WordTyp.Noun);
            resultArray[246] = new Word("valley", new string[] { "tani" }, WordTyp.Noun);
            resultArray[247] = new Word("wages", new string[] { "chingin" }, WordTyp.Noun);
            resultArray[248] = new Word("minimum", new string[] { "saishou" }, WordTyp.Noun);
            resultArray[249] = new Word("direction", new string[] { "houkou" }, WordTyp.Noun);
            resultArray[250] = new Word("bottom", new string[] { "soko" }, WordTyp.Noun);
            resultArray[251] = new Word("shelf", new string[] { "tana" }, WordTyp.Noun);
            resultArray[252] = new Word("drink", new string[] { "nomimono" }, WordTyp.Noun);
            resultArray[253] = new Word("barn", new string[] { "naya" }, WordTyp.Noun);
            resultArray[254] = new Word("passenger", new string[] { "joukyaku" }, WordTyp.Noun);
            resultArray[255] = new Word("zipper", new string[] { "chakku" }, WordTyp.Noun);
            resultArray[256] = new Word("department", new string[] { "bumon" }, WordTyp.Noun);
            resultArray[257] = new Word("exhibition", new string[] { "tenjikai" }, WordTyp.Noun);
            resultArray[258] = new Word("wind", new string[] { "kaze" }, WordTyp.Noun);
            resultArray[259] = new Word("bathing suit", new string[] { "mizugi" }, WordTyp.Noun);
            resultArray[260] = new Word("sauce", new string[] { "so-su" }, WordTyp.Noun);
            // Index 261 is the last slot of the 262-long array. An entry added after this line
            // needs the length on the allocation line raised to match.
            resultArray[261] = new Word("wall", new string[] { "kabe" }, WordTyp.Noun);
            // The reference returned is the array built by this call. It is not cached in any
            // field, so each caller gets its own copy to reorder or change.
            return resultArray;
        }
    }
}
