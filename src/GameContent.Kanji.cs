/*
 * Builds the static kanji table for GameContent: one private static method replaces the Kanji
 * array with 240 Character objects, then stores the count in noKanji. Each Character is built from
 * four arguments in a fixed order: a text id, English meanings, ON readings and KUN readings. The
 * glyph appears only in the trailing comment on each entry and is not part of the data. Because
 * noKanji is read from the array after the array is assigned, the two fields agree once this
 * method has run, and the count stays correct when entries are added or removed.
 */
namespace Knuckles
{
	public partial class GameContent
	{
		/// <summary>
		/// Initialises the Kanji array, simplest first: English core meanings, then the ON and
		/// KUN readings in romaji (null where a kanji has none).
		/// </summary>
		private static void InitialiseKanji()
		{
			// Each entry passes its id, meanings, ON readings and KUN readings by position, so
			// swapping the last two arrays would swap the kinds of reading with no error. The ids
			// are zero-padded to three digits and rise with position, so index i holds "kanji_"
			// followed by i + 1: Kanji[0] is kanji_001 and Kanji[239] is kanji_240. Either reading
			// array may be null; kanji_010 has no ON readings and kanji_005 has no KUN readings.
			// Every meaning array here holds at least one string. Meanings and readings are not
			// unique: "think" belongs to both kanji_130 and kanji_147, and "ka" is an ON reading
			// of many entries, so a lookup by meaning or reading can match more than one
			// character.
			Kanji = new Character[] {
				new Character("kanji_001", new string[] {"one"}, new string[] {"ichi", "itsu"}, new string[] {"hito", "hitotsu"}), // 一
				new Character("kanji_002", new string[] {"right"}, new string[] {"u", "yuu"}, new string[] {"migi"}), // 右
				new Character("kanji_003", new string[] {"rain"}, new string[] {"u"}, new string[] {"ame"}), // 雨
				new Character("kanji_004", new string[] {"circle", "yen"}, new string[] {"en"}, new string[] {"marui"}), // 円
				new Character("kanji_005", new string[] {"king"}, new string[] {"ou"}, null), // 王
				new Character("kanji_006", new string[] {"sound"}, new string[] {"on", "in"}, new string[] {"oto", "ne"}), // 音
				new Character("kanji_007", new string[] {"below", "down"}, new string[] {"ka", "ge"}, new string[] {"shita", "shimo", "sagaru", "kudaru"}), // 下
				new Character("kanji_008", new string[] {"fire"}, new string[] {"ka"}, new string[] {"hi"}), // 火
				new Character("kanji_009", new string[] {"flower"}, new string[] {"ka"}, new string[] {"hana"}), // 花
				new Character("kanji_010", new string[] {"shellfish"}, null, new string[] {"kai"}), // 貝
				new Character("kanji_011", new string[] {"study", "learning"}, new string[] {"gaku"}, new string[] {"manabu"}), // 学
				new Character("kanji_012", new string[] {"spirit", "air"}, new string[] {"ki", "ke"}, null), // 気
				new Character("kanji_013", new string[] {"nine"}, new string[] {"kyuu", "ku"}, new string[] {"kokonotsu"}), // 九
				new Character("kanji_014", new string[] {"rest"}, new string[] {"kyuu"}, new string[] {"yasumu"}), // 休
				new Character("kanji_015", new string[] {"jewel", "ball"}, new string[] {"gyoku"}, new string[] {"tama"}), // 玉
				new Character("kanji_016", new string[] {"gold", "money"}, new string[] {"kin", "kon"}, new string[] {"kane"}), // 金
				new Character("kanji_017", new string[] {"sky", "empty"}, new string[] {"kuu"}, new string[] {"sora", "aku", "kara"}), // 空
				new Character("kanji_018", new string[] {"moon", "month"}, new string[] {"getsu", "gatsu"}, new string[] {"tsuki"}), // 月
				new Character("kanji_019", new string[] {"dog"}, new string[] {"ken"}, new string[] {"inu"}), // 犬
				new Character("kanji_020", new string[] {"see"}, new string[] {"ken"}, new string[] {"miru"}), // 見
				new Character("kanji_021", new string[] {"five"}, new string[] {"go"}, new string[] {"itsutsu"}), // 五
				new Character("kanji_022", new string[] {"mouth"}, new string[] {"kou", "ku"}, new string[] {"kuchi"}), // 口
				new Character("kanji_023", new string[] {"school"}, new string[] {"kou"}, null), // 校
				new Character("kanji_024", new string[] {"left"}, new string[] {"sa"}, new string[] {"hidari"}), // 左
				new Character("kanji_025", new string[] {"three"}, new string[] {"san"}, new string[] {"mittsu"}), // 三
				new Character("kanji_026", new string[] {"mountain"}, new string[] {"san"}, new string[] {"yama"}), // 山
				new Character("kanji_027", new string[] {"child"}, new string[] {"shi", "su"}, new string[] {"ko"}), // 子
				new Character("kanji_028", new string[] {"four"}, new string[] {"shi"}, new string[] {"yon", "yottsu"}), // 四
				new Character("kanji_029", new string[] {"thread"}, new string[] {"shi"}, new string[] {"ito"}), // 糸
				new Character("kanji_030", new string[] {"character", "letter"}, new string[] {"ji"}, new string[] {"aza"}), // 字
				new Character("kanji_031", new string[] {"ear"}, new string[] {"ji"}, new string[] {"mimi"}), // 耳
				new Character("kanji_032", new string[] {"seven"}, new string[] {"shichi"}, new string[] {"nana", "nanatsu"}), // 七
				new Character("kanji_033", new string[] {"car", "vehicle"}, new string[] {"sha"}, new string[] {"kuruma"}), // 車
				new Character("kanji_034", new string[] {"hand"}, new string[] {"shu"}, new string[] {"te"}), // 手
				new Character("kanji_035", new string[] {"ten"}, new string[] {"juu"}, new string[] {"too"}), // 十
				new Character("kanji_036", new string[] {"exit", "go out"}, new string[] {"shutsu"}, new string[] {"deru", "dasu"}), // 出
				new Character("kanji_037", new string[] {"woman"}, new string[] {"jo", "nyo"}, new string[] {"onna", "me"}), // 女
				new Character("kanji_038", new string[] {"small"}, new string[] {"shou"}, new string[] {"chiisai", "ko", "o"}), // 小
				new Character("kanji_039", new string[] {"above", "up"}, new string[] {"jou"}, new string[] {"ue", "kami", "agaru", "noboru"}), // 上
				new Character("kanji_040", new string[] {"forest"}, new string[] {"shin"}, new string[] {"mori"}), // 森
				new Character("kanji_041", new string[] {"person"}, new string[] {"jin", "nin"}, new string[] {"hito"}), // 人
				new Character("kanji_042", new string[] {"water"}, new string[] {"sui"}, new string[] {"mizu"}), // 水
				new Character("kanji_043", new string[] {"correct"}, new string[] {"sei", "shou"}, new string[] {"tadashii", "masa"}), // 正
				new Character("kanji_044", new string[] {"life", "birth"}, new string[] {"sei", "shou"}, new string[] {"ikiru", "umareru", "nama"}), // 生
				new Character("kanji_045", new string[] {"blue"}, new string[] {"sei"}, new string[] {"ao", "aoi"}), // 青
				new Character("kanji_046", new string[] {"evening"}, new string[] {"seki"}, new string[] {"yuu"}), // 夕
				new Character("kanji_047", new string[] {"stone"}, new string[] {"seki", "shaku"}, new string[] {"ishi"}), // 石
				new Character("kanji_048", new string[] {"red"}, new string[] {"seki"}, new string[] {"aka", "akai"}), // 赤
				new Character("kanji_049", new string[] {"thousand"}, new string[] {"sen"}, new string[] {"chi"}), // 千
				new Character("kanji_050", new string[] {"river"}, new string[] {"sen"}, new string[] {"kawa"}), // 川
				new Character("kanji_051", new string[] {"ahead", "previous"}, new string[] {"sen"}, new string[] {"saki"}), // 先
				new Character("kanji_052", new string[] {"early"}, new string[] {"sou"}, new string[] {"hayai"}), // 早
				new Character("kanji_053", new string[] {"grass"}, new string[] {"sou"}, new string[] {"kusa"}), // 草
				new Character("kanji_054", new string[] {"foot", "leg"}, new string[] {"soku"}, new string[] {"ashi", "tariru"}), // 足
				new Character("kanji_055", new string[] {"village"}, new string[] {"son"}, new string[] {"mura"}), // 村
				new Character("kanji_056", new string[] {"big"}, new string[] {"dai", "tai"}, new string[] {"ookii"}), // 大
				new Character("kanji_057", new string[] {"man"}, new string[] {"dan", "nan"}, new string[] {"otoko"}), // 男
				new Character("kanji_058", new string[] {"bamboo"}, new string[] {"chiku"}, new string[] {"take"}), // 竹
				new Character("kanji_059", new string[] {"middle", "inside"}, new string[] {"chuu"}, new string[] {"naka"}), // 中
				new Character("kanji_060", new string[] {"insect"}, new string[] {"chuu"}, new string[] {"mushi"}), // 虫
				new Character("kanji_061", new string[] {"town"}, new string[] {"chou"}, new string[] {"machi"}), // 町
				new Character("kanji_062", new string[] {"heaven", "sky"}, new string[] {"ten"}, new string[] {"ame"}), // 天
				new Character("kanji_063", new string[] {"rice field"}, new string[] {"den"}, new string[] {"ta"}), // 田
				new Character("kanji_064", new string[] {"earth", "soil"}, new string[] {"do", "to"}, new string[] {"tsuchi"}), // 土
				new Character("kanji_065", new string[] {"two"}, new string[] {"ni"}, new string[] {"futa", "futatsu"}), // 二
				new Character("kanji_066", new string[] {"day", "sun"}, new string[] {"nichi", "jitsu"}, new string[] {"hi", "ka"}), // 日
				new Character("kanji_067", new string[] {"enter"}, new string[] {"nyuu"}, new string[] {"hairu", "ireru"}), // 入
				new Character("kanji_068", new string[] {"year"}, new string[] {"nen"}, new string[] {"toshi"}), // 年
				new Character("kanji_069", new string[] {"white"}, new string[] {"haku"}, new string[] {"shiro", "shiroi"}), // 白
				new Character("kanji_070", new string[] {"eight"}, new string[] {"hachi"}, new string[] {"yattsu", "ya"}), // 八
				new Character("kanji_071", new string[] {"hundred"}, new string[] {"hyaku"}, null), // 百
				new Character("kanji_072", new string[] {"sentence", "writing"}, new string[] {"bun", "mon"}, new string[] {"fumi"}), // 文
				new Character("kanji_073", new string[] {"tree", "wood"}, new string[] {"moku", "boku"}, new string[] {"ki"}), // 木
				new Character("kanji_074", new string[] {"book", "origin"}, new string[] {"hon"}, new string[] {"moto"}), // 本
				new Character("kanji_075", new string[] {"name"}, new string[] {"mei", "myou"}, new string[] {"na"}), // 名
				new Character("kanji_076", new string[] {"eye"}, new string[] {"moku"}, new string[] {"me"}), // 目
				new Character("kanji_077", new string[] {"stand"}, new string[] {"ritsu"}, new string[] {"tatsu"}), // 立
				new Character("kanji_078", new string[] {"power"}, new string[] {"ryoku", "riki"}, new string[] {"chikara"}), // 力
				new Character("kanji_079", new string[] {"grove"}, new string[] {"rin"}, new string[] {"hayashi"}), // 林
				new Character("kanji_080", new string[] {"six"}, new string[] {"roku"}, new string[] {"muttsu"}), // 六
				new Character("kanji_081", new string[] {"pull"}, new string[] {"in"}, new string[] {"hiku"}), // 引
				new Character("kanji_082", new string[] {"feather", "wing"}, new string[] {"u"}, new string[] {"hane", "ha"}), // 羽
				new Character("kanji_083", new string[] {"cloud"}, new string[] {"un"}, new string[] {"kumo"}), // 雲
				new Character("kanji_084", new string[] {"garden", "park"}, new string[] {"en"}, new string[] {"sono"}), // 園
				new Character("kanji_085", new string[] {"far"}, new string[] {"en"}, new string[] {"tooi"}), // 遠
				new Character("kanji_086", new string[] {"what"}, new string[] {"ka"}, new string[] {"nani", "nan"}), // 何
				new Character("kanji_087", new string[] {"department", "course"}, new string[] {"ka"}, null), // 科
				new Character("kanji_088", new string[] {"summer"}, new string[] {"ka"}, new string[] {"natsu"}), // 夏
				new Character("kanji_089", new string[] {"house", "home"}, new string[] {"ka", "ke"}, new string[] {"ie", "ya", "uchi"}), // 家
				new Character("kanji_090", new string[] {"song"}, new string[] {"ka"}, new string[] {"uta", "utau"}), // 歌
				new Character("kanji_091", new string[] {"picture", "stroke"}, new string[] {"ga", "kaku"}, null), // 画
				new Character("kanji_092", new string[] {"times", "turn"}, new string[] {"kai"}, new string[] {"mawaru"}), // 回
				new Character("kanji_093", new string[] {"meet"}, new string[] {"kai", "e"}, new string[] {"au"}), // 会
				new Character("kanji_094", new string[] {"sea"}, new string[] {"kai"}, new string[] {"umi"}), // 海
				new Character("kanji_095", new string[] {"picture"}, new string[] {"kai", "e"}, null), // 絵
				new Character("kanji_096", new string[] {"outside"}, new string[] {"gai", "ge"}, new string[] {"soto", "hoka"}), // 外
				new Character("kanji_097", new string[] {"corner", "horn"}, new string[] {"kaku"}, new string[] {"kado", "tsuno"}), // 角
				new Character("kanji_098", new string[] {"fun", "music"}, new string[] {"gaku", "raku"}, new string[] {"tanoshii"}), // 楽
				new Character("kanji_099", new string[] {"lively", "activity"}, new string[] {"katsu"}, null), // 活
				new Character("kanji_100", new string[] {"interval", "between"}, new string[] {"kan", "ken"}, new string[] {"aida", "ma"}), // 間
				new Character("kanji_101", new string[] {"round"}, new string[] {"gan"}, new string[] {"maru", "marui"}), // 丸
				new Character("kanji_102", new string[] {"rock"}, new string[] {"gan"}, new string[] {"iwa"}), // 岩
				new Character("kanji_103", new string[] {"face"}, new string[] {"gan"}, new string[] {"kao"}), // 顔
				new Character("kanji_104", new string[] {"steam"}, new string[] {"ki"}, null), // 汽
				new Character("kanji_105", new string[] {"record"}, new string[] {"ki"}, new string[] {"shirusu"}), // 記
				new Character("kanji_106", new string[] {"return home"}, new string[] {"ki"}, new string[] {"kaeru"}), // 帰
				new Character("kanji_107", new string[] {"bow"}, new string[] {"kyuu"}, new string[] {"yumi"}), // 弓
				new Character("kanji_108", new string[] {"cow"}, new string[] {"gyuu"}, new string[] {"ushi"}), // 牛
				new Character("kanji_109", new string[] {"fish"}, new string[] {"gyo"}, new string[] {"sakana", "uo"}), // 魚
				new Character("kanji_110", new string[] {"capital"}, new string[] {"kyou", "kei"}, null), // 京
				new Character("kanji_111", new string[] {"strong"}, new string[] {"kyou", "gou"}, new string[] {"tsuyoi"}), // 強
				new Character("kanji_112", new string[] {"teach"}, new string[] {"kyou"}, new string[] {"oshieru"}), // 教
				new Character("kanji_113", new string[] {"near"}, new string[] {"kin"}, new string[] {"chikai"}), // 近
				new Character("kanji_114", new string[] {"elder brother"}, new string[] {"kei", "kyou"}, new string[] {"ani"}), // 兄
				new Character("kanji_115", new string[] {"shape"}, new string[] {"kei", "gyou"}, new string[] {"katachi"}), // 形
				new Character("kanji_116", new string[] {"measure", "plan"}, new string[] {"kei"}, new string[] {"hakaru"}), // 計
				new Character("kanji_117", new string[] {"origin"}, new string[] {"gen", "gan"}, new string[] {"moto"}), // 元
				new Character("kanji_118", new string[] {"say"}, new string[] {"gen", "gon"}, new string[] {"iu", "koto"}), // 言
				new Character("kanji_119", new string[] {"field", "original"}, new string[] {"gen"}, new string[] {"hara"}), // 原
				new Character("kanji_120", new string[] {"door"}, new string[] {"ko"}, new string[] {"to"}), // 戸
				new Character("kanji_121", new string[] {"old"}, new string[] {"ko"}, new string[] {"furui"}), // 古
				new Character("kanji_122", new string[] {"noon"}, new string[] {"go"}, null), // 午
				new Character("kanji_123", new string[] {"after", "behind"}, new string[] {"go", "kou"}, new string[] {"ato", "ushiro", "nochi"}), // 後
				new Character("kanji_124", new string[] {"language", "word"}, new string[] {"go"}, new string[] {"kataru"}), // 語
				new Character("kanji_125", new string[] {"craft", "construction"}, new string[] {"kou", "ku"}, null), // 工
				new Character("kanji_126", new string[] {"public"}, new string[] {"kou"}, new string[] {"ooyake"}), // 公
				new Character("kanji_127", new string[] {"wide"}, new string[] {"kou"}, new string[] {"hiroi"}), // 広
				new Character("kanji_128", new string[] {"mix", "exchange"}, new string[] {"kou"}, new string[] {"majiru"}), // 交
				new Character("kanji_129", new string[] {"light"}, new string[] {"kou"}, new string[] {"hikari", "hikaru"}), // 光
				new Character("kanji_130", new string[] {"think"}, new string[] {"kou"}, new string[] {"kangaeru"}), // 考
				new Character("kanji_131", new string[] {"go"}, new string[] {"kou", "gyou"}, new string[] {"iku", "okonau"}), // 行
				new Character("kanji_132", new string[] {"tall", "high"}, new string[] {"kou"}, new string[] {"takai"}), // 高
				new Character("kanji_133", new string[] {"yellow"}, new string[] {"kou", "ou"}, new string[] {"ki"}), // 黄
				new Character("kanji_134", new string[] {"fit", "join"}, new string[] {"gou", "gatsu"}, new string[] {"au"}), // 合
				new Character("kanji_135", new string[] {"valley"}, new string[] {"koku"}, new string[] {"tani"}), // 谷
				new Character("kanji_136", new string[] {"country"}, new string[] {"koku"}, new string[] {"kuni"}), // 国
				new Character("kanji_137", new string[] {"black"}, new string[] {"koku"}, new string[] {"kuro", "kuroi"}), // 黒
				new Character("kanji_138", new string[] {"now"}, new string[] {"kon", "kin"}, new string[] {"ima"}), // 今
				new Character("kanji_139", new string[] {"talent", "years old"}, new string[] {"sai"}, null), // 才
				new Character("kanji_140", new string[] {"thin", "fine"}, new string[] {"sai"}, new string[] {"hosoi", "komakai"}), // 細
				new Character("kanji_141", new string[] {"make"}, new string[] {"saku", "sa"}, new string[] {"tsukuru"}), // 作
				new Character("kanji_142", new string[] {"calculate"}, new string[] {"san"}, null), // 算
				new Character("kanji_143", new string[] {"stop"}, new string[] {"shi"}, new string[] {"tomaru", "tomeru"}), // 止
				new Character("kanji_144", new string[] {"city", "market"}, new string[] {"shi"}, new string[] {"ichi"}), // 市
				new Character("kanji_145", new string[] {"arrow"}, new string[] {"shi"}, new string[] {"ya"}), // 矢
				new Character("kanji_146", new string[] {"elder sister"}, new string[] {"shi"}, new string[] {"ane"}), // 姉
				new Character("kanji_147", new string[] {"think"}, new string[] {"shi"}, new string[] {"omou"}), // 思
				new Character("kanji_148", new string[] {"paper"}, new string[] {"shi"}, new string[] {"kami"}), // 紙
				new Character("kanji_149", new string[] {"temple"}, new string[] {"ji"}, new string[] {"tera"}), // 寺
				new Character("kanji_150", new string[] {"self"}, new string[] {"ji", "shi"}, new string[] {"mizukara"}), // 自
				new Character("kanji_151", new string[] {"time", "hour"}, new string[] {"ji"}, new string[] {"toki"}), // 時
				new Character("kanji_152", new string[] {"room"}, new string[] {"shitsu"}, new string[] {"muro"}), // 室
				new Character("kanji_153", new string[] {"company", "shrine"}, new string[] {"sha"}, new string[] {"yashiro"}), // 社
				new Character("kanji_154", new string[] {"weak"}, new string[] {"jaku"}, new string[] {"yowai"}), // 弱
				new Character("kanji_155", new string[] {"neck"}, new string[] {"shu"}, new string[] {"kubi"}), // 首
				new Character("kanji_156", new string[] {"autumn"}, new string[] {"shuu"}, new string[] {"aki"}), // 秋
				new Character("kanji_157", new string[] {"week"}, new string[] {"shuu"}, null), // 週
				new Character("kanji_158", new string[] {"spring"}, new string[] {"shun"}, new string[] {"haru"}), // 春
				new Character("kanji_159", new string[] {"write"}, new string[] {"sho"}, new string[] {"kaku"}), // 書
				new Character("kanji_160", new string[] {"few", "little"}, new string[] {"shou"}, new string[] {"sukunai", "sukoshi"}), // 少
				new Character("kanji_161", new string[] {"place"}, new string[] {"jou"}, new string[] {"ba"}), // 場
				new Character("kanji_162", new string[] {"colour"}, new string[] {"shoku", "shiki"}, new string[] {"iro"}), // 色
				new Character("kanji_163", new string[] {"eat", "food"}, new string[] {"shoku"}, new string[] {"taberu", "kuu"}), // 食
				new Character("kanji_164", new string[] {"heart", "mind"}, new string[] {"shin"}, new string[] {"kokoro"}), // 心
				new Character("kanji_165", new string[] {"new"}, new string[] {"shin"}, new string[] {"atarashii"}), // 新
				new Character("kanji_166", new string[] {"parent", "intimate"}, new string[] {"shin"}, new string[] {"oya", "shitashii"}), // 親
				new Character("kanji_167", new string[] {"map", "drawing"}, new string[] {"zu", "to"}, new string[] {"hakaru"}), // 図
				new Character("kanji_168", new string[] {"number"}, new string[] {"suu"}, new string[] {"kazu", "kazoeru"}), // 数
				new Character("kanji_169", new string[] {"west"}, new string[] {"sei", "sai"}, new string[] {"nishi"}), // 西
				new Character("kanji_170", new string[] {"voice"}, new string[] {"sei"}, new string[] {"koe"}), // 声
				new Character("kanji_171", new string[] {"star"}, new string[] {"sei"}, new string[] {"hoshi"}), // 星
				new Character("kanji_172", new string[] {"clear weather"}, new string[] {"sei"}, new string[] {"hareru"}), // 晴
				new Character("kanji_173", new string[] {"cut"}, new string[] {"setsu"}, new string[] {"kiru"}), // 切
				new Character("kanji_174", new string[] {"snow"}, new string[] {"setsu"}, new string[] {"yuki"}), // 雪
				new Character("kanji_175", new string[] {"ship"}, new string[] {"sen"}, new string[] {"fune"}), // 船
				new Character("kanji_176", new string[] {"line"}, new string[] {"sen"}, null), // 線
				new Character("kanji_177", new string[] {"before", "front"}, new string[] {"zen"}, new string[] {"mae"}), // 前
				new Character("kanji_178", new string[] {"group"}, new string[] {"so"}, new string[] {"kumi", "kumu"}), // 組
				new Character("kanji_179", new string[] {"run"}, new string[] {"sou"}, new string[] {"hashiru"}), // 走
				new Character("kanji_180", new string[] {"many"}, new string[] {"ta"}, new string[] {"ooi"}), // 多
				new Character("kanji_181", new string[] {"fat", "thick"}, new string[] {"tai", "ta"}, new string[] {"futoi"}), // 太
				new Character("kanji_182", new string[] {"body"}, new string[] {"tai"}, new string[] {"karada"}), // 体
				new Character("kanji_183", new string[] {"stand", "platform"}, new string[] {"dai", "tai"}, null), // 台
				new Character("kanji_184", new string[] {"ground"}, new string[] {"chi", "ji"}, null), // 地
				new Character("kanji_185", new string[] {"pond"}, new string[] {"chi"}, new string[] {"ike"}), // 池
				new Character("kanji_186", new string[] {"know"}, new string[] {"chi"}, new string[] {"shiru"}), // 知
				new Character("kanji_187", new string[] {"tea"}, new string[] {"cha", "sa"}, null), // 茶
				new Character("kanji_188", new string[] {"noon", "daytime"}, new string[] {"chuu"}, new string[] {"hiru"}), // 昼
				new Character("kanji_189", new string[] {"long", "leader"}, new string[] {"chou"}, new string[] {"nagai"}), // 長
				new Character("kanji_190", new string[] {"bird"}, new string[] {"chou"}, new string[] {"tori"}), // 鳥
				new Character("kanji_191", new string[] {"morning"}, new string[] {"chou"}, new string[] {"asa"}), // 朝
				new Character("kanji_192", new string[] {"straight", "fix"}, new string[] {"choku", "jiki"}, new string[] {"naosu", "sugu"}), // 直
				new Character("kanji_193", new string[] {"pass through"}, new string[] {"tsuu"}, new string[] {"tooru", "kayou"}), // 通
				new Character("kanji_194", new string[] {"younger brother"}, new string[] {"tei", "dai"}, new string[] {"otouto"}), // 弟
				new Character("kanji_195", new string[] {"shop"}, new string[] {"ten"}, new string[] {"mise"}), // 店
				new Character("kanji_196", new string[] {"point"}, new string[] {"ten"}, null), // 点
				new Character("kanji_197", new string[] {"electricity"}, new string[] {"den"}, null), // 電
				new Character("kanji_198", new string[] {"sword"}, new string[] {"tou"}, new string[] {"katana"}), // 刀
				new Character("kanji_199", new string[] {"winter"}, new string[] {"tou"}, new string[] {"fuyu"}), // 冬
				new Character("kanji_200", new string[] {"hit", "right"}, new string[] {"tou"}, new string[] {"ataru"}), // 当
				new Character("kanji_201", new string[] {"east"}, new string[] {"tou"}, new string[] {"higashi"}), // 東
				new Character("kanji_202", new string[] {"answer"}, new string[] {"tou"}, new string[] {"kotae", "kotaeru"}), // 答
				new Character("kanji_203", new string[] {"head"}, new string[] {"tou", "zu"}, new string[] {"atama"}), // 頭
				new Character("kanji_204", new string[] {"same"}, new string[] {"dou"}, new string[] {"onaji"}), // 同
				new Character("kanji_205", new string[] {"road", "way"}, new string[] {"dou"}, new string[] {"michi"}), // 道
				new Character("kanji_206", new string[] {"read"}, new string[] {"doku"}, new string[] {"yomu"}), // 読
				new Character("kanji_207", new string[] {"inside"}, new string[] {"nai"}, new string[] {"uchi"}), // 内
				new Character("kanji_208", new string[] {"south"}, new string[] {"nan"}, new string[] {"minami"}), // 南
				new Character("kanji_209", new string[] {"meat"}, new string[] {"niku"}, null), // 肉
				new Character("kanji_210", new string[] {"horse"}, new string[] {"ba"}, new string[] {"uma"}), // 馬
				new Character("kanji_211", new string[] {"sell"}, new string[] {"bai"}, new string[] {"uru"}), // 売
				new Character("kanji_212", new string[] {"buy"}, new string[] {"bai"}, new string[] {"kau"}), // 買
				new Character("kanji_213", new string[] {"wheat"}, new string[] {"baku"}, new string[] {"mugi"}), // 麦
				new Character("kanji_214", new string[] {"half"}, new string[] {"han"}, new string[] {"nakaba"}), // 半
				new Character("kanji_215", new string[] {"number", "turn"}, new string[] {"ban"}, null), // 番
				new Character("kanji_216", new string[] {"father"}, new string[] {"fu"}, new string[] {"chichi"}), // 父
				new Character("kanji_217", new string[] {"wind"}, new string[] {"fuu", "fu"}, new string[] {"kaze"}), // 風
				new Character("kanji_218", new string[] {"part", "minute"}, new string[] {"bun", "fun", "bu"}, new string[] {"wakeru", "wakaru"}), // 分
				new Character("kanji_219", new string[] {"hear"}, new string[] {"bun", "mon"}, new string[] {"kiku"}), // 聞
				new Character("kanji_220", new string[] {"rice", "America"}, new string[] {"bei", "mai"}, new string[] {"kome"}), // 米
				new Character("kanji_221", new string[] {"walk"}, new string[] {"ho", "bu"}, new string[] {"aruku"}), // 歩
				new Character("kanji_222", new string[] {"mother"}, new string[] {"bo"}, new string[] {"haha"}), // 母
				new Character("kanji_223", new string[] {"direction", "way"}, new string[] {"hou"}, new string[] {"kata"}), // 方
				new Character("kanji_224", new string[] {"north"}, new string[] {"hoku"}, new string[] {"kita"}), // 北
				new Character("kanji_225", new string[] {"every"}, new string[] {"mai"}, null), // 毎
				new Character("kanji_226", new string[] {"younger sister"}, new string[] {"mai"}, new string[] {"imouto"}), // 妹
				new Character("kanji_227", new string[] {"ten thousand"}, new string[] {"man", "ban"}, null), // 万
				new Character("kanji_228", new string[] {"bright"}, new string[] {"mei", "myou"}, new string[] {"akarui", "akiraka"}), // 明
				new Character("kanji_229", new string[] {"cry", "chirp"}, new string[] {"mei"}, new string[] {"naku"}), // 鳴
				new Character("kanji_230", new string[] {"hair", "fur"}, new string[] {"mou"}, new string[] {"ke"}), // 毛
				new Character("kanji_231", new string[] {"gate"}, new string[] {"mon"}, new string[] {"kado"}), // 門
				new Character("kanji_232", new string[] {"night"}, new string[] {"ya"}, new string[] {"yoru", "yo"}), // 夜
				new Character("kanji_233", new string[] {"field"}, new string[] {"ya"}, new string[] {"no"}), // 野
				new Character("kanji_234", new string[] {"friend"}, new string[] {"yuu"}, new string[] {"tomo"}), // 友
				new Character("kanji_235", new string[] {"use"}, new string[] {"you"}, new string[] {"mochiiru"}), // 用
				new Character("kanji_236", new string[] {"weekday"}, new string[] {"you"}, null), // 曜
				new Character("kanji_237", new string[] {"come"}, new string[] {"rai"}, new string[] {"kuru"}), // 来
				new Character("kanji_238", new string[] {"village"}, new string[] {"ri"}, new string[] {"sato"}), // 里
				new Character("kanji_239", new string[] {"reason", "logic"}, new string[] {"ri"}, null), // 理
				new Character("kanji_240", new string[] {"talk"}, new string[] {"wa"}, new string[] {"hanasu", "hanashi"}), // 話
			};
			// The count is taken from the array just built rather than written as a fixed number,
			// so it is 240 with the current entries and follows any edit to the list. It must come
			// after the assignment above, so that it counts the new array and not whatever Kanji
			// held before. Valid indices into Kanji run from 0 to noKanji - 1. For example, with
			// 240 entries the last valid index is 239, which holds kanji_240.
			noKanji = Kanji.Length;
		}
	}
}
