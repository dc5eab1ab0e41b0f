/*
 * Runs one card battle as a state machine that advances one frame at a time. The caller sets
 * KeyPressed and LastKey, then calls Show with a back buffer. Show passes control to the one Show
 * method for the current state, which draws the frame and may choose the next state. The
 * constructor picks the battle type and background from the map number, builds the deck with
 * InitialiseCards and pre-renders every card face with InitialiseCardGraphics, so later drawing
 * only looks cards up through ShowCard. The fields counter, flag1, flag2 and flag3 are scratch
 * values shared by all states; their meaning changes with the state, and flag1 == 0 usually marks
 * the first call in a state. A battle ends either through Consolidation, which writes learning
 * records and money into the player, or in the game-over states.
 */
using System;
using System.Drawing;

namespace Knuckles
{
	public partial class GameBattle
	{
		private const int MAX_WORD_CARDS = 6;
		/// <summary>
		/// Base of the random deck size: InitialiseCards draws Rnd.Next(4) + 3, so an ordinary
		/// battle has 3 to 6 cards in either language.
		/// </summary>
		private const int MIN_WORD_CARDS = 3;
		/// <summary>
		/// While the player has met fewer than this many words, every card of an ordinary
		/// non-Japanese battle is the next unmet word in list order, and all of them count as newly
		/// encountered.
		/// </summary>
		private const int MIN_WORD_ADD_REGARDLESS = 7;
		/// <summary>
		/// Cap on new words per ordinary battle once that first phase is over; fewer are added when
		/// the list has fewer left, and none in a Review battle.
		/// </summary>
		private const int MAX_WORD_NEW = 2;
		/// <summary>
		/// When the player's met-but-unlearnt words reach this count, an ordinary battle is filled
		/// only from player.GetUnlearntWords and adds nothing new.
		/// </summary>
		private const int MIN_WORD_RETROSPECTIVE = 5;
		private const int MAX_CHAR_CARDS = 6;
		private const int MIN_CHAR_CARDS = 3;
		/// <summary>
		/// Katakana counterpart of MIN_WORD_ADD_REGARDLESS: while fewer than this many katakana
		/// have been met, each card is the next katakana in order.
		/// </summary>
		private const int MIN_CHAR_ADD_REGARDLESS = 7;
		/// <summary>
		/// Cap on new kana per ordinary battle in the katakana and hiragana phases; Review battles
		/// add none.
		/// </summary>
		private const int MAX_CHAR_NEW = 2;
		/// <summary>
		/// Backlog of met-but-unlearnt signs of one kana kind that switches InitialiseCards from
		/// adding new signs to reviewing unlearnt signs of that kind.
		/// </summary>
		private const int MIN_KANA_RETROSPECTIVE = 6;
		/// <summary>
		/// Kanji backlog at which each kanji pick in the all-kana phase takes an unlearnt kanji
		/// instead of a new or random one.
		/// </summary>
		private const int MIN_KANJI_RETROSPECTIVE = 3;
		/// <summary>
		/// Used as Rnd.Next(NEW_CHAR_CHANCE) == 0. Once the player has met some signs of a kind,
		/// each pick in the all-kana phase therefore introduces a new one with a chance of one in
		/// two.
		/// </summary>
		private const int NEW_CHAR_CHANCE = 2;
		private const int MAX_MENU_TIME = 15;
		/// <summary>
		/// Seconds allowed to type an answer. ShowTypeCard counts this down once per second and
		/// submits the answer when it reaches zero.
		/// </summary>
		private const int MAX_TYPE_TIME = 20;
		/// <summary>
		/// Each card starts with Rnd.Next(3) + 1 life, so it must be answered right 1 to 3 times
		/// before it leaves the stack.
		/// </summary>
		private const int MAX_CARD_LIFE = 3;
		/// <summary>
		/// Typed text is cut to this many characters.
		/// </summary>
		private const int MAX_ANSWER_LENGTH = 50;
		/// <summary>
		/// The damage of a wrong answer is Rnd.Next(MAX - MIN) + MIN. That is 141 to 198, because
		/// the upper bound of Random.Next is exclusive.
		/// </summary>
		private const int MIN_CARD_ATTACK = 141;
		private const int MAX_CARD_ATTACK = 199;
		/// <summary>
		/// An escape succeeds when Rnd.Next(ESCAPE_CHANCE) &lt;= ESCAPE_MIN, that is on the values
		/// 0 to 6 out of 0 to 9: seven chances in ten.
		/// </summary>
		private const int ESCAPE_CHANCE = 10;
		private const int ESCAPE_MIN = 6;
		private const int SUCCESSIVE_CHANCE = 3;
		/// <summary>
		/// Pixel gap kept between the bottom of the buffer and the reading list drawn under a card.
		/// </summary>
		private const int LIST_ABOVE = 30;

		/// <summary>
		/// Normal, Tutorial and Review are ordinary battles: their cards come from the player's
		/// progress and are shown face up. Each SonicBattle value is a special battle with a fixed
		/// card count, a fixed index range of content and face-down cards in the stack.
		/// </summary>
		private enum BattleTyp
		{
			Normal,				Tutorial,			Review,
			SonicBattle01,		SonicBattle02,		SonicBattle03,
			SonicBattle04,		SonicBattle05,		SonicBattle06,
			SonicBattle07,		SonicBattle08,		SonicBattle09,
			SonicBattle10,		SonicBattle11,		SonicBattle12,
			SonicBattle13,		SonicBattle14,		SonicBattle15,
			SonicBattle16,		SonicBattle17
		}
		/// <summary>
		/// Chosen once in the constructor. Besides the deck, it decides card visibility in the
		/// stack and whether Escape can be selected, which is only in Normal battles.
		/// </summary>
		private BattleTyp battleType;

		/// <summary>
		/// Frame names of the death, heal and attack sprites. The frames are loaded into
		/// framesAnimation only when an animation starts, and disposed when it ends.
		/// </summary>
		private string[] deathFiles;
		private string[] healFiles;
		/// <summary>
		/// The first index of attackFiles is the attack kind. ShowCardKilled stores it in flag2 and
		/// passes it to Offset, whose cases 0 to 4 follow the same order.
		/// </summary>
		private string[][] attackFiles;
		/// <summary>
		/// The order is relied on: ShowPlayerMenu treats index 0 as the card confrontation, 1 as
		/// the item menu and 2 as the escape.
		/// </summary>
		private string[] menuItems = new string[] {"Confrontation", "Articles", "Escape"};
		/// <summary>
		/// One Japanese card. Readings are the accepted answers, Index is the sign's position in
		/// its GameContent list and in the matching player record array, and Appearance is the
		/// image drawn on the card face.
		/// </summary>
		private struct BattleCharacter
		{
			public CharacterTyp Type;
			public string[] Readings;
			public int Index;
			public Bitmap Appearance;
		}
		/// <summary>
		/// One word card; Index points into GameContent.Words and into player.InfoWords.
		/// </summary>
		private struct BattleWord
		{
			public Word Word;
			public int Index;
		}
		public bool Paused = false;
		/// <summary>
		/// Refreshed on each menu redraw; the cursor skips disabled entries and draws them in
		/// brown.
		/// </summary>
		private bool[] menuItemsSelectable;
		private GamePlayer player;
		private Bitmap background;
		private Game.Lang language;
		private Game.BattleSta state;
		/// <summary>
		/// Key state written by the caller through KeyPressed. Each state clears the flags it has
		/// acted on, so one press acts only once.
		/// </summary>
		private Game.KeyPre keyPressed;
		/// <summary>
		/// Text typed since the previous frame; ShowTypeCard appends it to answer and then empties
		/// it.
		/// </summary>
		private string lastKey;
		/// <summary>
		/// Index of the card in play. It stays -1 until the first card is drawn, which lets
		/// ShowMovePlayerIn tell the opening entry from later ones.
		/// </summary>
		private int currentCard;
		private string answer;
		/// <summary>
		/// counter and flag1 to flag3 are scratch values reused by every state, with a different
		/// meaning in each: animation frame, seconds left, menu cursor, matched reading or attack
		/// kind. Most states reset them before handing over, and most treat flag1 == 0 as their
		/// first call.
		/// </summary>
		private int counter;
		private int flag1;
		private int flag2;
		private int flag3;
		/// <summary>
		/// Index of the item chosen in ShowItemMenu; ShowCardKilled turns it into its effect.
		/// </summary>
		private int itemUsed;
		private DateTime dateTimeThen;
		/// <summary>
		/// Set by choosing Escape. A failed escape brings the player back and makes the next card
		/// attack at once.
		/// </summary>
		private bool escaped;
		/// <summary>
		/// True from choosing an item until ShowMovePlayerIn moves on to a card. While it is set,
		/// the exit and re-entry skip the card and the heal sprite plays instead of an attack.
		/// </summary>
		private bool usingItem;
		/// <summary>
		/// When set, a game over revives the player once with 700 life. ShowPlayerMenu sets it on
		/// every call in the Tutorial, and item 3 sets it in any battle. It also turns the life bar
		/// yellow outside the Tutorial.
		/// </summary>
		private bool revolution;
		/// <summary>
		/// Raised by one for each correct answer; Consolidation adds it to player.Money.
		/// </summary>
		private int moneyGained;
		/// <summary>
		/// The ten card backgrounds. MakeWordCard picks one by word type modulo 10, and
		/// MakeCharacterCard picks one by character type.
		/// </summary>
		private Bitmap[] cards;
		/// <summary>
		/// A pre-rendered face-up and face-down picture for each card, indexed like the deck and
		/// returned by ShowCard.
		/// </summary>
		private Bitmap[] visibleCards;
		private Bitmap[] invisibleCards;
		private Bitmap[] framesMain;
		/// <summary>
		/// Frames of the animation playing now (attack, heal or death); replaced each time an
		/// animation starts.
		/// </summary>
		private Bitmap[] framesAnimation;
		public Bitmap[] framesText;
		private Bitmap lifeBar;
		/// <summary>
		/// Starts true for every card, and only ShowAnswerIncorrect clears it. A card answered
		/// wrong once therefore counts as wrong in Consolidation, even if it is later answered
		/// right.
		/// </summary>
		private bool[] cardCorrect;
		/// <summary>
		/// Answers still needed for each card. A card at 0 is no longer drawn in the stack and
		/// cannot be picked again.
		/// </summary>
		private int[] cardLife;
		/// <summary>
		/// Deck size, settled by InitialiseCards, which can shrink it in kanji battles. Arrays
		/// sized from it must therefore be created after that call.
		/// </summary>
		private int noCards;
		private BattleCharacter[] battleCharacters;
		private BattleWord[] battleWords;
		/// <summary>
		/// How many of the deck's cards ShowNewlyEncountered introduces before play; the matching
		/// array holds copies of those cards.
		/// </summary>
		private int noNewlyEncountered;
		private BattleCharacter[] newlyEncounteredCharacters;
		private BattleWord[] newlyEncounteredWords;

		// CONSTRUCTOR

		public GameBattle(GamePlayer player, Game.Lang language, int mapNo)
		{
			this.player = player;
			this.language = language;
			
			// ShowNewlyEncountered is the first state; when nothing is new, it moves straight on
			// to MoveCards.
			state = Game.BattleSta.ShowNewlyEncountered;

			// Map numbers choose the battle type: -1 is the Tutorial, -14 the Review, -2 to -13
			// and -15 to -19 the SonicBattle values, and every other number Normal. Each case
			// picks one of six sky backgrounds at random, Rnd.Next(6) giving the digit 0 to 5.
			switch (mapNo)
			{
			case -1:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.Tutorial;
				break;

			case -2:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle01;
				break;

			case -3:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle02;
				break;

			case -4:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle03;
				break;

			case -5:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle04;
				break;

			case -6:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle05;
				break;

			case -7:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle06;
				break;

			case -8:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle07;
				break;

			case -9:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle08;
				break;

			case -10:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle09;
				break;

			case -11:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle10;
				break;

			case -12:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle11;
				break;

			case -13:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle12;
				break;

			case -14:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.Review;
				break;

			case -19:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.SonicBattle17;
				break;

			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 9:
			case 10:
			case 11:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.Normal;
				break;

			case -15:
			case -16:
			case -17:
			case -18:
			// Map 72 and maps -15 to -18 share a red tint over the sky; map 72 stays a Normal
			// battle.
			case 72:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.Normal;
				if (mapNo == -15)
				{
					battleType = BattleTyp.SonicBattle13;
				}
				else if (mapNo == -16)
				{
					battleType = BattleTyp.SonicBattle14;
				}
				else if (mapNo == -17)
				{
					battleType = BattleTyp.SonicBattle15;
				}
				else if (mapNo == -18)
				{
					battleType = BattleTyp.SonicBattle16;
				}

				// The tint is a red fill at alpha 150 drawn over a copy of the picture; the
				// original bitmap is disposed and replaced by the copy.
				Bitmap background2 = new Bitmap(background.Width, background.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
				using (Graphics g = Graphics.FromImage(background2))
				{
					g.DrawImage(background, 0, 0, background.Width, background.Height);
					SolidBrush brush = new SolidBrush(Color.FromArgb(150, Color.Red));
					g.FillRectangle(brush, 0, 0, background2.Width, background2.Height);
					brush.Dispose();
				}
				background.Dispose();
				background = background2;
				break;

			default:
				background = LoadFrame("bgSky0" + Game.Rnd.Next(6).ToString());
				battleType = BattleTyp.Normal;
				break;
			}


			Bitmap backgroundOld = background;
			// All backgrounds are resampled to the screen size, whatever their source size.
			background = new Bitmap(Game.SCREEN_WIDTH, Game.SCREEN_HEIGHT, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
			using (Graphics g = Graphics.FromImage(background))
			{
				g.DrawImage(backgroundOld, 0, 0, background.Width, background.Height);
			}
			backgroundOld.Dispose();

			// cards[i] is loaded from the file with the same number; MakeWordCard and
			// MakeCharacterCard pick backgrounds by this index.
			cards = new Bitmap[10];
			cards[0] = LoadFrameTransparent("card00");
			cards[1] = LoadFrameTransparent("card01");
			cards[2] = LoadFrameTransparent("card02");
			cards[3] = LoadFrameTransparent("card03");
			cards[4] = LoadFrameTransparent("card04");
			cards[5] = LoadFrameTransparent("card05");
			cards[6] = LoadFrameTransparent("card06");
			cards[7] = LoadFrameTransparent("card07");
			cards[8] = LoadFrameTransparent("card08");
			cards[9] = LoadFrameTransparent("card09");

			framesMain = new Bitmap[2];
			framesMain[0] = LoadFrameTransparent("battleMain01");
			framesMain[1] = LoadFrameTransparent("battleMain02");

			// These indexes are used by number elsewhere: 1 and 2 in ShowReadyGo, 3 in
			// ShowEndBattle, 4 in ShowGameOver, 6 as the OK mark above a reading list, and 7 as
			// the face of hidden cards.
			framesText = new Bitmap[8];
			framesText[0] = LoadFrameTransparent("textBattle");
			framesText[1] = LoadFrameTransparent("textReady");
			framesText[2] = LoadFrameTransparent("textGo");
			framesText[3] = LoadFrameTransparent("textCongratulations");
			framesText[4] = LoadFrameTransparent("textGameOver");
			framesText[5] = LoadFrameTransparent("textPause");
			framesText[6] = LoadFrameTransparent("textOK");
			framesText[7] = LoadFrameTransparent("textQuestion");

			lifeBar = LoadFrameTransparent("battleLifeBar");

			counter = 0;
			noNewlyEncountered = 0;
			moneyGained = 0;
			flag1 = 0;
			flag2 = 0;
			flag3 = 0;
			currentCard = -1;
			itemUsed = -1;
			answer = "";
			escaped = false;
			usingItem = false;
			revolution = false;

			menuItemsSelectable = new bool[menuItems.Length];
			for (int i = 0; i < menuItemsSelectable.Length; i++)
			{
				menuItemsSelectable[i] = true;
			}

			deathFiles = new string[]
				{
					"battleSpriteDeath01",		"battleSpriteDeath02",		"battleSpriteDeath03",
					"battleSpriteDeath04",		"battleSpriteDeath05",		"battleSpriteDeath06",
					"battleSpriteDeath07",		"battleSpriteDeath08",		"battleSpriteDeath09",
					"battleSpriteDeath10",		"battleSpriteDeath11",		"battleSpriteDeath12",
					"battleSpriteDeath13",		"battleSpriteDeath14",		"battleSpriteDeath15",
					"battleSpriteDeath16",		"battleSpriteDeath17",		"battleSpriteDeath18"
				};

			healFiles = new string[]
				{
					"battleSpriteHeal01",		"battleSpriteHeal02",		"battleSpriteHeal03",
					"battleSpriteHeal04",		"battleSpriteHeal05",		"battleSpriteHeal06",
					"battleSpriteHeal07",		"battleSpriteHeal08",		"battleSpriteHeal09",
					"battleSpriteHeal10",		"battleSpriteHeal11",		"battleSpriteHeal12",
					"battleSpriteHeal13",		"battleSpriteHeal14",		"battleSpriteHeal15",
					"battleSpriteHeal16",		"battleSpriteHeal17",		"battleSpriteHeal18",
					"battleSpriteHeal19",		"battleSpriteHeal20"
				};

			attackFiles = new string[][]
				{
					new string[] // 0 Rock
					{
						"battleSpriteRock01",		"battleSpriteRock02",		"battleSpriteRock03",
						"battleSpriteRock04",		"battleSpriteRock05",		"battleSpriteRock06",
						"battleSpriteRock07",		"battleSpriteRock08",		"battleSpriteRock09",
						"battleSpriteRock10",		"battleSpriteRock11",		"battleSpriteRock12",
						"battleSpriteRock13",		"battleSpriteRock14",		"battleSpriteRock15",
						"battleSpriteRock16",		"battleSpriteRock17",		"battleSpriteRock18",
						"battleSpriteRock19",		"battleSpriteRock20",		"battleSpriteRock21",
						"battleSpriteRock22",		"battleSpriteRock23",		"battleSpriteRock24",
						"battleSpriteRock25",		"battleSpriteRock26",		"battleSpriteRock27"
					},
					new string[] // 1 Jump
					{
						"battleSpriteJump01",		"battleSpriteJump02",		"battleSpriteJump03",
						"battleSpriteJump04",		"battleSpriteJump05",		"battleSpriteJump06",
						"battleSpriteJump07",		"battleSpriteJump08",		"battleSpriteJump09",
						"battleSpriteJump10",		"battleSpriteJump11",		"battleSpriteJump12",
						"battleSpriteJump13",		"battleSpriteJump14",		"battleSpriteJump15",
						"battleSpriteJump16",		"battleSpriteJump17",		"battleSpriteJump18",
						"battleSpriteJump19",		"battleSpriteJump20",		"battleSpriteJump21",
						"battleSpriteJump22",		"battleSpriteJump23",		"battleSpriteJump24",
						"battleSpriteJump25",		"battleSpriteJump26"
					},
					new string[] // 2 Poke
					{
						"battleSpritePoke01",		"battleSpritePoke02",		"battleSpritePoke03",
						"battleSpritePoke04",		"battleSpritePoke05",		"battleSpritePoke06",
						"battleSpritePoke07",		"battleSpritePoke08",		"battleSpritePoke09",
						"battleSpritePoke10",		"battleSpritePoke11",		"battleSpritePoke12",
						"battleSpritePoke13",		"battleSpritePoke14",		"battleSpritePoke15",
						"battleSpritePoke16",		"battleSpritePoke17",		"battleSpritePoke18"
					},
					new string[] // 3 Slide
					{
						"battleSpriteSlide01",		"battleSpriteSlide02",		"battleSpriteSlide03",
						"battleSpriteSlide04",		"battleSpriteSlide05",		"battleSpriteSlide06",
						"battleSpriteSlide07",		"battleSpriteSlide08",		"battleSpriteSlide09",
						"battleSpriteSlide10",		"battleSpriteSlide11",		"battleSpriteSlide12",
						"battleSpriteSlide13",		"battleSpriteSlide14",		"battleSpriteSlide15",
						"battleSpriteSlide16",		"battleSpriteSlide17",		"battleSpriteSlide18",
						"battleSpriteSlide19",		"battleSpriteSlide20",		"battleSpriteSlide21",
						"battleSpriteSlide22",		"battleSpriteSlide23",		"battleSpriteSlide24",
						"battleSpriteSlide25",		"battleSpriteSlide26",		"battleSpriteSlide27",
						"battleSpriteSlide28",		"battleSpriteSlide29",		"battleSpriteSlide30",
						"battleSpriteSlide31",		"battleSpriteSlide32"
					},
					new string[] // 4 Swipe
					{
						"battleSpriteSwipe01",		"battleSpriteSwipe02",		"battleSpriteSwipe03",
						"battleSpriteSwipe04",		"battleSpriteSwipe05",		"battleSpriteSwipe06",
						"battleSpriteSwipe07",		"battleSpriteSwipe08",		"battleSpriteSwipe09",
						"battleSpriteSwipe10",		"battleSpriteSwipe11",		"battleSpriteSwipe12",
						"battleSpriteSwipe13",		"battleSpriteSwipe14",		"battleSpriteSwipe15",
						"battleSpriteSwipe16",		"battleSpriteSwipe17",		"battleSpriteSwipe18",
						"battleSpriteSwipe19",		"battleSpriteSwipe20",		"battleSpriteSwipe21",
						"battleSpriteSwipe22",		"battleSpriteSwipe23",		"battleSpriteSwipe24",
						"battleSpriteSwipe25",		"battleSpriteSwipe26",		"battleSpriteSwipe27",
						"battleSpriteSwipe28",		"battleSpriteSwipe29",		"battleSpriteSwipe30",
						"battleSpriteSwipe31"
					}
				};
			
			// The order matters. InitialiseCards fixes noCards and the deck,
			// InitialiseCardGraphics renders from that deck, and only then can the per-card life
			// and result arrays be sized.
			InitialiseCards();
			InitialiseCardGraphics();
			cardLife = new int[noCards];
			cardCorrect = new bool[noCards];
			for (int i = 0; i < noCards; i++)
			{
				// This card needs 1 to 3 correct answers.
				cardLife[i] = Game.Rnd.Next(MAX_CARD_LIFE) + 1;
				Console.WriteLine("" + i + ": " + cardLife[i]);
				cardCorrect[i] = true;
			}
		}

		// METHODS

		private static Bitmap LoadFrameTransparent(string filename)
		{
			// Resources are named Knuckles.<name>.bmp. The colour of the top-left pixel becomes
			// transparent everywhere in the picture, so each sprite file needs its background
			// colour in that corner.
			Bitmap bitmap = new Bitmap(typeof(GameBattle).Assembly.GetManifestResourceStream("Knuckles." + filename + ".bmp"));
			bitmap.MakeTransparent(bitmap.GetPixel(0, 0));
			return bitmap;
		}

		private static Bitmap LoadFrame(string filename)
		{
			// Names starting with bg load as PNG backgrounds and all other names as BMP; the name
			// needs at least two characters for Substring. No transparency is applied here.
			if (filename.Substring(0, 2) == "bg")
			{
				return new Bitmap(typeof(GameBattle).Assembly.GetManifestResourceStream("Knuckles." + filename + ".png"));
			}
			return new Bitmap(typeof(GameBattle).Assembly.GetManifestResourceStream("Knuckles." + filename + ".bmp"));
		}

		/// <summary>
		/// Calls the method for the current state. For MovePlayerIn and MovePlayerOut, Show draws
		/// the background first, because those methods draw over the buffer without clearing it.
		/// Show has no branch for BattleFinished or GameOverFinished, so once the battle has set
		/// one of those it returns false.
		/// </summary>
		public bool Show(Bitmap buffer)
		{
			if (state == Game.BattleSta.StartBattle)
			{
				return ShowStartBattle(buffer);
			}
			if (state == Game.BattleSta.ShowNewlyEncountered)
			{
				return ShowNewlyEncountered(buffer);
			}
			if (state == Game.BattleSta.MoveCards)
			{
				return ShowMoveCards(buffer);
			}
			if (state == Game.BattleSta.MovePlayerIn)
			{
				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
				}
				return ShowMovePlayerIn(buffer);
			}
			if (state == Game.BattleSta.ReadyGo)
			{
				return ShowReadyGo(buffer);
			}
			if (state == Game.BattleSta.PlayerMenu)
			{
				return ShowPlayerMenu(buffer);
			}
			if (state == Game.BattleSta.ShowCard)
			{
				return ShowShowCard(buffer);
			}
			if (state == Game.BattleSta.TypeCard)
			{
				return ShowTypeCard(buffer);
			}
			if (state == Game.BattleSta.AnswerCorrect)
			{
				return ShowAnswerCorrect(buffer);
			}
			if (state == Game.BattleSta.AnswerIncorrect)
			{
				return ShowAnswerIncorrect(buffer);
			}
			if (state == Game.BattleSta.RemoveCard)
			{
				return ShowRemoveCard(buffer);
			}
			if (state == Game.BattleSta.CardKilled)
			{
				return ShowCardKilled(buffer);
			}
			if (state == Game.BattleSta.MovePlayerOut)
			{
				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
				}
				return ShowMovePlayerOut(buffer);
			}
			if (state == Game.BattleSta.GameOver)
			{
				return ShowGameOver(buffer);
			}
			if (state == Game.BattleSta.EndBattle)
			{
				return ShowEndBattle(buffer);
			}
			if (state == Game.BattleSta.ItemMenu)
			{
				return ShowItemMenu(buffer);
			}
			return false;
		}

		/// <summary>
		/// The caller reads this to detect BattleFinished or GameOverFinished; the setter replaces
		/// the state directly.
		/// </summary>
		public Game.BattleSta State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		/// <summary>
		/// Builds one word card at twice the background's size. It writes the type label in gold
		/// near the top and, centred at four ninths of the height, draws one of three things: the
		/// word's text, the picture named by Lang1 for image cards, or the question picture when
		/// the card is face down.
		/// </summary>
		private Bitmap MakeWordCard(BattleWord battleWord, bool visible)
		{
			// gets the word
			Word word = battleWord.Word;
			// The enum name is shown with underscores as spaces. Names of 13 characters or more
			// become their first 10 characters, trimmed, plus a dot, so a 16-character name shows
			// as at most 11 characters.
			string type = word.Type.ToString().Replace('_', ' ');
			if (type.Length >= 13)
			{
				type = type.Substring(0, 10).Trim() + ".";
			}

			// breaks up word divided by the ~ character
			// formats the result
			int maxLength = 0;
			// Text words may hold up to three lines separated by ~. Further lines are dropped, and
			// blank lines become a space so they still take a line of height.
			string[] lines;
			if (word.ImageCard)
			{
				lines = new string[]{word.Lang1};
			}
			else
			{
				lines = word.Lang1.Split('~');
				for (int i = 0; i < lines.Length; i++)
				{
					lines[i] = lines[i].Trim();
					if (lines[i].Length == 0)
					{
						lines[i] = " ";
					}
				}
				if (lines.Length > 3)
				{
					string[] lines2 = new string[3];
					for (int i = 0; i < lines2.Length; i++)
					{
						lines2[i] = lines[i];
					}
					lines = lines2;
				}
				else if (lines.Length == 0)
				{
					lines = new string[]{"~"};
				}
				
				// gets the max number of characters
				maxLength = 2;
				for (int i = 0; i < lines.Length; i++)
				{
					if (lines[i].Length > maxLength)
					{
						maxLength = lines[i].Length;
					}
				}
				
			}
			
			// draws background			
			int frameNo = (int)word.Type % 10;
			int scaling = 2;
			// This Bitmap constructor copies the background scaled to twice its size, so all later
			// coordinates are in the doubled size.
			Bitmap bitmap = new Bitmap(cards[frameNo], cards[frameNo].Width * scaling, cards[frameNo].Height * scaling);
			// The label font is a tenth of the card height minus one pixel. The word itself is
			// rendered large at 60 pixels and then scaled down onto the card.
			Font font = new Font("Lucida Console", bitmap.Height / 10 - 1, FontStyle.Regular, GraphicsUnit.Pixel);
			Font fontHuge = new Font("Lucida Console", 60, FontStyle.Regular, GraphicsUnit.Pixel);
			
			Bitmap convertBitmap;
			// makes word picture
			if (visible)
			{
				if (word.ImageCard)
				{
					try
					{
						// For image cards Lang1 is a file path. Any failure to load it falls back
						// to the blank picture from the resources. The loaded image is copied into
						// a 32bpp premultiplied bitmap, so the file bitmap can be disposed when
						// the using block ends.
						using (Bitmap bitmap2 = (Bitmap)Bitmap.FromFile(word.Lang1))
						{
							convertBitmap = new Bitmap(bitmap2.Width, bitmap2.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
							using (Graphics g = Graphics.FromImage(convertBitmap))
							{
								g.Clear(Color.Transparent);
								g.DrawImage(bitmap2, 0, 0, convertBitmap.Width, convertBitmap.Height);
							}
						}
					}
					catch
					{
						convertBitmap = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("Knuckles.kanji_blank.gif"));
					}
				}
				else
				{
					int width = 0;
					int height = 0;
					Bitmap[] bitmaps = new Bitmap[lines.Length];
					// Each line is measured and drawn into its own bitmap at 60 pixels. All lines
					// are then stacked, each centred horizontally, into one picture as tall as
					// their heights together and as wide as the widest line.
					for (int i = 0; i < lines.Length; i++)
					{
						using (Graphics g = Graphics.FromImage(bitmap))
						{
							bitmaps[i] = new Bitmap((int)g.MeasureString(lines[i], fontHuge).Width, (int)fontHuge.GetHeight(g));
						}
						using (Graphics g = Graphics.FromImage(bitmaps[i]))
						{
							g.FillRectangle(Brushes.Transparent, 0, 0, bitmaps[i].Width, bitmaps[i].Height);
							g.DrawString(lines[i], fontHuge, Brushes.Black, 0, 0);
						}
						height += bitmaps[i].Height;
						if (width < bitmaps[i].Width)
						{
							width = bitmaps[i].Width;
						}
					}
					convertBitmap = new Bitmap(width, height);
					using (Graphics g = Graphics.FromImage(convertBitmap))
					{
						int pos = 0;
						g.FillRectangle(Brushes.Transparent, 0, 0, width, height);
						for (int i = 0; i < lines.Length; i++)
						{
							g.DrawImageUnscaled(bitmaps[i], (width - bitmaps[i].Width) / 2, pos);
							pos += bitmaps[i].Height;
							bitmaps[i].Dispose();
						}
					}
				}
			}
			else
			{
				// Face-down cards use the shared question picture, which must not be disposed
				// here; that is why the Dispose call below checks visible.
				convertBitmap = framesText[7];
			}
			
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				int width;
				int height;
				// Multi-line and image pictures are fitted, keeping their aspect, into a box width
				// / 1.8 high and as wide as the card minus 15. Single lines take the full width
				// minus 15 and the height their aspect gives. Example: a card 200 wide gives a box
				// 111 high and 185 wide. A 300 × 100 picture would be 333 wide at height 111, so
				// it is cut to height 61 at width 185.
				if (lines.Length > 1 && visible || word.ImageCard)
				{
					height = (int)(bitmap.Width / 1.8);
					width = bitmap.Width - 15;
					int scaledWidth = (int)((float)height / convertBitmap.Height * convertBitmap.Width);
					if (scaledWidth > width)
					{
						height = (int)((float)width / scaledWidth * height);
					}
					else
					{
						width = scaledWidth;
					}
				}
				else
				{
					width = bitmap.Width - 15;
					height = (int)((float)width / convertBitmap.Width * convertBitmap.Height);
				}
				// Visible image cards shrink to 6/7 of that size. Visible words of at most 2
				// characters shrink to 3/4 of it, minus 5 pixels.
				if (word.ImageCard && visible)
				{
					width = width * 6 / 7;
					height = height * 6 / 7;
				}
				else if (maxLength <= 2)
				{
					if (visible)
					{
						width = width * 3 / 4 - 5;
						height = height * 3 / 4 - 5;
					}
				}
				// The picture is centred horizontally; vertically its middle sits 5 pixels above
				// four ninths of the card height.
				int posX = (bitmap.Width - width) / 2;
				int posY = bitmap.Height / 9 * 4 - height / 2 - 5;
				if (maxLength == 1)
				{
					g.DrawImage(convertBitmap, posX, posY + 10, width, height);
				}
				else
				{
					g.DrawImage(convertBitmap, posX, posY, width, height);
				}
			}
			if (visible)
			{
				convertBitmap.Dispose();
			}
			fontHuge.Dispose();

			// writes type of card
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// The label is centred by its measured width, one eighth of the way down minus 4
				// pixels.
				int posX = (bitmap.Width - (int)g.MeasureString(type, font).Width) / 2;
				int posY = bitmap.Height / 8 - 4;
				g.DrawString(type, font, Brushes.Gold, posX, posY);
			}
			font.Dispose();
			
			// returns bitmap
			return bitmap;
		}

		/// <summary>
		/// Builds a kana or kanji card. The character image is drawn on the type's background at
		/// that background's own size. Then the whole card is doubled and the type label written in
		/// gold, so the label is drawn at full resolution while the image is scaled up with the
		/// card.
		/// </summary>
		private Bitmap MakeCharacterCard(BattleCharacter battleCharacter, bool visible)
		{
			// draws background
			Bitmap convertBitmap;
			if (visible)
			{
				convertBitmap = battleCharacter.Appearance;
			}
			else
			{
				convertBitmap = framesText[7];
			}
			
			
			string type;
			int frameNo;
			// Each character type has a fixed background frame and label; the frame numbers are
			// indexes into cards.
			switch (battleCharacter.Type)
			{
			case CharacterTyp.Katakana:
				type = "Katakana";
				frameNo = 1;
				break;
			case CharacterTyp.Hiragana:
				type = "Hiragana";
				frameNo = 8;
				break;
			case CharacterTyp.KatakanaComb:
				type = "Katakana EX";
				frameNo = 9;
				break;
			case CharacterTyp.HiraganaComb:
				type = "Hiragana EX";
				frameNo = 6;
				break;
			case CharacterTyp.KanjiCore:
				type = "Kanji Core";
				frameNo = 2;
				break;
			case CharacterTyp.KanjiOn:
				type = "Kanji ON";
				frameNo = 0;
				break;
			case CharacterTyp.KanjiKun:
				type = "Kanji KUN";
				frameNo = 7;
				break;
			default:
				type = null;
				frameNo = 0;
				break;
			}
			
			int scaling = 1;
			Bitmap bitmap = new Bitmap(cards[frameNo], cards[frameNo].Width * scaling, cards[frameNo].Height * scaling);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// writes characters
				int width = bitmap.Width - 35;
				// The image is drawn as wide as the card minus 35, or minus 15 for face-down cards
				// and combination kana, with its height taken from its aspect ratio.
				if (!visible || (battleCharacter.Type == CharacterTyp.HiraganaComb ||
								 battleCharacter.Type == CharacterTyp.KatakanaComb))
				{
					width += 20;
				}
				int height = (int)((float)width / convertBitmap.Width * convertBitmap.Height);
				int posX = (bitmap.Width - width) / 2;
				int posY = bitmap.Height / 9 * 4 - height / 2 - 2;
				g.DrawImage(convertBitmap, posX, posY, width, height);
			}
			
			// Doubling here gives character cards the same size as word cards, which are built at
			// twice the background size from the start.
			Bitmap bitmap2 = new Bitmap(bitmap, bitmap.Width * 2, bitmap.Height * 2);
			bitmap.Dispose();
			bitmap = bitmap2;
			Font font = new Font("Lucida Console", bitmap.Height / 10 - 1, FontStyle.Regular, GraphicsUnit.Pixel);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// writes type of card
				int posX = (bitmap.Width - (int)g.MeasureString(type, font).Width) / 2;
				int posY = bitmap.Height / 8 - 4;
				g.DrawString(type, font, Brushes.Gold, posX, posY);
			}
			font.Dispose();
			
			// returns bitmap
			return bitmap;
		}

		/// <summary>
		/// Renders a list of strings into a new bitmap, framed like the game's other boxes. Entries
		/// are centred one per row; the entry at index selected is pale green and the rest are
		/// white, and selected -1 highlights none. The caller owns the result and disposes it.
		/// </summary>
		private Bitmap ShowList(string[] list, int selected)
		{
			Bitmap bitmap = new Bitmap(1, 1);
			int fontSize;
			int fontOffset;
			// Font and row gap shrink as the list grows: 20 px with a 3 px gap up to 4 entries, 10
			// px with 2 px up to 8, and 10 px with 1 px beyond that.
			if (list.Length > 8)
			{
				fontSize = 10;
				fontOffset = 1;
			}
			else if (list.Length > 4)
			{
				fontSize = 10;
				fontOffset = 2;
			}
			else
			{
				fontSize = 20;
				fontOffset = 3;
			}
			Font font = new Font("Lucida Console", fontSize, GraphicsUnit.Pixel);
			// The longest entry by character count sizes the box; with the fixed-width Lucida
			// Console font it is also the widest.
			int longest = 0;
			int pos = 0;
			for (int i = 0; i < list.Length; i++)
			{
				if (list[i].Length > longest)
				{
					longest = list[i].Length;
					pos = i;
				}
			}
			int width;
			int height;
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// Width is the longest entry plus a space, times 3/2; height is one row per entry
				// plus 16. Example: 3 entries at 20 px give (20 + 3) × 3 + 16 = 85.
				width = (int)g.MeasureString(list[pos] + " ", font).Width * 3 / 2;
				height = (fontSize + fontOffset) * list.Length + 16;
			}
			bitmap.Dispose();
			// One extra pixel each way leaves room for the black shadow drawn one pixel down and
			// right.
			bitmap = new Bitmap(width + 1, height + 1);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.FillRectangle(Brushes.Transparent, 0, 0, bitmap.Width, bitmap.Height);
				g.FillRectangle(Brushes.Black, 1, 1, bitmap.Width, bitmap.Height);
				g.FillRectangle(Brushes.BlueViolet, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
				g.DrawRectangle(Pens.PaleTurquoise, 2, 2, bitmap.Width - 6 - 1, bitmap.Height - 5 - 1);
				g.DrawRectangle(Pens.PaleTurquoise, 4, 4, bitmap.Width - 10 - 1, bitmap.Height - 9 - 1);
				for (int i = 0; i < list.Length; i++)
				{
					int posX = (bitmap.Width - (int)g.MeasureString(list[i], font).Width) / 2 - 1;
					// Rows start 9 pixels down. Each entry is drawn first in black, then in colour
					// one pixel to the right, which gives it a shadow.
					int posY = 9 + (fontSize + fontOffset) * i;
					g.DrawString(list[i], font, Brushes.Black, posX, posY);
					if (i == selected)
					{
						g.DrawString(list[i], font, Brushes.PaleGreen, posX + 1, posY);
					}
					else
					{
						g.DrawString(list[i], font, Brushes.White, posX + 1, posY);
					}
				}
				font.Dispose();
				return bitmap;
			}
		}

		/// <summary>
		/// Chooses the deck: it fills battleCharacters for Japanese or battleWords otherwise, plus
		/// the newly-encountered list and its count. Special battles draw at random from fixed
		/// index ranges. Ordinary battles follow the player's progress and raise the player's
		/// encountered counters for what they introduce, so each call moves that progress on.
		/// </summary>
		private void InitialiseCards()
		{
			// Gives 3 to 6 cards. For Japanese in KnowAllKana mode, a draw of 3 stays 3 (one
			// chance in four) and every other draw becomes 6.
			noCards = Game.Rnd.Next(4) + MIN_WORD_CARDS;
			if (language == Game.Lang.Japanese && GameContent.JapaneseType == GameContent.JapaneseTyp.KnowAllKana)
			{
				if (noCards <= 3)
				{
					noCards = 3;
				}
				else
				{
					noCards = 6;
				}
			}
			if (language == Game.Lang.Japanese)
			{
				// if a special battle
				if
				(
					battleType != BattleTyp.Normal &&
					battleType != BattleTyp.Tutorial &&
					battleType != BattleTyp.Review
				)
				{
					// Special Japanese battles: pos2 and pos1 bound the index range, drawn as
					// Rnd.Next(pos1 - pos2) + pos2, which runs from pos2 inclusive to pos1
					// exclusive. cardsLeft is the deck size.
					int cardsLeft = 0;
					int pos1 = 0;
					int pos2 = 0;
					noNewlyEncountered = 0;
					newlyEncounteredCharacters = new BattleCharacter[0];
					// In Clueless mode the first four special battles use kana only: katakana 0 to
					// 29, then 30 up to the end of the katakana, then the same two ranges for
					// hiragana. They fill the deck and return, with none of their cards new.
					if (GameContent.JapaneseType == GameContent.JapaneseTyp.Clueless)
					{
						if
						(
							battleType == BattleTyp.SonicBattle01 ||
							battleType == BattleTyp.SonicBattle02 ||
							battleType == BattleTyp.SonicBattle03 ||
							battleType == BattleTyp.SonicBattle04
						)
						{
							switch (battleType)
							{
							case BattleTyp.SonicBattle01:
								cardsLeft = 12;
								pos1 = 30;
								pos2 = 0;
								break;

							case BattleTyp.SonicBattle02:
								cardsLeft = 15;
								pos1 = GameContent.NoKatakana;
								pos2 = 30;
								break;

							case BattleTyp.SonicBattle03:
								cardsLeft = 12;
								pos1 = 30;
								pos2 = 0;
								break;

							case BattleTyp.SonicBattle04:
								cardsLeft = 15;
								pos1 = GameContent.NoHiragana;
								pos2 = 30;
								break;
							}
							
							noCards = cardsLeft;
							battleCharacters = new BattleCharacter[noCards];
							for (int i = 0; i < noCards; i++)
							{
								int pos = Game.Rnd.Next(pos1 - pos2) + pos2;
								switch (battleType)
								{
								case BattleTyp.SonicBattle01:
								case BattleTyp.SonicBattle02:
									SetCharacter(i, CharacterTyp.Katakana, GameContent.Katakana[pos]);
									break;
								default:
									SetCharacter(i, CharacterTyp.Hiragana, GameContent.Hiragana[pos]);
									break;
								}
							}
							return;
						}

						switch (battleType)
						{
						case BattleTyp.SonicBattle05:
							cardsLeft = 12;
							pos1 = 10;
							pos2 = 0;
							break;
							
						case BattleTyp.SonicBattle06:
							cardsLeft = 15;
							pos1 = 20;
							pos2 = 5;
							break;
							
						case BattleTyp.SonicBattle07:
							cardsLeft = 12;
							pos1 = 35;
							pos2 = 20;
							break;
							
						case BattleTyp.SonicBattle08:
							cardsLeft = 15;
							pos1 = 45;
							pos2 = 30;
							break;
							
						case BattleTyp.SonicBattle09:
							cardsLeft = 15;
							pos1 = 60;
							pos2 = 45;
							break;
							
						case BattleTyp.SonicBattle10:
							cardsLeft = 15;
							pos1 = 70;
							pos2 = 55;
							break;
							
						case BattleTyp.SonicBattle11:
							cardsLeft = 12;
							pos1 = 85;
							pos2 = 70;
							break;
							
						case BattleTyp.SonicBattle12:
							cardsLeft = 15;
							pos1 = 95;
							pos2 = 80;
							break;
							
						case BattleTyp.SonicBattle13:
							cardsLeft = 15;
							pos1 = 110;
							pos2 = 95;
							break;
							
						case BattleTyp.SonicBattle14:
							cardsLeft = 15;
							pos1 = 120;
							pos2 = 105;
							break;
							
						case BattleTyp.SonicBattle15:
							cardsLeft = 18;
							pos1 = 135;
							pos2 = 120;
							break;
							
						case BattleTyp.SonicBattle16:
							cardsLeft = 18;
							pos1 = 145;
							pos2 = 130;
							break;
							
						case BattleTyp.SonicBattle17:
							cardsLeft = 18;
							pos1 = 155;
							pos2 = 140;
							break;
						}
					}
					else
					{
						switch (battleType)
						{
						case BattleTyp.SonicBattle01:
							cardsLeft = 12;
							pos1 = 10;
							pos2 = 0;
							break;
							
						case BattleTyp.SonicBattle02:
							cardsLeft = 15;
							pos1 = 20;
							pos2 = 5;
							break;
							
						case BattleTyp.SonicBattle03:
							cardsLeft = 12;
							pos1 = 30;
							pos2 = 15;
							break;
							
						case BattleTyp.SonicBattle04:
							cardsLeft = 15;
							pos1 = 40;
							pos2 = 25;
							break;
							
						case BattleTyp.SonicBattle05:
							cardsLeft = 12;
							pos1 = 55;
							pos2 = 40;
							break;
							
						case BattleTyp.SonicBattle06:
							cardsLeft = 15;
							pos1 = 65;
							pos2 = 50;
							break;
							
						case BattleTyp.SonicBattle07:
							cardsLeft = 12;
							pos1 = 80;
							pos2 = 65;
							break;
							
						case BattleTyp.SonicBattle08:
							cardsLeft = 15;
							pos1 = 90;
							pos2 = 75;
							break;
							
						case BattleTyp.SonicBattle09:
							cardsLeft = 15;
							pos1 = 105;
							pos2 = 90;
							break;
							
						case BattleTyp.SonicBattle10:
							cardsLeft = 15;
							pos1 = 115;
							pos2 = 100;
							break;
							
						case BattleTyp.SonicBattle11:
							cardsLeft = 12;
							pos1 = 130;
							pos2 = 115;
							break;
							
						case BattleTyp.SonicBattle12:
							cardsLeft = 15;
							pos1 = 140;
							pos2 = 125;
							break;
							
						case BattleTyp.SonicBattle13:
							cardsLeft = 15;
							pos1 = 155;
							pos2 = 140;
							break;
							
						case BattleTyp.SonicBattle14:
							cardsLeft = 15;
							pos1 = 165;
							pos2 = 150;
							break;
							
						case BattleTyp.SonicBattle15:
							cardsLeft = 18;
							pos1 = 180;
							pos2 = 165;
							break;
							
						case BattleTyp.SonicBattle16:
							cardsLeft = 18;
							pos1 = 190;
							pos2 = 175;
							break;
							
						case BattleTyp.SonicBattle17:
							cardsLeft = 18;
							pos1 = 200;
							pos2 = 185;
							break;
						}
					}
						
					// Kanji battles: each pick places the kanji's core card, plus its on and kun
					// cards if it has them, in the next free slots from index 0. Picks continue
					// while at least MIN_CHAR_CARDS slots remain, so a kanji's up to three cards
					// always fit; unused slots are then cut. Example: 12 slots with picks taking
					// 3, 3, 2 and 3 leave 1 slot, so the deck becomes 11 cards.
					battleCharacters = new BattleCharacter[cardsLeft];
					noCards = cardsLeft;
					do
					{
						int character = Game.Rnd.Next(pos1 - pos2) + pos2;
						Character characterKanji = GameContent.Kanji[character];
						SetCharacter(noCards - cardsLeft, CharacterTyp.KanjiCore, characterKanji);
						cardsLeft--;
						if (characterKanji.HasOnReadings)
						{
							SetCharacter(noCards - cardsLeft, CharacterTyp.KanjiOn, characterKanji);
							cardsLeft--;
						}
						if (characterKanji.HasKunReadings)
						{
							SetCharacter(noCards - cardsLeft, CharacterTyp.KanjiKun, characterKanji);
							cardsLeft--;
						}
					}
					while (cardsLeft >= MIN_CHAR_CARDS);
					// The deck is copied into an array of exact size, so battleCharacters.Length
					// equals noCards, which Dispose relies on when it disposes each Appearance.
					noCards -= cardsLeft;

					BattleCharacter[] battleCharacters2 = new BattleCharacter[noCards];
					for (int j = 0; j < noCards; j++)
					{
						battleCharacters2[j] = battleCharacters[j];
					}
					battleCharacters = battleCharacters2;
				}
				// if a ordinary battle
				else
				{
					battleCharacters = new BattleCharacter[noCards];

					// show all katakana until all katakana but at least noCards types of katakana have been shown
					if (player.NoKatakanaEncountered < MIN_CHAR_ADD_REGARDLESS)
					{
						// Every card is new: the next noCards katakana in order. Example: with 4
						// met and 5 cards, katakana 4 to 8 are shown and the count becomes 9.
						noNewlyEncountered = noCards;
						for (int i = 0; i < noCards; i++)
						{
							int pos = player.NoKatakanaEncountered + i;
							SetCharacter(i, CharacterTyp.Katakana, GameContent.Katakana[pos]);
						}
						// Both fields refer to the same array here, so every deck card gets
						// introduced.
						newlyEncounteredCharacters = battleCharacters;
						player.NoKatakanaEncountered += noNewlyEncountered;
					}
					// if not all katakana have been shown
					else if (player.NoKatakanaEncountered < GameContent.NoKatakana)
					{
						// shows unlearnt katakana signs
						if (player.NoKatakanaEncountered - player.NoKatakanaLearnt() >= MIN_KANA_RETROSPECTIVE)
						{
							noNewlyEncountered = 0;
							// Reviews the katakana backlog: player.GetUnlearntKatakana supplies
							// noCards signs, and nothing is new.
							Kana[] kanaSigns = player.GetUnlearntKatakana(noCards);
							for (int i = 0; i < noCards; i++)
							{
								SetCharacter(i, CharacterTyp.Katakana, kanaSigns[i]);
							}
							newlyEncounteredCharacters = new BattleCharacter[0];
						}
						// shows new or random katakana signs
						else
						{
							// chooses the number of new signs
							if (battleType == BattleTyp.Review)
							{
								noNewlyEncountered = 0;
							}
							else if (GameContent.NoKatakana - player.NoKatakanaEncountered >= MAX_CHAR_NEW)
							{
								noNewlyEncountered = MAX_CHAR_NEW;
							}
							else
							{
								noNewlyEncountered = GameContent.NoKatakana - player.NoKatakanaEncountered;
							}
							// shows new katakana signs
							newlyEncounteredCharacters = new BattleCharacter[noNewlyEncountered];
							// New signs take the first slots and are copied into
							// newlyEncounteredCharacters. The other slots are random among the
							// signs met before this battle, because the counter is raised only
							// after both loops.
							for (int i = 0; i < noNewlyEncountered; i++)
							{
								int pos = player.NoKatakanaEncountered + i;
								SetCharacter(i, CharacterTyp.Katakana, GameContent.Katakana[pos]);
								newlyEncounteredCharacters[i] = battleCharacters[i];
							}
							// shows random katakana signs
							for (int i = noNewlyEncountered; i < noCards; i++)
							{
								int pos = Game.Rnd.Next(player.NoKatakanaEncountered);
								SetCharacter(i, CharacterTyp.Katakana, GameContent.Katakana[pos]);
							}
							player.NoKatakanaEncountered += noNewlyEncountered;
						}
					}
					// if not all hiragana have been shown
					else if (player.NoHiraganaEncountered < GameContent.NoHiragana)
					{
						if (player.NoHiraganaEncountered - player.NoHiraganaLearnt() >= MIN_KANA_RETROSPECTIVE)
						{
							// shows unlearnt hiragana and katakana signs
							if (player.NoKatakanaEncountered - player.NoKatakanaLearnt() >= MIN_KANA_RETROSPECTIVE)
							{
								noNewlyEncountered = 0;
								// Rnd.Next(noCards) gives 0 to noCards - 1 hiragana, so at least
								// one card is katakana; hiragana fill the first slots.
								int noHiragana = Game.Rnd.Next(noCards);
								int noKatakana = noCards - noHiragana;
								Kana[] kanaSignsHiragana = player.GetUnlearntHiragana(noHiragana);
								Kana[] kanaSignsKatakana = player.GetUnlearntKatakana(noKatakana);
								for (int i = 0; i < noHiragana; i++)
								{
									SetCharacter(i, CharacterTyp.Hiragana, kanaSignsHiragana[i]);
								}
								for (int i = noHiragana; i < noCards; i++)
								{
									int pos = i - noHiragana;
									SetCharacter(i, CharacterTyp.Katakana, kanaSignsKatakana[pos]);
								}
								newlyEncounteredCharacters = new BattleCharacter[0];
							}
							// shows unlearnt hiragana signs
							else
							{
								noNewlyEncountered = 0;
								Kana[] kanaSigns = player.GetUnlearntHiragana(noCards);
								for (int i = 0; i < noCards; i++)
								{
									SetCharacter(i, CharacterTyp.Hiragana, kanaSigns[i]);
								}
								newlyEncounteredCharacters = new BattleCharacter[0];
							}
						}
						else
						{
							// shows unlearnt katakana signs
							if (player.NoKatakanaEncountered - player.NoKatakanaLearnt() >= MIN_KANA_RETROSPECTIVE)
							{
								noNewlyEncountered = 0;
								Kana[] kanaSigns = player.GetUnlearntKatakana(noCards);
								for (int i = 0; i < noCards; i++)
								{
									SetCharacter(i, CharacterTyp.Katakana, kanaSigns[i]);
								}
								newlyEncounteredCharacters = new BattleCharacter[0];
							}
							// shows new or random hiragana and katakana signs
							else
							{
								// chooses the number of new hiragana signs
								if (battleType == BattleTyp.Review)
								{
									noNewlyEncountered = 0;
								}
								else if (GameContent.NoHiragana - player.NoHiraganaEncountered >= MAX_CHAR_NEW)
								{
									noNewlyEncountered = MAX_CHAR_NEW;
								}
								else
								{
									noNewlyEncountered = GameContent.NoHiragana - player.NoHiraganaEncountered;
								}
								// shows new hiragana signs
								newlyEncounteredCharacters = new BattleCharacter[noNewlyEncountered];
								for (int i = 0; i < noNewlyEncountered; i++)
								{
									int pos = player.NoHiraganaEncountered + i;
									SetCharacter(i, CharacterTyp.Hiragana, GameContent.Hiragana[pos]);
									newlyEncounteredCharacters[i] = battleCharacters[i];
								}
								// shows random hiragana and katakana signs
								for (int i = noNewlyEncountered; i < noCards; i++)
								{
									// Each remaining slot is hiragana or katakana with equal
									// chance, again chosen only among signs met before this
									// battle.
									int type = Game.Rnd.Next(2);
									if (type == 0)
									{
										int pos = Game.Rnd.Next(player.NoHiraganaEncountered);
										SetCharacter(i, CharacterTyp.Hiragana, GameContent.Hiragana[pos]);
									}
									else
									{
										int pos = Game.Rnd.Next(player.NoKatakanaEncountered);
										SetCharacter(i, CharacterTyp.Katakana, GameContent.Katakana[pos]);
									}
								}
								player.NoHiraganaEncountered += noNewlyEncountered;
							}
						}
					}
					// if all kana have been shown
					else
					{
						// All kana met: slots are filled from the last index down, with cardsLeft
						// as the slot being filled. newlyEncounteredCharacters2 mirrors the deck,
						// with Index -1 marking an empty entry, so the new cards can be collected
						// in deck order afterwards.
						int cardsLeft = noCards;
						BattleCharacter[] newlyEncounteredCharacters2 = new BattleCharacter[noCards];
						for (int i = 0; i < newlyEncounteredCharacters2.Length; i++)
						{
							newlyEncounteredCharacters2[i].Index = -1;
						}
						noNewlyEncountered = 0;
						do
						{
							cardsLeft--;
							// A kanji is picked while the current slot and at least two below it
							// are free, so its core, on and kun cards fit in descending slots;
							// with one or two slots left, a kana goes in instead. Example with 4
							// cards: a kanji with both kinds of reading fills slots 3, 2 and 1,
							// then slot 0 gets a kana.
							if (cardsLeft + 1 >= MIN_CHAR_CARDS)
							{
								// shows a already learnt kanji
								if (player.NoKanjiEncountered - player.NoKanjiLearnt() >= MIN_KANJI_RETROSPECTIVE)
								{
									Character kanji = player.GetUnlearntKanji(1)[0];
									SetCharacter(cardsLeft, CharacterTyp.KanjiCore, kanji);
									if (kanji.HasOnReadings)
									{
										cardsLeft--;
										SetCharacter(cardsLeft, CharacterTyp.KanjiOn, kanji);
									}
									if (kanji.HasKunReadings)
									{
										cardsLeft--;
										SetCharacter(cardsLeft, CharacterTyp.KanjiKun, kanji);
									}
								}
								// shows a new kanji
								else if
								(
									player.NoKanjiEncountered == 0 ||
									(
										battleType != BattleTyp.Review &&
										Game.Rnd.Next(NEW_CHAR_CHANCE) == 0 &&
										player.NoKanjiEncountered < GameContent.NoKanji
									)
								)
								{
									// A new kanji is forced when none has been met yet. Otherwise,
									// outside Review, one pick in two is new while unmet kanji
									// remain. The player's counter rises at once, so a later pick
									// in the same battle can introduce the next kanji.
									Character kanji = GameContent.Kanji[player.NoKanjiEncountered];
									player.NoKanjiEncountered++;
									SetCharacter(cardsLeft, CharacterTyp.KanjiCore, kanji);
									noNewlyEncountered++;
									newlyEncounteredCharacters2[cardsLeft] = battleCharacters[cardsLeft];
									if (kanji.HasOnReadings)
									{
										cardsLeft--;
										SetCharacter(cardsLeft, CharacterTyp.KanjiOn, kanji);
										noNewlyEncountered++;
										newlyEncounteredCharacters2[cardsLeft] = battleCharacters[cardsLeft];
									}
									if (kanji.HasKunReadings)
									{
										cardsLeft--;
										SetCharacter(cardsLeft, CharacterTyp.KanjiKun, kanji);
										noNewlyEncountered++;
										newlyEncounteredCharacters2[cardsLeft] = battleCharacters[cardsLeft];
									}
								}
								// shows a random kanji
								else
								{
									Character kanji = GameContent.Kanji[Game.Rnd.Next(player.NoKanjiEncountered)];
									SetCharacter(cardsLeft, CharacterTyp.KanjiCore, kanji);
									if (kanji.HasOnReadings)
									{
										cardsLeft--;
										SetCharacter(cardsLeft, CharacterTyp.KanjiOn, kanji);
									}
									if (kanji.HasKunReadings)
									{
										cardsLeft--;
										SetCharacter(cardsLeft, CharacterTyp.KanjiKun, kanji);
									}
								}
							}
							else
							{
								// With one or two slots left, one of four kana kinds is chosen at
								// random. Each kind follows the same rule as kanji: review the
								// backlog, else add a new sign (forced if none has been met), else
								// pick at random among the signs met.
								int rand = Game.Rnd.Next(4);
								switch (rand)
								{
								// show already learnt katakana signs
								case 0:
									if (player.NoKatakanaEncountered - player.NoKatakanaLearnt() >= MIN_KANA_RETROSPECTIVE)
									{
										Kana kanaSign = player.GetUnlearntKatakana(1)[0];
										SetCharacter(cardsLeft, CharacterTyp.Katakana, kanaSign);
									}
									// show new katakana signs
									else if
									(
										player.NoKatakanaEncountered == 0 ||
										(
											battleType != BattleTyp.Review &&
											Game.Rnd.Next(NEW_CHAR_CHANCE) == 0 &&
											player.NoKatakanaEncountered < GameContent.NoKatakana
										)
									)
									{
										Kana kanaSign = GameContent.Katakana[player.NoKatakanaEncountered];
										player.NoKatakanaEncountered++;
										SetCharacter(cardsLeft, CharacterTyp.Katakana, kanaSign);
										noNewlyEncountered++;
										newlyEncounteredCharacters2[cardsLeft] = battleCharacters[cardsLeft];
									}
									// show random katakana signs
									else
									{
										Kana kanaSign = GameContent.Katakana[Game.Rnd.Next(player.NoKatakanaEncountered)];
										SetCharacter(cardsLeft, CharacterTyp.Katakana, kanaSign);
									}
									break;

								// shows already learnt hiragana signs
								case 1:
									if (player.NoHiraganaEncountered - player.NoHiraganaLearnt() >= MIN_KANA_RETROSPECTIVE)
									{
										Kana kanaSign = player.GetUnlearntHiragana(1)[0];
										SetCharacter(cardsLeft, CharacterTyp.Hiragana, kanaSign);
									}
									// shows new hiragana signs
									else if
									(
										player.NoHiraganaEncountered == 0 ||
										(
											battleType != BattleTyp.Review &&
											Game.Rnd.Next(NEW_CHAR_CHANCE) == 0 &&
											player.NoHiraganaEncountered < GameContent.NoHiragana
										)
									)
									{
										Kana kanaSign = GameContent.Hiragana[player.NoHiraganaEncountered];
										player.NoHiraganaEncountered++;
										SetCharacter(cardsLeft, CharacterTyp.Hiragana, kanaSign);
										noNewlyEncountered++;
										newlyEncounteredCharacters2[cardsLeft] = battleCharacters[cardsLeft];
									}
									// shows random hiragana sign
									else
									{
										Kana kanaSign = GameContent.Hiragana[Game.Rnd.Next(player.NoHiraganaEncountered)];
										SetCharacter(cardsLeft, CharacterTyp.Hiragana, kanaSign);
									}
									break;

								// shows already learnt katakana combination signs
								case 2:
									if (player.NoKatakanaCombEncountered - player.NoKatakanaCombLearnt() >= MIN_KANA_RETROSPECTIVE)
									{
										Kana kanaSign = player.GetUnlearntKatakanaComb(1)[0];
										SetCharacter(cardsLeft, CharacterTyp.KatakanaComb, kanaSign);
									}
									// shows new katakana combination signs
									else if
									(
										player.NoKatakanaCombEncountered == 0 ||
										(
											battleType != BattleTyp.Review &&
											Game.Rnd.Next(NEW_CHAR_CHANCE) == 0 &&
											player.NoKatakanaCombEncountered < GameContent.NoKatakanaComb
										)
									)
									{
										Kana kanaSign = GameContent.KatakanaComb[player.NoKatakanaCombEncountered];
										player.NoKatakanaCombEncountered++;
										SetCharacter(cardsLeft, CharacterTyp.KatakanaComb, kanaSign);
										noNewlyEncountered++;
										newlyEncounteredCharacters2[cardsLeft] = battleCharacters[cardsLeft];
									}
									// shows random katakana combination signs
									else
									{
										Kana kanaSign = GameContent.KatakanaComb[Game.Rnd.Next(player.NoKatakanaCombEncountered)];
										SetCharacter(cardsLeft, CharacterTyp.KatakanaComb, kanaSign);
									}
									break;

								default:
									// shows already learnt hiragana combination signs
									if (player.NoHiraganaCombEncountered - player.NoHiraganaCombLearnt() >= MIN_KANA_RETROSPECTIVE)
									{
										Kana kanaSign = player.GetUnlearntHiraganaComb(1)[0];
										SetCharacter(cardsLeft, CharacterTyp.HiraganaComb, kanaSign);
									}
									// shows new hiragana combination signs
									else if
									(
										player.NoHiraganaCombEncountered == 0 ||
										(
											battleType != BattleTyp.Review &&
											Game.Rnd.Next(NEW_CHAR_CHANCE) == 0 &&
											player.NoHiraganaCombEncountered < GameContent.NoHiraganaComb
										)
									)
									{
										Kana kanaSign = GameContent.HiraganaComb[player.NoHiraganaCombEncountered];
										player.NoHiraganaCombEncountered++;
										SetCharacter(cardsLeft, CharacterTyp.HiraganaComb, kanaSign);
										noNewlyEncountered++;
										newlyEncounteredCharacters2[cardsLeft] = battleCharacters[cardsLeft];
									}
									// shows random hiragana combination signs
									else
									{
										Kana kanaSign = GameContent.HiraganaComb[Game.Rnd.Next(player.NoHiraganaCombEncountered)];
										SetCharacter(cardsLeft, CharacterTyp.HiraganaComb, kanaSign);
									}
									break;
								}
							}
						}
						while (cardsLeft > 0);
						
						// Collects, in deck order, the entries whose Index is no longer the -1
						// marker.
						newlyEncounteredCharacters = new BattleCharacter[noNewlyEncountered];
						int j = 0;
						for (int i = 0; i < newlyEncounteredCharacters2.Length; i++)
						{
							if (newlyEncounteredCharacters2[i].Index != (-1))
							{
								newlyEncounteredCharacters[j] = newlyEncounteredCharacters2[i];
								j++;
							}
						}
					}
				}
			}
			else
			{
				// if a special battle
				if
				(
					battleType != BattleTyp.Normal &&
					battleType != BattleTyp.Tutorial &&
					battleType != BattleTyp.Review
				)
				{
					// Non-Japanese special battles: each card is a random word with an index from
					// pos2 inclusive to max exclusive, and nothing is new.
					int max = 0;
					int pos2 = 0;
					switch (battleType)
					{
					case BattleTyp.SonicBattle01:
						noCards = 12;
						max = 30;
						pos2 = 0;
						break;
						
					case BattleTyp.SonicBattle02:
						noCards = 15;
						max = 60;
						pos2 = 20;
						break;
						
					case BattleTyp.SonicBattle03:
						noCards = 12;
						max = 90;
						pos2 = 60;
						break;
						
					case BattleTyp.SonicBattle04:
						noCards = 15;
						max = 120;
						pos2 = 80;
						break;
						
					case BattleTyp.SonicBattle05:
						noCards = 12;
						max = 165;
						pos2 = 120;
						break;
						
					case BattleTyp.SonicBattle06:
						noCards = 15;
						max = 195;
						pos2 = 150;
						break;
						
					case BattleTyp.SonicBattle07:
						noCards = 12;
						max = 240;
						pos2 = 195;
						break;
						
					case BattleTyp.SonicBattle08:
						noCards = 15;
						max = 270;
						pos2 = 225;
						break;
						
					case BattleTyp.SonicBattle09:
						noCards = 15;
						max = 315;
						pos2 = 270;
						break;
						
					case BattleTyp.SonicBattle10:
						noCards = 15;
						max = 335;
						pos2 = 290;
						break;
						
					case BattleTyp.SonicBattle11:
						noCards = 15;
						max = 380;
						pos2 = 335;
						break;
						
					case BattleTyp.SonicBattle12:
						noCards = 15;
						max = 400;
						pos2 = 355;
						break;
						
					case BattleTyp.SonicBattle13:
						noCards = 15;
						max = 440;
						pos2 = 395;
						break;
						
					case BattleTyp.SonicBattle14:
						noCards = 15;
						max = 460;
						pos2 = 415;
						break;
						
					case BattleTyp.SonicBattle15:
						noCards = 18;
						max = 500;
						pos2 = 455;
						break;
						
					case BattleTyp.SonicBattle16:
						noCards = 18;
						max = 520;
						pos2 = 475;
						break;
						
					case BattleTyp.SonicBattle17:
						noCards = 18;
						max = 550;
						pos2 = 505;
						break;
					}
					
					battleWords = new BattleWord[noCards];

					// shows random words
					noNewlyEncountered = 0;
					newlyEncounteredWords = new BattleWord[0];
					for (int i = 0; i < noCards; i++)
					{
						int pos = Game.Rnd.Next(max - pos2) + pos2;
						battleWords[i].Word = GameContent.Words[pos];
						battleWords[i].Index = pos;
					}
				}
				// if a ordinary battle
				else
				{
					// Words follow the same three phases as katakana: all new and in order while
					// fewer than 7 have been met, review of the backlog once 5 or more met words
					// are unlearnt, and otherwise up to 2 new words plus random met ones.
					battleWords = new BattleWord[noCards];

					// shows all words until at least noCards words have been showed
					if (player.NoWordsEncountered < MIN_WORD_ADD_REGARDLESS)
					{
						noNewlyEncountered = noCards;
						for (int i = 0; i < noCards; i++)
						{
							int pos = player.NoWordsEncountered + i;
							battleWords[i].Word = GameContent.Words[pos];
							battleWords[i].Index = pos;
						}
						newlyEncounteredWords = battleWords;
						player.NoWordsEncountered += noNewlyEncountered;
					}
					// shows unlearnt words
					else if (player.NoWordsEncountered - player.NoWordsLearnt() >= MIN_WORD_RETROSPECTIVE)
					{
						Word[] words = player.GetUnlearntWords(noCards);
						for (int i = 0; i < noCards; i++)
						{
							battleWords[i].Word = words[i];
							// The index is looked up from the word, so Consolidation updates the
							// right record.
							battleWords[i].Index = GameContent.IndexOfWord(words[i]);
						}
						noNewlyEncountered = 0;
						newlyEncounteredWords = new BattleWord[0];
					}
					// shows new words
					else
					{
						// chooses the number of new words
						if (battleType == BattleTyp.Review)
						{
							noNewlyEncountered = 0;
						}
						else if (GameContent.NoWords - player.NoWordsEncountered >= MAX_WORD_NEW)
						{
							noNewlyEncountered = MAX_WORD_NEW;
						}
						else
						{
							noNewlyEncountered = GameContent.NoWords - player.NoWordsEncountered;
						}
						
						// shows new words
						newlyEncounteredWords = new BattleWord[noNewlyEncountered];
						for (int i = 0; i < noNewlyEncountered; i++)
						{
							int pos = player.NoWordsEncountered + i;
							battleWords[i].Word = GameContent.Words[pos];
							battleWords[i].Index = pos;
							newlyEncounteredWords[i] = battleWords[i];
						}
						// shows random words
						for (int i = noNewlyEncountered; i < noCards; i++)
						{
							int pos = Game.Rnd.Next(player.NoWordsEncountered);
							battleWords[i].Word = GameContent.Words[pos];
							battleWords[i].Index = pos;
						}
						player.NoWordsEncountered += noNewlyEncountered;
					}
				}
			}
		}

		/// <summary>
		/// Draws only the background and moves on to ShowNewlyEncountered.
		/// </summary>
		private bool ShowStartBattle(Bitmap buffer)
		{
			using (Graphics g = Graphics.FromImage(buffer))
			{
				g.DrawImageUnscaled(background, 0, 0);
			}
			state = Game.BattleSta.ShowNewlyEncountered;
			return true;
		}

		/// <summary>
		/// Introduces each newly encountered card in turn. flag2 is the card index, flag1 the phase
		/// (1 draws and moves the card, 2 waits a second), flag3 the seconds left on screen, and
		/// counter the animation frame. Each card drops in, rests with its readings listed and a
		/// 5-second countdown, then falls away; after the last one, MoveCards starts.
		/// </summary>
		private bool ShowNewlyEncountered(Bitmap buffer)
		{
			int width = buffer.Width;
			int height = buffer.Height;
			if (flag1 == 0)
			{
				flag1 = 1;
				flag2 = 0;
				flag3 = -1;
				counter = 0;
			}

			if (flag1 == 1)
			{
				// Done when every new card has been shown, which happens at once when there are
				// none.
				if (flag2 == noNewlyEncountered)
				{
					flag1 = 0;
					counter = 0;
					state = Game.BattleSta.MoveCards;
					return false;
				}

				Bitmap bitmap = null;
				string[] list;
				if (language == Game.Lang.Japanese)
				{
					for (int i = 0; i < noCards; i++)
					{
						// Struct Equals compares all fields, so the introduced copy finds the deck
						// slot it was copied from, and that slot's pre-rendered picture is drawn.
						if (newlyEncounteredCharacters[flag2].Equals(battleCharacters[i]))
						{
							bitmap = ShowCard(i, true);
							break;
						}
					}
					list = newlyEncounteredCharacters[flag2].Readings;
				}
				else
				{
					for (int i = 0; i < noCards; i++)
					{
						if (newlyEncounteredWords[flag2].Equals(battleWords[i]))
						{
							bitmap = ShowCard(i, true);
							break;
						}
					}
					// Words list their Lang2 entries as the accepted answers; characters list
					// their Readings.
					list = newlyEncounteredWords[flag2].Word.Lang2;
				}

				int posY;
				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
					int scaling = 1;
					int posX = (width - bitmap.Width * scaling) / 2;
					if (Game.CardAnimations || counter > 0) 
					{
						// posY = (counter - 20)^2 makes the card drop in, move up and
						// settle. Counter 0 gives 400, counter 20 gives 0, and counter 25 gives
						// 25, the resting row checked below.
						posY = (int)Math.Pow(counter - 20, 2);
					}
					else
					{
						posY = 25;
					}
					g.DrawImageUnscaled(bitmap, posX, posY);
				}

				// posY is 25 at both counter 15 and counter 25. The counter > 20 test
				// takes only the second, where the card comes to rest.
				if (posY == 25)
				{
					if (counter > 20 || !Game.CardAnimations)
					{
						if (flag3 == -1)
						{
							// The card stays shown for 5 seconds,
							// counted down in the flag1 == 2 phase.
							flag3 = 5;
						}
						Bitmap list2 = ShowList(list, -1);
						int listX = (width - list2.Width) / 2;
						int listY = height - LIST_ABOVE - list2.Height;
						using (Graphics g = Graphics.FromImage(buffer))
						{
							g.DrawImageUnscaled(list2, listX, listY);
							ShowSeconds(g, width, height, flag3);
						}
						// The next second is timed from here. Phase 2 returns false until it has
						// passed, so the frame stays as drawn.
						dateTimeThen = DateTime.Now;
						flag1 = 2;
						list2.Dispose();
						return true;
					}
				}
				// After the countdown, counter rises again and the card falls below the screen; at
				// 40, where (40 - 20)² = 400, the next card starts.
				counter++;
				if (counter == 40)
				{
					flag2++;
					counter = 0;
				}
				return true;
			}

			if (flag1 == 2)
			{
				if (flag3 == 0)
				{
					flag3 = -1;
					// Without card animations, counter jumps to 39. The next phase-1 call then
					// draws at (39 - 20)² = 361, skips the list and moves on to the next card.
					if (Game.CardAnimations)
					{
						counter++;
					}
					else
					{
						counter = 39;
					}
					flag1 = 1;
					return false;
				}
				
				TimeSpan timeDifference = DateTime.Now.Subtract(dateTimeThen);
				// Each full second takes one off the countdown and sends control back to phase 1
				// to redraw it.
				if (timeDifference.TotalSeconds >= 1)
				{
					flag3--;
					flag1 = 1;
				}
				return false;
			}
			
			return false;
		}

		/// <summary>
		/// Drops the deck into its stack one card after another, face up in ordinary battles and
		/// face down in special ones. Card i moves on (counter - 20 - 5i)²: it rises from below to
		/// the top and falls again, starting 5 frames after the card before, and is held at its row
		/// once it passes it. When the top card lands, flag1 becomes -1 and the next call goes to
		/// MovePlayerIn; without card animations it goes there at once.
		/// </summary>
		private bool ShowMoveCards(Bitmap buffer)
		{
			bool visible;
			int width = buffer.Width;
			int height = buffer.Height;

			if (battleType == BattleTyp.Normal || battleType == BattleTyp.Tutorial || battleType == BattleTyp.Review)
			{
				visible = true;
			}
			else
			{
				visible = false;
			}
			
			// Without card animations the stack appears all at once, drawn by ShowMovePlayerIn.
			if (flag1 == -1 || !Game.CardAnimations)
			{
				flag1 = 0;
				counter = 0;
				state = Game.BattleSta.MovePlayerIn;
				return false;
			}
			
			using (Graphics g = Graphics.FromImage(buffer))
			{
				g.DrawImageUnscaled(background, 0, 0);
				
				// draws all cards onto screen
				int posX = width / 7;
				for (int i = noCards - 1; i >= 0; i--)
				{
					Bitmap bitmap;
					if (language == Game.Lang.Japanese)
					{
						bitmap = ShowCard(i, visible);
					}
					else
					{
						bitmap = ShowCard(i, visible);
					}
					// Example with a 480-pixel buffer: card 0's row is 480 / 16 × 14 = 420, held
					// once (counter - 20)² first exceeds 420, at counter 41.
					int time = (int)Math.Pow(counter - 20 - i*5, 2);
					// Cards stack upward by 20 pixels per index. ShowCardStack uses the
					// same layout.
					int height2 = height / 16 * 14 - i * 20;
					// The sign test limits holding to the falling half of the curve; on the rising
					// half the squared value is also large while the card comes up from below.
					if (counter - 20 - i*5 > 0 && time > height2)
					{
						g.DrawImage(bitmap, posX, height2, bitmap.Width / 2, bitmap.Height / 2);
						if (i == noCards - 1)
						{
							flag1 = -1;
						}
					}
					else
					{
						g.DrawImage(bitmap, posX, time, bitmap.Width / 2, bitmap.Height / 2);
					}
				}
			}

			if (flag1 == 0)
			{
				counter++;
			}
			return true;
		}

		/// <summary>
		/// Slides the figure in from the right, then picks the next state. At the start of the
		/// battle that is ReadyGo; after an escape attempt or an item it is ShowCard. Otherwise,
		/// while a card is still alive, it is ShowCard one time in three and PlayerMenu the rest,
		/// and EndBattle when every card is down.
		/// </summary>
		private bool ShowMovePlayerIn(Bitmap buffer)
		{
			int width = buffer.Width;
			int height = buffer.Height;

			// draws player
			using (Graphics g = Graphics.FromImage(buffer))
			{
				// Only the opening entry leaves out the life bar; later entries also leave the
				// current card out of the stack.
				if (!escaped && !usingItem && currentCard == -1)
				{
					ShowCardStack(g, width, height, -1);
				}
				else
				{
					ShowCardStack(g, width, height, currentCard);
					ShowLife(g, width, height);
				}
				
				// shows stick figure
				Bitmap sprite = framesMain[0];
				int posX;
				int posY;
				double scaling = 1.5;
				// The figure slides in from the right edge at 40 px per frame. It stops at column
				// width / 16 * 10, which ShowMain and ShowMovePlayerOut also use.
				// counter = -1 signals arrival.
				posX = width - counter * 40;
				posY = (height - (int)(sprite.Height * scaling)) / 2 - height / 16;
				// Example with a 640-pixel buffer: the stop column is 400, reached at counter 6
				// (640 - 240). At counter 7 the position 360 is clamped to 400 and counter becomes
				// -1.
				if (posX < (width / 16) * 10)
				{
					posX = (width / 16) * 10;
					counter = -1;
				}
				g.DrawImage(sprite, posX, posY, (int)(sprite.Width * scaling), (int)(sprite.Height * scaling));
			}


			// Without sprite animations, one frame is enough.
			if (counter == -1 || !Game.SpriteAnimations)
			{

				flag1 = 0;
				flag2 = 0;
				flag3 = 0;
				counter = 0;

				// A failed escape and an item both lead straight to a card. For the escape,
				// ShowShowCard then turns that card into an attack on the player.
				if (escaped || usingItem)
				{
					usingItem = false;
					state = Game.BattleSta.ShowCard;
				}
				else if (currentCard == -1)
				{
					state = Game.BattleSta.ReadyGo;
				}
				else
				{
					state = Game.BattleSta.EndBattle;
					// The first card with life left decides; the Rnd.Next(3) roll gives the card
					// the first move one time in three.
					for (int i = 0; i < noCards; i++)
					{
						if (cardLife[i] > 0)
						{
							if (Game.Rnd.Next(3) == 0)
							{
								state = Game.BattleSta.ShowCard;
							}
							else
							{	
								state = Game.BattleSta.PlayerMenu;
							}
							break;
						}
					}
				}
			}
			else
			{
				counter++;
			}
			return true;
		}

		/// <summary>
		/// Slides the figure out to the right, 40 pixels per frame from its standing column.
		/// Meanwhile the current card and its readings stay on screen, with the reading matched in
		/// flag3 highlighted; escapes and item use show no card. Once the figure is past the right
		/// edge, an escape rolls for success, which consolidates and finishes the battle, or for
		/// failure, which brings the player back. Every other case returns to CardKilled.
		/// </summary>
		private bool ShowMovePlayerOut(Bitmap buffer)
		{
			int width = buffer.Width;
			int height = buffer.Height;
			Bitmap bitmap;
			string[] list;
			if (!escaped && !usingItem)
			{
				if (language == Game.Lang.Japanese)
				{
					bitmap = ShowCard(currentCard, true);
					list = battleCharacters[currentCard].Readings;
				}
				else
				{
					bitmap = ShowCard(currentCard, true);
					list = battleWords[currentCard].Word.Lang2;
				}
			}
			else
			{
				bitmap = null;
				list = null;
			}
							
			using (Graphics g = Graphics.FromImage(buffer))
			{
				ShowCardStack(g, width, height, currentCard);
				ShowLife(g, width, height);
				
				// shows stick figure
				Bitmap sprite = framesMain[0];
				int posX = width / 28 * 5;
				int posY = 25;
				if (!escaped && !usingItem)
				{
					g.DrawImageUnscaled(bitmap, posX, posY);
					Bitmap list2 = ShowList(list, flag3);
					int listX = (width - list2.Width) / 2;
					int listY = height - LIST_ABOVE - list2.Height;
					g.DrawImageUnscaled(list2, listX, listY);
					Bitmap bitmapOK = framesText[6];
					posX = listX + list2.Width / 16 * 5;
					posY = listY - bitmapOK.Height / 4 * 3 - 10;
					g.DrawImageUnscaled(bitmapOK, posX, posY);
					list2.Dispose();
				}
				
				double scaling = 1.5;
				posX = width / 16 * 10 + counter * 40;
				posY = (height - (int)(sprite.Height * scaling)) / 2 - height / 16;
				
				
				if (posX > width)
				{
					counter = -1;
				}
				g.DrawImage(sprite, posX, posY, (int)(sprite.Width * scaling), (int)(sprite.Height * scaling));
				
			}
			
			
			// flag1 = 2 is read by ShowCardKilled, which started this state, so it resumes with
			// its sprite approach; an escape does not use it.
			if (counter == -1  || !Game.SpriteAnimations)
			{
				flag1 = 2;
				counter = 0;
				
				if (escaped)
				{
					if (Game.Rnd.Next(ESCAPE_CHANCE) <= (ESCAPE_MIN))
					{
						Consolidation();
						state = Game.BattleSta.BattleFinished;
					}
					else
					{
						state = Game.BattleSta.MovePlayerIn;
					}
				}
				else
				{
					state = Game.BattleSta.CardKilled;
				}
			}
			else
			{
				counter++;
			}
			return true;
		}

		/// <summary>
		/// Draws every card that still has life, except removedCard, at half size in a column at
		/// one seventh of the width, each 20 pixels above the one before. Indexes run downward, so
		/// lower cards are painted last and sit on top. Pass -1 to show all live cards.
		/// </summary>
		private void ShowCardStack(Graphics g, int width, int height, int removedCard)
		{
			bool visible;
			int posX = width / 7;
			if (battleType == BattleTyp.Normal ||
				battleType == BattleTyp.Tutorial ||
				battleType == BattleTyp.Review)
			{
				visible = true;
			}
			else
			{
				visible = false;
			}
			for (int i = noCards - 1; i >= 0; i--)
			{
				if (cardLife[i] > 0 && i != removedCard)
				{
					Bitmap bitmap;
					if (language == Game.Lang.Japanese)
					{
						bitmap = ShowCard(i, visible);
					}
					else
					{
						bitmap = ShowCard(i, visible);
					}
					int posY = height / 16 * 14 - i * 20;
					g.DrawImage(bitmap, posX, posY, bitmap.Width / 2, bitmap.Height / 2);
				}
			}
		}

		/// <summary>
		/// Shows textReady for one second, then textGo for one second, then opens the PlayerMenu.
		/// flag1 counts the seconds, and dateTimeThen restarts each second.
		/// </summary>
		private bool ShowReadyGo(Bitmap buffer)
		{
			int width = buffer.Width;
			int height = buffer.Height;

			if (flag1 == 0)
			{
				dateTimeThen = DateTime.Now;
				flag1++;
			}
			TimeSpan timeDifference = DateTime.Now.Subtract(dateTimeThen);
			if (timeDifference.TotalSeconds >= 1)
			{
				flag1++;
				dateTimeThen = DateTime.Now;
			}
			
			Bitmap bitmap;
			switch (flag1)
			{
				case 1:
					bitmap = framesText[1];
					break;
				case 2:
					bitmap = framesText[2];
					break;
				default:
					flag1 = 0;
					flag2 = 0;
					flag3 = 0;
					counter = 0;
					state = Game.BattleSta.PlayerMenu;
					return false;
			}
			
			int scaling = 2;
			int bitmapX = (width - bitmap.Width * scaling) / 2;
			int bitmapY = (height - bitmap.Height * scaling) / 2;
			using (Graphics g = Graphics.FromImage(buffer))
			{
				g.DrawImageUnscaled(background, 0, 0);
				ShowCardStack(g, width, height, -1);
				ShowMain(g, width, height, 0);
				g.DrawImage(bitmap, bitmapX, bitmapY, bitmap.Width * scaling, bitmap.Height * scaling);
			}
			return true;
		}

		/// <summary>
		/// Draws the three-entry menu with a countdown and reacts to keys. flag2 is the cursor,
		/// counter the seconds left, and flag3 the index of the longest entry, which sizes the box.
		/// It redraws only on the first call, when a second passes or while a key is down. When
		/// time runs out, the highlighted entry is taken as if chosen.
		/// </summary>
		private bool ShowPlayerMenu(Bitmap buffer)
		{
			if (battleType == BattleTyp.Tutorial)
			{
				revolution = true;
			}

			// First call: clears the keys, puts the cursor on entry 0 and sets 16 seconds. The
			// first redraw below already takes one off, so 15 is the first number shown.
			if (flag1 == 0)
			{
				currentCard = -1;
				itemUsed = -1;
				keyPressed.Up = false;
				keyPressed.Down = false;
				keyPressed.Left = false;
				keyPressed.Right = false;
				keyPressed.EnterSpace = false;
				flag2 = 0;
				if (counter <= 0)
				{
					counter = 16;
				}
				dateTimeThen = DateTime.Now;
				flag3 = 0;
				// flag3 briefly holds the longest length and flag1 its index, before they are
				// swapped back. Example: Confrontation (13) beats Articles (8) and Escape (6), so
				// flag3 ends as 0.
				for (int i = 0; i < menuItems.Length; i++)
				{
					if (menuItems[i].Length > flag3)
					{
						flag3 = menuItems[i].Length;
						flag1 = i;
					}
				}
				flag3 = flag1;
				flag1 = 0;
			}

			// increments counter and decreases available seconds every second
			TimeSpan timeDifference = DateTime.Now.Subtract(dateTimeThen);
			if (timeDifference.TotalSeconds >= 1 || flag1 == 0 || keyPressed.Up || keyPressed.Down || keyPressed.Left || keyPressed.Right || keyPressed.EnterSpace)
			{
				int width = buffer.Width;
				int height = buffer.Height;
				menuItemsSelectable[0] = true;
				// Articles is enabled only while player.HasItems() is true.
				menuItemsSelectable[1] = player.HasItems();
				// Escape is disabled outside Normal battles.
				if (battleType != BattleTyp.Normal)
				{
					menuItemsSelectable[2] = false;
				}

				// Up or Right moves the cursor up, and Down or Left moves it down, wrapping at
				// both ends and skipping disabled entries. Entry 0 is always enabled, so the loop
				// ends.
				if (keyPressed.Up || keyPressed.Right)
				{
					do
					{
						flag2--;
						if (flag2 < 0)
						{
							flag2 = menuItems.Length - 1;
						}
						else if (flag2 > menuItems.Length - 1)
						{
							flag2 = 0;
						}
					}
					while (!menuItemsSelectable[flag2]);
					keyPressed.Up = false;
					keyPressed.Right = false;
				}
				else if (keyPressed.Down || keyPressed.Left)
				{
					do
					{
						flag2++;
						if (flag2 < 0)
						{
							flag2 = menuItems.Length - 1;
						}
						else if (flag2 > menuItems.Length - 1)
						{
							flag2 = 0;
						}
					}
					while (!menuItemsSelectable[flag2]);
					keyPressed.Down = false;
					keyPressed.Left = false;
				}
				else if (keyPressed.EnterSpace || counter <= 0)
				{
					// A choice is taken on Enter/Space or when the countdown has reached 0. That
					// test runs before this call's decrement, so 0 is shown for a second before it
					// fires.
					flag1 = 0;
					flag3 = 0;
					switch (flag2)
					{
						case 0:
							counter = 0;
							state = Game.BattleSta.ShowCard;
							return false;

						case 1:
							flag2 = 0;
							state = Game.BattleSta.ItemMenu;
							return false;

						case 2:
							// Escape leaves through MovePlayerOut, which rolls for the escape once
							// the figure is off screen.
							escaped = true;
							flag2 = 0;
							counter = 0;
							state = Game.BattleSta.MovePlayerOut;
							return false;
					}
				}
				if (timeDifference.TotalSeconds >= 1 || flag1 == 0)
				{
					if (counter > 0)
					{
						counter--;
					}
					dateTimeThen = DateTime.Now;
				}

				Font font = new Font("Lucida Console", 12, GraphicsUnit.Pixel);
				int posX = width / 8;
				int posY = height / 8;
				using (Graphics g = Graphics.FromImage(buffer))
				{
					// The box is as wide as the longest entry × 32 / 27 and as high as one row
					// more than the entries, plus 8; the red bar marks row flag2.
					int longestWidth = (int)g.MeasureString(menuItems[flag3], font).Width * 32 / 27;
					int boxHeight = (int)(font.GetHeight(g) * (menuItems.Length + 1)) + 8;
					g.DrawImageUnscaled(background, 0, 0);
					ShowCardStack(g, width, height, -1);
					ShowMain(g, width, height, 0);
					g.FillRectangle(Brushes.Black, posX + 1, posY + 1, longestWidth - 1, boxHeight - 1);
					g.FillRectangle(Brushes.MediumVioletRed, posX, posY, longestWidth - 1, boxHeight - 1);
					g.DrawRectangle(Pens.PapayaWhip, posX + 2, posY + 2, longestWidth - 7, boxHeight - 6);
					g.DrawRectangle(Pens.PapayaWhip, posX + 4, posY + 4, longestWidth - 11, boxHeight - 10);
					g.FillRectangle(Brushes.Red, posX + 6, posY + 8 + (font.GetHeight(g) + 1) * flag2, longestWidth - 13, 2 + font.GetHeight(g));
					for (int i = 0; i < menuItems.Length; i++)
					{
						if (menuItemsSelectable[i])
						{
							g.DrawString(menuItems[i], font, Brushes.Black, posX + 7, posY + 9 + (font.GetHeight(g) + 1) * i);
							g.DrawString(menuItems[i], font, Brushes.White, posX + 8, posY + 9 + (font.GetHeight(g) + 1) * i);
						}
						else
						{
							g.DrawString(menuItems[i], font, Brushes.Brown, posX + 7, posY + 9 + (font.GetHeight(g) + 1) * i);
							g.DrawString(menuItems[i], font, Brushes.BurlyWood, posX + 8, posY + 9 + (font.GetHeight(g) + 1) * i);
						}
					}
					ShowLife(g, width, height);
					ShowSeconds(g, width, height, counter);
					font.Dispose();
				}

				if (flag1 == 0)
				{
					flag1 = 1;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Setting replaces the whole key state, including flags the battle has not yet cleared.
		/// </summary>
		public Game.KeyPre KeyPressed
		{
			get
			{
				return keyPressed;
			}
			set
			{
				keyPressed = value;
			}
		}

		/// <summary>
		/// Draws the number centred on a point 20 pixels from the right edge, in red over a black
		/// copy 2 pixels to the left.
		/// </summary>
		private void ShowSeconds(Graphics g, int width, int height, int second)
		{
			Font fontBig = new Font("Lucida Console", 20, FontStyle.Bold, GraphicsUnit.Pixel);
			int posX;
			int centreX = width - 20;
			int posY = 8;
			posX = centreX - (int)g.MeasureString(second.ToString(), fontBig).Width / 2;
			g.DrawString(second.ToString(), fontBig, Brushes.Black, posX - 2, posY);
			g.DrawString(second.ToString(), fontBig, Brushes.Red, posX, posY);
			fontBig.Dispose();
		}

		/// <summary>
		/// Draws battleMain frame frameNo at 1.5× in the figure's standing column, width / 16 × 10,
		/// centred vertically and raised by a sixteenth of the height. ShowMovePlayerIn and
		/// ShowMovePlayerOut use the same place, so the figure does not jump.
		/// </summary>
		private void ShowMain(Graphics g, int width, int height, int frameNo)
		{
			int posX;
			int posY;
			Bitmap bitmap = framesMain[frameNo];
			double scaling = 1.5;
			posX = width / 16 * 10;
			posY = (height - (int)(bitmap.Height * scaling)) / 2 - (height / 16);
			g.DrawImage(bitmap, posX, posY, (int)(bitmap.Width * scaling), (int)(bitmap.Height * scaling));
		}

		/// <summary>
		/// Fills the bar in proportion to player.Life over GamePlayer.MAX_PLAYER_LIFE, inside a
		/// 5-pixel margin, then draws the frame over it. Below 250 life the fill is red, below 500
		/// orange, else green; with revolution set outside the Tutorial it is yellow-green below
		/// 250 and yellow above. Example: a 110-pixel bar, a maximum of 1000 and 500 life give 500
		/// × 100 / 1000 + 1 = 51 pixels.
		/// </summary>
		private void ShowLife(Graphics g, int width, int height)
		{
			int posX = width - lifeBar.Width - 10;
			int posY = height - lifeBar.Height - 25;
			int life = player.Life * (lifeBar.Width - 10) / GamePlayer.MAX_PLAYER_LIFE + 1;
			if (player.Life > 0)
			{
				Brush brush;
				if (player.Life < 250)
				{
					if (revolution && battleType != BattleTyp.Tutorial)
					{
						brush = new SolidBrush(Color.YellowGreen);
					}
					else
					{
						brush = new SolidBrush(Color.Red);
					}
				}
				else
				{
					if (revolution && battleType != BattleTyp.Tutorial)
					{
						brush = new SolidBrush(Color.Yellow);
					}
					else if (player.Life < 500)
					{
						brush = new SolidBrush(Color.Orange);
					}
					else
					{
						brush = new SolidBrush(Color.Green);
					}
				}
				g.FillRectangle(brush, posX + 5, posY + 2, life, lifeBar.Height - 4);
				brush.Dispose();
			}
			g.DrawImageUnscaled(lifeBar, posX, posY);
		}

		/// <summary>
		/// Picks a random live card and drops it in above the stack on (counter - 20)², resting at
		/// counter 25 where the curve gives row 25; text words are also written at the top left.
		/// TypeCard follows, or AnswerIncorrect at once when this card follows a failed escape.
		/// </summary>
		private bool ShowShowCard(Bitmap buffer)
		{
			int width = buffer.Width;
			int height = buffer.Height;

			if (flag1 == 0)
			{
				flag1 = 1;
				counter = 0;
				do
				{
					// Callers reach this state only while some card has life left, which this loop
					// needs in order to end.
					currentCard = Game.Rnd.Next(noCards);
				}
				while (cardLife[currentCard] <= 0);
			}
			
			int posX;
			int posY;
			using (Graphics g = Graphics.FromImage(buffer))
			{
				g.DrawImageUnscaled(background, 0, 0);
				
				ShowCardStack(g, width, height, currentCard);
				ShowMain(g, width, height, 1);
				ShowLife(g, width, height);
								
				Bitmap bitmap;
				if (language == Game.Lang.Japanese)
				{
					bitmap = ShowCard(currentCard, true);
				}
				else
				{
					bitmap = ShowCard(currentCard, true);
				}
				
				posX = width / 28 * 5;
				posY = (int)Math.Pow(counter - 20, 2);
				
				if (language != Game.Lang.Japanese && !battleWords[currentCard].Word.ImageCard)
				{
					ShowWordExtra(battleWords[currentCard].Word.Lang1, g);
				}
				
				g.DrawImageUnscaled(bitmap, posX, posY);
			}

			if ((posY == 25 && counter > 20) || !Game.CardAnimations)
			{
				flag1 = 0;
				flag2 = 0;
				flag3 = 0;
				counter = 0;
				if (escaped)
				{
					escaped = false;
					state = Game.BattleSta.AnswerIncorrect;
				}
				else
				{
					state = Game.BattleSta.TypeCard;
				}
			}
			else
			{
				counter++;
			}
			return true;
		}

		/// <summary>
		/// Collects the typed answer and checks it. Here flag1 is a redraw flag: it is 0 on the
		/// first call and after any change to the answer, and set to 1 after drawing; otherwise the
		/// screen redraws once per second for the countdown. Enter with a non-blank answer, or the
		/// countdown reaching 0, submits the answer for comparison with the card's readings.
		/// </summary>
		private bool ShowTypeCard(Bitmap buffer)
		{
			// First call: clears Enter, Backspace and Escape so that a press from the previous
			// state does not act here, and starts the 20-second countdown.
			if (flag1 == 0)
			{
				keyPressed.Enter = false;
				keyPressed.Backspace = false;
				keyPressed.Escape = false;
				counter = MAX_TYPE_TIME;
				answer = "";
				dateTimeThen = DateTime.Now;
				lastKey = "";
			}
			if (lastKey != "")
			{
				// Typing stops at MAX_ANSWER_LENGTH, and a multi-character lastKey that crosses it
				// is cut.
				if (answer.Length < MAX_ANSWER_LENGTH)
				{
					flag1 = 0;
					answer += lastKey;
					if (answer.Length > MAX_ANSWER_LENGTH)
					{
						answer = answer.Substring(0, MAX_ANSWER_LENGTH);
					}
				}
				lastKey = "";
			}
			if (keyPressed.Enter)
			{
				// Enter on a blank answer is dropped, so Enter alone cannot submit an empty
				// answer.
				if (answer.Trim().Length > 0)
				{
					flag1 = 0;
				}
				else
				{
					keyPressed.Enter = false;
				}
			}
			if (keyPressed.Backspace)
			{
				keyPressed.Backspace = false;
				if (lastKey == "" && answer.Length > 0)
				{
					flag1 = 0;
					answer = answer.Substring(0, answer.Length-1);
				}
			}
			else if (keyPressed.Escape)
			{
				// Escape clears the whole answer.
				if (answer != "")
				{
					flag1 = 0;
					answer = "";
				}
				keyPressed.Escape = false;
			}
			
			TimeSpan timeDifference = DateTime.Now.Subtract(dateTimeThen);
			if (flag1 == 0 || timeDifference.TotalSeconds >= 1)
			{
				int width = buffer.Width;
				int height = buffer.Height;
				if (timeDifference.TotalSeconds >= 1)
				{
					if (counter > 0)
					{
						counter--;
					}
					dateTimeThen = DateTime.Now;
				}
				Bitmap bitmap;
				if (language == Game.Lang.Japanese)
				{
					bitmap = ShowCard(currentCard, true);
				}
				else
				{
					bitmap = ShowCard(currentCard, true);
				}
				
				Font fontList = new Font("Lucida Console", 12, GraphicsUnit.Pixel);
				string answerString;
				if (answer == "")
				{
					answerString = "Answer: _";
				}
				else
				{
					answerString = "Answer: " + answer;
				}
				
				using (Graphics g = Graphics.FromImage(buffer))
				{
					int boxWidth = (int)g.MeasureString(answerString, fontList).Width + 20;
					int boxHeight = (int)(fontList.GetHeight(g)) + 18;
					int boxX = width - 15 - boxWidth;
					int boxY = height / 25 * 20;
					g.DrawImageUnscaled(background, 0, 0);
					ShowCardStack(g, width, height, currentCard);
					ShowMain(g, width, height, 1);
					ShowLife(g, width, height);
					int posX = width / 28 * 5;
					int posY = 25;
					if (language != Game.Lang.Japanese && !battleWords[currentCard].Word.ImageCard)
					{
						ShowWordExtra(battleWords[currentCard].Word.Lang1, g);
					}
					g.DrawImageUnscaled(bitmap, posX, posY);
					g.FillRectangle(Brushes.Black, boxX + 1, boxY + 1, boxWidth - 1, boxHeight - 1);
					g.FillRectangle(Brushes.BlueViolet, boxX, boxY,boxWidth - 1, boxHeight - 1);
					g.DrawRectangle(Pens.PaleTurquoise,boxX+2,boxY+2,boxWidth-4-3,boxHeight-3-3);
					g.DrawRectangle(Pens.PaleTurquoise,boxX+4,boxY+4,boxWidth-4-7,boxHeight-3-7);
					g.DrawString(answerString, fontList, Brushes.Black,boxX+3+4, boxY+6+3);
					g.DrawString(answerString, fontList, Brushes.White,boxX+3+5, boxY+6+3);
					ShowSeconds(g, width, height, counter);
				}
				fontList.Dispose();

				flag1 = 1;
				if (keyPressed.Enter || counter == 0)
				{
					keyPressed.EnterSpace = false;
					
					string[] list;
					if (language == Game.Lang.Japanese)
					{
						list = battleCharacters[currentCard].Readings;
					}
					else
					{
						list = battleWords[currentCard].Word.Lang2;
					}
					flag1 = 0;
					flag2 = 0;
					flag3 = 0;
					counter = 0;
					state = Game.BattleSta.AnswerIncorrect;
					// The cleaned and romanised forms of the answer are computed once, for passes
					// 1 and 2.
					string answerParsed = CleanString(answer);
					string answerLetter = GameContent.ToRoumaji(answerParsed);
					// Three passes, from strictest to loosest. Pass 0 compares the raw answer to
					// each accepted reading, ignoring case and outer spaces. Pass 1 compares both
					// sides after CleanString; for Japanese it also accepts a trailing "s" missing
					// on either side. Pass 2 compares both after GameContent.ToRoumaji. A match in
					// any pass makes the answer correct and ends the search. flag3 keeps the index
					// of the reading that matched, so the result list can highlight it.
					for (int kind = 0; kind < 3 && state != Game.BattleSta.AnswerCorrect; kind++)
					{
						for (int i = 0; i < list.Length; i++)
						{
							if
							(
								(kind == 0 && answer.ToLower().Trim().Equals(list[i].ToLower().Trim())) ||
								(
									kind == 1 &&
									(
										answerParsed.Equals(CleanString(list[i])) ||
										(
											language == Game.Lang.Japanese &&
											(
												(answerParsed + "s").Equals(CleanString(list[i])) ||
												answerParsed.Equals(CleanString(list[i] + "s"))
											)
										)
									)
								) ||
								(kind == 2 && answerLetter.Equals(GameContent.ToRoumaji(CleanString(list[i]))))
							)
							{
								moneyGained += 1;
								flag3 = i;
								state = Game.BattleSta.AnswerCorrect;
								break;
							}
						}
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// The right answer hits the card: the card with its readings, the matched one (flag3)
		/// highlighted under the OK picture, for a second or until Enter/Space; then the card
		/// loses a point of life and the attack plays.
		/// </summary>
		private bool ShowAnswerCorrect(Bitmap buffer)
		{
			if (flag1 == 0)
			{
				flag1 = 1;
				keyPressed.EnterSpace = false;
				dateTimeThen = DateTime.Now;
				int width = buffer.Width;
				int height = buffer.Height;
				Bitmap bitmap = ShowCard(currentCard, true);
				string[] list = (language == Game.Lang.Japanese) ? battleCharacters[currentCard].Readings : battleWords[currentCard].Word.Lang2;
				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
					ShowCardStack(g, width, height, currentCard);
					ShowMain(g, width, height, 0);
					ShowLife(g, width, height);
					g.DrawImageUnscaled(bitmap, width / 28 * 5, 25);
					Bitmap list2 = ShowList(list, flag3);
					int listX = (width - list2.Width) / 2;
					int listY = height - LIST_ABOVE - list2.Height;
					g.DrawImageUnscaled(list2, listX, listY);
					Bitmap bitmapOK = framesText[6];
					g.DrawImageUnscaled(bitmapOK, listX + list2.Width / 16 * 5, listY - bitmapOK.Height / 4 * 3 - 10);
					list2.Dispose();
				}
				return true;
			}
			// The first call draws the result once. Later calls return false, so that frame stays
			// until a second passes or Enter/Space is pressed.
			if (DateTime.Now.Subtract(dateTimeThen).TotalSeconds >= 1 || keyPressed.EnterSpace)
			{
				keyPressed.EnterSpace = false;
				// This is the only place a card loses life; the attack animation in CardKilled
				// follows.
				cardLife[currentCard]--;
				flag1 = 0;
				flag2 = 0;
				counter = 0;
				state = Game.BattleSta.CardKilled;
			}
			return false;
		}

		/// <summary>
		/// The "Articles" list: the items with the number owned; Up/Down move over the owned ones,
		/// Enter uses the highlighted one and Escape goes back to the menu.
		/// </summary>
		private bool ShowItemMenu(Bitmap buffer)
		{
			int noItems = GameContent.Items.Length;
			if (flag1 == 0)
			{
				// Start on the first item the player owns.
				flag2 = 0;
				// Stops at the last item even when none is owned, so flag2 stays in range.
				while (flag2 < noItems - 1 && player.Items[flag2] == 0)
				{
					flag2++;
				}
				keyPressed.EnterSpace = false;
			}
			else if (keyPressed.Up || keyPressed.Down)
			{
				// Up steps by noItems - 1, which modulo noItems is one step back. In both
				// directions the loop skips items the player has none of. This state is reached
				// only through the Articles entry, which ShowPlayerMenu enables from
				// player.HasItems().
				int step = keyPressed.Up ? noItems - 1 : 1;
				do
				{
					flag2 = (flag2 + step) % noItems;
				}
				while (player.Items[flag2] == 0);
				keyPressed.Up = false;
				keyPressed.Down = false;
			}
			else if (keyPressed.EnterSpace)
			{
				keyPressed.EnterSpace = false;
				// ShowCardKilled turns itemUsed into its effect: 0 adds 200 life, 1 adds 450, 2
				// sets 1000, and 3 sets revolution.
				itemUsed = flag2;
				player.Items[flag2]--;
				usingItem = true;
				flag1 = 0;
				flag2 = 0;
				flag3 = 0;
				counter = 0;
				state = Game.BattleSta.CardKilled;
				return false;
			}
			else if (keyPressed.Escape)
			{
				keyPressed.Escape = false;
				flag1 = 0;
				flag2 = 0;
				counter = 0;
				state = Game.BattleSta.PlayerMenu;
				return false;
			}
			else
			{
				// No key was pressed: nothing to redraw, so the last frame stays.
				return false;
			}

			flag1 = 1;
			int width = buffer.Width;
			int height = buffer.Height;
			string[] list = new string[noItems];
			for (int i = 0; i < noItems; i++)
			{
				list[i] = GameContent.Items[i].Name + " x" + player.Items[i];
			}
			using (Graphics g = Graphics.FromImage(buffer))
			{
				g.DrawImageUnscaled(background, 0, 0);
				ShowCardStack(g, width, height, -1);
				ShowMain(g, width, height, 0);
				ShowLife(g, width, height);
				Bitmap list2 = ShowList(list, flag2);
				g.DrawImageUnscaled(list2, (width - list2.Width) / 2, (height - list2.Height) / 2);
				list2.Dispose();
			}
			return true;
		}

		/// <summary>
		/// The battle is won: "Congratulations" and the money gained, for a few seconds or until
		/// Enter/Space; then the result goes into the player.
		/// </summary>
		private bool ShowEndBattle(Bitmap buffer)
		{
			if (flag1 == 0)
			{
				flag1 = 1;
				keyPressed.EnterSpace = false;
				dateTimeThen = DateTime.Now;
				int width = buffer.Width;
				int height = buffer.Height;
				Bitmap bitmap = framesText[3];
				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
					ShowMain(g, width, height, 1);
					ShowLife(g, width, height);
					g.DrawImage(bitmap, (width - bitmap.Width * 2) / 2, height / 8, bitmap.Width * 2, bitmap.Height * 2);
					ShowMessage(g, width, height, width / 9, height / 10 * 7, "Money gained: " + moneyGained + " M");
				}
				return true;
			}
			if (DateTime.Now.Subtract(dateTimeThen).TotalSeconds >= 3 || keyPressed.EnterSpace)
			{
				keyPressed.EnterSpace = false;
				flag1 = 0;
				// Consolidation runs here or after a successful escape; a game over ends without
				// it, so nothing is recorded then.
				Consolidation();
				state = Game.BattleSta.BattleFinished;
			}
			return false;
		}

		/// <summary>
		/// Puts the battle's result into the player: each card's learning record goes up a level
		/// when it was answered right and down one (not below 0) when not; then the money.
		/// </summary>
		private void Consolidation()
		{
			for (int i = 0; i < noCards; i++)
			{
				int[] records;
				int index;
				int max = Game.MAX_CHARACTER_LEARNT_LEVEL;
				if (language == Game.Lang.Japanese)
				{
					index = battleCharacters[i].Index;
					switch (battleCharacters[i].Type)
					{
						case CharacterTyp.Katakana: records = player.InfoKatakana; break;
						case CharacterTyp.Hiragana: records = player.InfoHiragana; break;
						case CharacterTyp.KatakanaComb: records = player.InfoKatakanaComb; break;
						case CharacterTyp.HiraganaComb: records = player.InfoHiraganaComb; break;
						case CharacterTyp.KanjiCore: records = player.InfoKanjiCore; break;
						case CharacterTyp.KanjiOn: records = player.InfoKanjiOn; break;
						default: records = player.InfoKanjiKun; break;
					}
				}
				else
				{
					index = battleWords[i].Index;
					records = player.InfoWords;
					max = Game.MAX_WORD_LEARNT_LEVEL;
				}
				// Example: a record at 2 goes to 3 if the card was right, capped at the maximum
				// level, and to 1 if it was wrong; 0 stays 0. Cards never answered wrong count as
				// right, including cards not yet played before a successful escape. Two cards for
				// the same sign each apply their step.
				if (cardCorrect[i])
				{
					records[index] = Math.Min(records[index] + 1, max);
				}
				else
				{
					records[index] = Math.Max(records[index] - 1, 0);
				}
			}
			player.Money += moneyGained;
		}

		/// <summary>
		/// A wrong answer or a failed escape makes the card attack. In phase 1 the card flies
		/// toward the figure while shrinking; in phase 2 it deals damage once and flies back; phase
		/// 3 holds the last frame until 3 seconds pass or Enter/Space is pressed, then RemoveCard
		/// follows. flag2 keeps the card's full height so its shrinking picture stays centred on
		/// the same row.
		/// </summary>
		private bool ShowAnswerIncorrect(Bitmap buffer)
		{
			int width = buffer.Width;
			int height = buffer.Height;

			if (flag1 == 0)
			{
				// Marks the card wrong for Consolidation; this also happens after a failed escape.
				cardCorrect[currentCard] = false;
			}
			else if (counter < 0 && flag1 == 2)
			{
				// counter falls to -1 after the last phase-2 frame. This check runs before any
				// drawing, so the size division by counter + 1 never meets 0.
				keyPressed.EnterSpace = false;
				flag1 = 3;
				counter = 0;
				dateTimeThen = DateTime.Now;
			}
			
			if (flag1 == 3)
			{
				TimeSpan timeDifference = DateTime.Now.Subtract(dateTimeThen);
				if (timeDifference.TotalSeconds >= 3.0 || keyPressed.EnterSpace)
				{
					flag1 = 0;
					flag2 = 0;
					flag3 = 0;
					counter = 0;
					state = Game.BattleSta.RemoveCard;
				}
				return false;
			}
			else
			{
			
				Bitmap bitmap;
				string[] list;
				if (language == Game.Lang.Japanese)
				{
					bitmap = ShowCard(currentCard, true);
					list = battleCharacters[currentCard].Readings;
				}
				else
				{
					bitmap = ShowCard(currentCard, true);
					list = battleWords[currentCard].Word.Lang2;
				}
			
				if (flag1 == 0)
				{
					flag1 = 1;
					flag2 = bitmap.Height;
				}
			
				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
					ShowCardStack(g, width, height, currentCard);
					ShowLife(g, width, height);
					
					int scaling = 1;
					// Example with a 640-pixel buffer: x starts at 110 and grows by 4 × counter².
					// It first passes 400 at counter 9 (434), where damage is dealt; then counter
					// counts back 8, 7 … 0 and the card returns.
					int posX = width/28*5+counter*counter*4;
					int posY = (flag2*scaling - bitmap.Height*scaling/(counter+1))/2+25;
					if (flag1 == 1 && posX > width/64*40)
					{
						flag1 = 2;
						// Deals 141 to 198 damage, with life floored at 0; RemoveCard then sends a
						// player at 0 life to GameOver.
						player.Life -= Game.Rnd.Next(MAX_CARD_ATTACK - MIN_CARD_ATTACK) + MIN_CARD_ATTACK;
						if (player.Life < 0)
						{
							player.Life = 0;
						}
					}
					Bitmap list2 = ShowList(list, -1);
					int listX = (width - list2.Width) / 2;
					int listY = height - LIST_ABOVE - list2.Height;
					// In phase 1 the figure is drawn over the card and in phase 2 under it; it is
					// left out once life is 0.
					if (flag1 == 2 && player.Life > 0)
					{
						ShowMain(g, width, height, 0);
					}
					g.DrawImage(bitmap, posX, posY, bitmap.Width * scaling / (counter + 1), bitmap.Height * scaling / (counter + 1));
					if (flag1 == 1)
					{
						ShowMain(g, width, height, 0);
					}
					g.DrawImageUnscaled(list2, listX, listY);
					list2.Dispose();
					ShowWordExtra(answer, g);
				}

				if (flag1 == 1)
				{
					counter++;
				}
				else
				{
					counter--;
				}
				
				return true;
			}
		}

		/// <summary>
		/// Takes the card away on (counter - 20)², with counter running from 25 down to 0. The card
		/// rises from row 25 to the top edge at counter 20, then drops to row 400. After that comes
		/// GameOver at 0 life; otherwise ShowCard one time in three, or PlayerMenu.
		/// </summary>
		private bool ShowRemoveCard(Bitmap buffer)
		{
			int width = buffer.Width;
			int height = buffer.Height;

			if (flag1 == 0)
			{
				flag1 = 1;
				counter = 25;
			}
			
			Bitmap bitmap;
			if (language == Game.Lang.Japanese)
			{
				bitmap = ShowCard(currentCard, true);
			}
			else
			{
				bitmap = ShowCard(currentCard, true);
			}

			using (Graphics g = Graphics.FromImage(buffer))
			{
				g.DrawImageUnscaled(background, 0, 0);
				ShowCardStack(g, width, height, currentCard);
				if (player.Life > 0)
				{
					ShowMain(g, width, height, 1);
				}
				ShowLife(g, width, height);
				int posX = width / 28 * 5;
				int posY = (int)Math.Pow(counter - 20, 2);
				g.DrawImageUnscaled(bitmap, posX, posY);
			}
			// Without card animations the card is gone after one frame.
			if (counter == 0 || !Game.CardAnimations)
			{
				flag1 = 0;
				flag2 = 0;
				flag3 = 0;
				counter = 0;
				if (player.Life == 0)
				{
					state = Game.BattleSta.GameOver;
				}
				else if (Game.Rnd.Next(3) == 0)
				{	
					state = Game.BattleSta.ShowCard;
				}
				else
				{	
					state = Game.BattleSta.PlayerMenu;
				}
			}
			else
			{
				counter--;
			}
			return true;
		}

		/// <summary>
		/// Plays the attack on the card after a right answer, or the heal after an item. Phase 0
		/// loads the sprite frames, and phase 1 hands over to MovePlayerOut, which returns here
		/// with flag1 = 2. Phase 2 slides the first frame in from the right, phase 3 plays the
		/// frames in place, and then MovePlayerIn follows. flag2 is the animation kind: -2 for the
		/// heal, 0 to 4 for an attack.
		/// </summary>
		private bool ShowCardKilled(Bitmap buffer)
		{
			int width = buffer.Width;
			int height = buffer.Height;

			if (flag1 == 0)
			{
				if (usingItem)
				{
					flag2 = -2;
					framesAnimation = new Bitmap[healFiles.Length];
					for (int i = 0; i < framesAnimation.Length; i++)
					{
						framesAnimation[i] = LoadFrameTransparent(healFiles[i]);
					}
				}
				else
				{
					// Half the time attack 2 is forced, otherwise any of the five comes at random,
					// so attack 2 comes up six times in ten and each of the others one time in
					// ten.
					if (Game.Rnd.Next(2) == 0)
					{
						flag2 = 2;
					}
					else 
					{
						flag2 = Game.Rnd.Next(attackFiles.Length);
					}
					framesAnimation = new Bitmap[attackFiles[flag2].Length];
					for (int i = 0; i < framesAnimation.Length; i++)
					{
						framesAnimation[i] = LoadFrameTransparent(attackFiles[flag2][i]);
					}
				}
				flag1++;
			}
			
			if (flag1 == 1)
			{
				// draws the results of confrontation
				state = Game.BattleSta.MovePlayerOut;
				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
				}
				// MovePlayerOut runs once at once, so this frame already shows the figure leaving;
				// later frames reach it through Show.
				ShowMovePlayerOut(buffer);
			}
			if (flag1 == 2)
			{
				Bitmap bitmap;
				string[] list;
				if (!usingItem)
				{
					if (language == Game.Lang.Japanese)
					{
						bitmap = ShowCard(currentCard, true);
						list = battleCharacters[currentCard].Readings;
					}
					else
					{
						bitmap = ShowCard(currentCard, true);
						list = battleWords[currentCard].Word.Lang2;
					}
				}
				else
				{
					bitmap = null;
					list = null;
				}


				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
					ShowCardStack(g, width, height, currentCard);
					ShowLife(g, width, height);
					
					int scaling = 2;
					int posX = width / 28 * 5;
					int posY = 25;
					if (!usingItem)
					{
						g.DrawImageUnscaled(bitmap, posX, posY);
					}
					
					Point offset = Offset(flag2, 0);
					posX = posX + 250 - offset.X*scaling;
					// The sprite enters on width - counter³, accelerating, and stops at its
					// target. Example with a 640-pixel buffer and attack 0: the target is 110 +
					// 250 - 16 × 2 = 328. Counter 6 gives 424 and counter 7 gives 297, which is
					// clamped to 328.
					int posX2 = width - (int)Math.Pow(counter, 3);
					
					if (posX2 < posX)
					{
						posX2 = posX;
						counter = -1;
					}
					
					int posY2;
					if (!usingItem)
					{
						// The attack sprite's bottom is lined up with the card's bottom less 50
						// pixels, plus the frame's Y offset; the heal sprite is placed around
						// mid-height instead.
						posY2 = posY + bitmap.Height - framesAnimation[0].Height * scaling - 10 * 5 + offset.Y*scaling;
					}
					else
					{
						posY2 = height / 2 - framesAnimation[0].Height * scaling + offset.Y * scaling;
					}
					if (usingItem || Game.SpriteAnimations)
					{
						g.DrawImage(framesAnimation[0], posX2, posY2, framesAnimation[0].Width * scaling, framesAnimation[0].Height * scaling);
					}
					if (!usingItem)
					{
						Bitmap list2 = ShowList(list, flag3);
						int listX = (width - list2.Width) / 2;
						int listY = height - LIST_ABOVE - list2.Height;
						g.DrawImageUnscaled(list2, listX, listY);
						Bitmap bitmapOK = framesText[6];
						posX = listX + list2.Width / 16 * 5;
						posY = listY - bitmapOK.Height / 4*3 - 10;
						g.DrawImageUnscaled(bitmapOK, posX, posY);
						list2.Dispose();
					}
				}

				if (counter == -1 || !Game.SpriteAnimations)
				{
					flag1 = 3;
					counter = 0;
				}
				else
				{
					counter++;
				}
				return true;
			}
			if (flag1 == 3)
			{
				Bitmap bitmap;
				string[] list;
				if (!usingItem)
				{
					if (language == Game.Lang.Japanese)
					{
						bitmap = ShowCard(currentCard, true);
						list = battleCharacters[currentCard].Readings;
					}
					else
					{
						bitmap = ShowCard(currentCard, true);
						list = battleWords[currentCard].Word.Lang2;
					}
				}
				else
				{
					bitmap = null;
					list = null;
				}

				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
					ShowCardStack(g, width, height, currentCard);
					ShowLife(g, width, height);

					int scaling = 2;
					int posX = width / 28 * 5;
					int posY = 25;
					if (!usingItem)
					{
						// The card stops being drawn from a set frame onward for each attack: 20,
						// 18, 14, 17 and 22 for attacks 0 to 4.
						if
						(
							counter <= 20 && flag2 == 0 ||
							counter <= 18 && flag2 == 1 ||
							counter <= 14 && flag2 == 2 ||
							counter <= 17 && flag2 == 3 ||
							counter <= 22 && flag2 == 4
						)
						{
							g.DrawImageUnscaled(bitmap, posX, posY);
						}
					}
					
					Point offset = Offset(flag2, counter);
					posX = posX + 250 - offset.X*scaling;
					
					int posY2;
					if (!usingItem)
					{
						posY2 = posY + bitmap.Height - framesAnimation[counter].Height * scaling - 10 * 5 + offset.Y * scaling;
					}
					else
					{
						posY2 = height / 2 - framesAnimation[counter].Height * scaling + offset.Y * scaling;
					}
					if (usingItem || Game.SpriteAnimations)
					{
						g.DrawImage(framesAnimation[counter], posX, posY2, framesAnimation[counter].Width * scaling, framesAnimation[counter].Height * scaling);
					}
					if (!usingItem)
					{
						Bitmap list2 = ShowList(list, flag3);
						int listX = (width - list2.Width) / 2;
						int listY = height - LIST_ABOVE - list2.Height;
						g.DrawImageUnscaled(list2, listX, listY);
						Bitmap bitmapOK = framesText[6];
						posX = listX + list2.Width / 16 * 5;
						posY = listY - bitmapOK.Height / 4*3 - 10;
						g.DrawImageUnscaled(bitmapOK, posX, posY);
						list2.Dispose();
					}
					else if (counter == 12 || !Game.SpriteAnimations)
					{
						// The item takes effect on heal frame 12, or on the single pass without
						// sprite animations; life is capped at 1000 afterwards.
						switch (itemUsed)
						{
							case 0:
								player.Life += 200;
								break;

							case 1:
								player.Life += 450;
								break;

							case 2:
								player.Life = 1000;
								break;

							case 3:
								revolution = true;
								break;
						}
						if (player.Life > 1000)
						{
							player.Life = 1000;
						}
					}
				}

				counter++;
				// The frames are disposed here, so framesAnimation must be loaded again before the
				// next animation, which phase 0 of this method and ShowGameOver do.
				if (counter == framesAnimation.Length || !Game.SpriteAnimations)
				{
					flag1 = 0;
					flag2 = 0;
					flag3 = 0;
					counter = 0;
					for (int i = 0; i < framesAnimation.Length; i++)
					{
						framesAnimation[i].Dispose();
					}
					state = Game.BattleSta.MovePlayerIn;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Plays the death. Phase 1 slides the first death frame in, phase 2 plays all frames, and
		/// phase 3 shows textGameOver, ending in GameOverFinished after 5 seconds or Enter/Space.
		/// If revolution is set, the end of phase 2 instead restores 700 life and sets flag2 = 1.
		/// The frames then play backwards, the sprite slides out to the right, and the battle
		/// returns to PlayerMenu.
		/// </summary>
		private bool ShowGameOver(Bitmap buffer)
		{
			int width = buffer.Width;
			int height = buffer.Height;

			if (flag1 == 0)
			{
				flag2 = 0;
				framesAnimation = new Bitmap[deathFiles.Length];
				for (int i = 0; i < framesAnimation.Length; i++)
				{
					framesAnimation[i] = LoadFrameTransparent(deathFiles[i]);
				}
				flag1 = 1;
			}

			if (flag1 == 1)
			{
				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
					// draws the card stack and the player's life bar
					ShowCardStack(g, width, height, currentCard);
					ShowLife(g, width, height);
					
					// draws frame of death
					int scaling = 2;
					Point offset = Offset(-1, 0);
					int posX = width / 2 - 50 - offset.X;
					
					int posX2 = width - (int)Math.Pow(counter, 3);
					if (posX2 < posX)
					{
						posX2 = posX;
						counter = -1;
					}
					
					int posY = height / 2 - framesAnimation[0].Height + offset.Y;
					if (flag2 == 1)
					{
						// In the revive pass (flag2 = 1), the mirrored position posX + (width -
						// posX2) moves the sprite from its place to the right edge as posX2 falls.
						g.DrawImage(framesAnimation[0], posX + (width - posX2), posY, framesAnimation[0].Width * scaling, framesAnimation[0].Height * scaling);
					}
					else
					{
						g.DrawImage(framesAnimation[0], posX2, posY, framesAnimation[0].Width * scaling, framesAnimation[0].Height * scaling);
					}
				}

				if (counter == -1 || !Game.SpriteAnimations)
				{
					if (flag2 == 1)
					{
						flag1 = 0;
						flag2 = 0;
						flag3 = 0;
						counter = 0;
						state = Game.BattleSta.PlayerMenu;
					}
					else
					{
						flag1 = 2;
						counter = 0;
					}
				}
				else
				{
					counter++;
				}
				return true;

			}

			if (flag1 == 2)
			{
				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
					ShowCardStack(g, width, height, currentCard);
					ShowLife(g, width, height);
					
					int scaling = 2;
					Point offset = Offset(-1, counter);
					int posX = width/2 - 50 - offset.X;
					int posY = height/2 - framesAnimation[counter].Height + offset.Y;
					g.DrawImage(framesAnimation[counter], posX, posY, framesAnimation[counter].Width * scaling, framesAnimation[counter].Height * scaling);
				}
				
				if (flag2 == 1)
				{
					counter--;
					if (counter < 0 || !Game.SpriteAnimations)
					{
						counter = 0;
						flag1 = 1;
					}
				}
				else
				{
					counter++;
					if (counter == framesAnimation.Length || !Game.SpriteAnimations)
					{
						// One revival uses up revolution.
						if (revolution)
						{
							counter = framesAnimation.Length - 1;
							flag2 = 1;
							revolution = false;
							player.Life = 700;
						}
						else
						{
							counter = 1;
							flag1 = 3;
							for (int i = 0; i < framesAnimation.Length; i++)
							{
								framesAnimation[i].Dispose();
							}
							dateTimeThen = DateTime.Now;
							keyPressed.EnterSpace = false;
						}
					}
				}
				return true;
			}
			if (flag1 == 3)
			{
				// The Game Over picture starts at scale √(100 / 1) = 10 and shrinks while the
				// scale is above 2.3; counter stops at 19, where √(100 / 19) ≈ 2.29.
				double difference = Math.Pow(100.0 / counter, 0.5);
				if (difference > 2.3)
				{
					counter++;
				}
				Bitmap bitmap = framesText[4]; // Game Over
				int x = (int)((width - bitmap.Width * difference) / 2);
				int y = (int)((height - bitmap.Height * difference) / 2);
				using (Graphics g = Graphics.FromImage(buffer))
				{
					g.DrawImageUnscaled(background, 0, 0);
					g.DrawImage(bitmap, x, y, (int)(bitmap.Width * difference), (int)(bitmap.Height * difference));
				}
				
				TimeSpan timeDifference = DateTime.Now.Subtract(dateTimeThen);
				if (timeDifference.TotalSeconds >= 5.0 || keyPressed.EnterSpace)
				{
					flag1 = 0;
					flag2 = 0;
					flag3 = 0;
					counter = 0;
					state = Game.BattleSta.GameOverFinished;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Typed text for the next ShowTypeCard call; no other state reads it.
		/// </summary>
		public string LastKey
		{
			get
			{
				return lastKey;
			}
			set
			{
				lastKey = value;
			}
		}

		/// <summary>
		/// Gives the pixel offset for one animation frame. type is the animation kind (-2 heal, -1
		/// death, 0 to 4 the attacks in attackFiles order), and frameNo is the 0-based frame.
		/// Callers subtract X (ShowCardKilled doubles it for its 2× sprites) and add Y. Frames
		/// without a case give (0, 0).
		/// </summary>
		private Point Offset(int type, int frameNo)
		{
			// offsets are given to somewhat align the kanji sprite with the sword
			frameNo++;
			
			// frameNo was raised by one above, so the case labels count frames from 1.
			switch (type)
			{
				case (-2): // Healing Movie
					int x1 = 50;
					int y1 = 5;
					switch (frameNo)
					{
						case 1:
							return new Point(3 + x1, 2 + y1);
						case 2:
							return new Point(1 + x1, 2 + y1);
						case 3:
							return new Point(1 + x1, 1 + y1);
						case 4:
							return new Point(8 + x1, 7 + y1);
						case 5:
							return new Point(11 + x1, 10 + y1);
						case 6:
							return new Point(12 + x1, 11 + y1);
						case 7:
							return new Point(13 + x1, 12 + y1);
						case 8:
							return new Point(14 + x1, 13 + y1);
						case 9:
							return new Point(16 + x1, 14 + y1);
						case 10:
							return new Point(17 + x1, 15 + y1);
						case 11:
							return new Point(17 + x1, 15 + y1);
						case 12:
							return new Point(17 + x1, 15 + y1);
						case 13:
							return new Point(10 + x1, 3 + y1);
						case 14:
							return new Point(10 + x1, 3 + y1);
						case 15:
							return new Point(10 + x1, 3 + y1);
						case 16:
							return new Point(10 + x1, 3 + y1);
						case 17:
							return new Point(10 + x1, 3 + y1);
						case 18:
							return new Point(10 + x1, 3 + y1);
						case 19:
							return new Point(10 + x1, 3 + y1);
						case 20:
							return new Point(10 + x1, 3 + y1);
					}
					break;

				case (-1):
					return new Point(0, 0);

				case (0): // Champ Fight Kanji
					switch (frameNo)
					{
						case 1:
							return new Point(16, 1);
						case 2:
							return new Point(14, 1);
						case 3:
							return new Point(19, 4);
						case 4:
							return new Point(43, 7);
						case 5:
							return new Point(53, 6);
						case 6:
							return new Point(41, 1);
						case 7:
							return new Point(20, 1);
						case 8:
							return new Point(9, 1);
						case 9:
							return new Point(13, 1);
						case 10:
							return new Point(35, 1);
						case 11:
							return new Point(38, 1);
						case 12:
							return new Point(42, 1);
						case 13:
							return new Point(45, 1);
						case 14:
							return new Point(50, 1);
						case 15:
							return new Point(53, 1);
						case 16:
							return new Point(58, 1);
						case 17:
							return new Point(62, 1);
						case 18:
							return new Point(67, 1);
						case 19:
							return new Point(71, 1);
						case 20:
							return new Point(74, 1);
						case 21:
							return new Point(45, -40);
						case 22:
							return new Point(30, -25);
						case 23:
							return new Point(10, -10);
						case 24:
							return new Point(5, -5);
						case 25:
							return new Point(-5, 0);
						case 26:
							return new Point(0, -5);
						case 27:
							return new Point(5, 0);
					}
					break;

				case (1): // Jump Kanji
					// Jump adds frameNo × frameNo / 4.2 to X, so the shift grows with the square:
					// frame 10 adds (int)(10 × 2.38…) = 23.
					int pos1 = (int)(frameNo * (frameNo / 4.2));
					switch (frameNo)
					{
						case 1:
							return new Point(12 + pos1, 1);
						case 2:
							return new Point(8 + pos1, 1);
						case 3:
							return new Point(8 + pos1, 1);
						case 4:
							return new Point(8 + pos1, 1);
						case 5:
							return new Point(8 + pos1, 1);
						case 6:
							return new Point(8 + pos1, 1);
						case 7:
							return new Point(8 + pos1, 1);
						case 8:
							return new Point(9 + pos1, 1);
						case 9:
							return new Point(9 + pos1, 1);
						case 10:
							return new Point(8 + pos1, 1);
						case 11:
							return new Point(8 + pos1, 1);
						case 12:
							return new Point(8 + pos1, 3);
						case 13:
							return new Point(8 + pos1, 3);
						case 14:
							return new Point(8 + pos1, 1);
						case 15:
							return new Point(8 + pos1, 1);
						case 16:
							return new Point(8 + pos1, 1);
						case 17:
							return new Point(8 + pos1, 1);
						case 18:
							return new Point(8 + pos1, 1);
						case 19:
							return new Point(8 + pos1, 1);
						case 20:
							return new Point(8 + pos1, 1);
						case 21:
							return new Point(8 + pos1, 1);
						case 22:
							return new Point(8 + pos1, 1);
						case 23:
							return new Point(7 + pos1, 1);
						case 24:
							return new Point(10 + pos1, 1);
						case 25:
							return new Point(10 + pos1, 1);
						case 26:
							return new Point(13 + pos1, 1);
					}
					break;
				
				case 2: // Poke Kanji
					// Poke moves 8 pixels per frame, up to 53, with extra pixels on frames 14 to
					// 18; frame 15 gives 53 + 10 = 63.
					int pos2 = frameNo * 8;
					if (pos2 > 53)
					{
						pos2 = 53;
					}
					switch (frameNo)
					{
						case 14:
							pos2 = pos2 + 2;
							break;

						case 15:
							pos2 = pos2 + 10;
							break;

						case 16:
							pos2 = pos2 + 10;
							break;

						case 17:
							pos2 = pos2 + 6;
							break;

						case 18:
							pos2 = pos2 + 1;
							break;
					}
					return new Point(pos2, 1);

				case 3: // Slide Kanji
					// Slide adds (33 - frameNo)² / 2.5, which shrinks to nothing: frame 1 adds 409
					// and frame 32 adds 0.
					int pos3 = (int)((33 - frameNo) * ((33 - frameNo) / 2.5));
					switch (frameNo)
					{
						case 1:
							return new Point(0 + pos3, 1);
						case 2:
							return new Point(0 + pos3, 8);
						case 3:
							return new Point(0 + pos3, 9);
						case 4:
							return new Point(0 + pos3, 10);
						case 5:
							return new Point(0 + pos3, 10);
						case 6:
							return new Point(0 + pos3, 11);
						case 7:
							return new Point(0 + pos3, 8);
						case 8:
							return new Point(0 + pos3, 6);
						case 9:
							return new Point(0 + pos3, 5);
						case 10:
							return new Point(0 + pos3, 4);
						case 11:
							return new Point(0 + pos3, 2);
						case 12:
							return new Point(0 + pos3, 1);
						case 13:
							return new Point(0 + pos3, 2);
						case 14:
							return new Point(0 + pos3, 4);
						case 15:
							return new Point(0 + pos3, 5);
						case 16:
							return new Point(0 + pos3, 6);
						case 17:
							return new Point(0 + pos3, 8);
						case 18:
							return new Point(13 + pos3, 1);
						case 19:
							return new Point(16 + pos3, 1);
						case 20:
							return new Point(12 + pos3, 1);
						case 21:
							return new Point(11 + pos3, 1);
						case 22:
							return new Point(13 + pos3, 1);
						case 23:
							return new Point(15 + pos3, 1);
						case 24:
							return new Point(16 + pos3, 1);
						case 25:
							return new Point(15 + pos3, 1);
						case 26:
							return new Point(16 + pos3, 1);
						case 27:
							return new Point(15 + pos3, 1);
						case 28:
							return new Point(26 + pos3, 2);
						case 29:
							return new Point(27 + pos3, 2);
						case 30:
							return new Point(27 + pos3, 1);
						case 31:
							return new Point(26 + pos3, 1);
						case 32:
							return new Point(25 + pos3, 1);
					}
					break;
					
				case 4: // Swipe
					
					// Swipe shifts every frame by 24 more pixels.
					int pos4 = 24;
					switch (frameNo)
					{
						case 1:
							return new Point(35 + pos4, 1);
						case 2:
							return new Point(30 + pos4, 1);
						case 3:
							return new Point(40 + pos4, 1);
						case 4:
							return new Point(40 + pos4, 1);
						case 5:
							return new Point(30 + pos4, 1);
						case 6:
							return new Point(29 + pos4, 1);
						case 7:
							return new Point(27 + pos4, 1);
						case 8:
							return new Point(41 + pos4, 1);
						case 9:
							return new Point(42 + pos4, 1);
						case 10:
							return new Point(28 + pos4, 1);
						case 11:
							return new Point(30 + pos4, 1);
						case 12:
							return new Point(30 + pos4, 1);
						case 13:
							return new Point(26 + pos4, 1);
						case 14:
							return new Point(24 + pos4, 1);
						case 15:
							return new Point(30 + pos4, 1);
						case 16:
							return new Point(41 + pos4, 1);
						case 17:
							return new Point(39 + pos4, 1);
						case 18:
							return new Point(26 + pos4, 1);
						case 19:
							return new Point(38 + pos4, 3);
						case 20:
							return new Point(41 + pos4, 2);
						case 21:
							return new Point(39 + pos4, 5);
						case 22:
							return new Point(42 + pos4, 7);
						case 23:
							return new Point(42 + pos4, 8);
						case 24:
							return new Point(37 + pos4, 6);
						case 25:
							return new Point(38 + pos4, 6);
						case 26:
							return new Point(35 + pos4, 6);
						case 27:
							return new Point(31 + pos4, 6);
						case 28:
							return new Point(31 + pos4, 6);
						case 29:
							return new Point(26 + pos4, 6);
						case 30:
							return new Point(36 + pos4, 5);
						case 31:
							return new Point(23 + pos4, 5);
					}
					break;
			}
			return new Point(0, 0);
		}

		/// <summary>
		/// Frees the loaded and pre-rendered bitmaps; framesAnimation is freed where each of its
		/// animations ends. Card faces are disposed per index up to noCards, and character images
		/// only for Japanese, the only language that fills battleCharacters.
		/// </summary>
		public void Dispose()
		{
			for (int i = 0; i < framesText.Length; i++)
			{
				framesText[i].Dispose();
			}

			for (int i = 0; i < cards.Length; i++)
			{
				cards[i].Dispose();
			}

			for (int i = 0; i < noCards; i++)
			{
				visibleCards[i].Dispose();
				invisibleCards[i].Dispose();
			}

			for (int i = 0; i < framesMain.Length; i++)
			{
				framesMain[i].Dispose();
			}

			lifeBar.Dispose();
			background.Dispose();

			if (language == Game.Lang.Japanese)
			{
				for (int i = 0; i < battleCharacters.Length; i++)
				{
					battleCharacters[i].Appearance.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Draws a framed message box at (x, y), 6.5 / 9 of the width wide; its height is three
		/// quarters of the band between a third and a half of the height. Example with a 480-pixel
		/// buffer: (240 - 160) / 4 × 3 = 60.
		/// </summary>
		public void ShowMessage(Graphics g, int width, int height, int x, int y, string message)
		{
			Font font = new Font("Lucida Console", 12, GraphicsUnit.Pixel);
			int boxWidth = (int)(width / 9 * 6.5);
			int boxHeight = (height / 10 * 5 - height / 3) / 4 * 3;
			g.FillRectangle(Brushes.Black, x + 1, y + 1, boxWidth + 1, boxHeight + 1);
			g.FillRectangle(Brushes.MediumVioletRed, x, y, boxWidth, boxHeight);
			g.DrawRectangle(Pens.PapayaWhip, x + 2, y + 2, boxWidth - 6, boxHeight - 5);
			g.DrawRectangle(Pens.PapayaWhip, x + 4, y + 4, boxWidth - 10, boxHeight - 9);
			g.DrawString(message, font, Brushes.Black, x + 7, y + 9);
			g.DrawString(message, font, Brushes.White, x + 8, y + 9);
			font.Dispose();
		}

		/// <summary>
		/// Fills deck slot index for the given type: character must be a Kana for the four kana
		/// types and a Character for the three kanji types, since any other object makes the cast
		/// throw. Kana cards accept their single reading. Kanji cards accept the core meanings, the
		/// on readings or the kun readings, so one kanji can give three cards with different
		/// answers but the same picture and Index.
		/// </summary>
		private void SetCharacter(int index, CharacterTyp type, object character)
		{
			Kana kana;
			Character kanji;
			switch (type)
			{
			case CharacterTyp.Hiragana:
				kana = (Kana)character;
				battleCharacters[index].Type = CharacterTyp.Hiragana;
				battleCharacters[index].Readings = new string[]{kana.Reading};
				battleCharacters[index].Index = GameContent.IndexOfHiragana(kana);
				battleCharacters[index].Appearance = Kana.LoadKanaTransparent(kana.Appearance);
				break;

			case CharacterTyp.Katakana:
				kana = (Kana)character;
				battleCharacters[index].Type = CharacterTyp.Katakana;
				battleCharacters[index].Readings = new string[]{kana.Reading};
				battleCharacters[index].Index = GameContent.IndexOfKatakana(kana);
				battleCharacters[index].Appearance = Kana.LoadKanaTransparent(kana.Appearance);
				break;

			case CharacterTyp.HiraganaComb:
				kana = (Kana)character;
				battleCharacters[index].Type = CharacterTyp.HiraganaComb;
				battleCharacters[index].Readings = new string[]{kana.Reading};
				battleCharacters[index].Index = GameContent.IndexOfHiraganaComb(kana);
				battleCharacters[index].Appearance = Kana.LoadKanaTransparent(kana.Appearance);
				break;

			case CharacterTyp.KatakanaComb:
				kana = (Kana)character;
				battleCharacters[index].Type = CharacterTyp.KatakanaComb;
				battleCharacters[index].Readings = new string[]{kana.Reading};
				battleCharacters[index].Index = GameContent.IndexOfKatakanaComb(kana);
				battleCharacters[index].Appearance = Kana.LoadKanaTransparent(kana.Appearance);
				break;

			case CharacterTyp.KanjiCore:
				kanji = (Character)character;
				battleCharacters[index].Type = CharacterTyp.KanjiCore;
				battleCharacters[index].Readings = kanji.CoreMeanings;
				battleCharacters[index].Index = GameContent.IndexOfKanji(kanji);
				battleCharacters[index].Appearance = Character.LoadCharacterTransparent(kanji.Appearance);
				break;

			case CharacterTyp.KanjiOn:
				kanji = (Character)character;
				battleCharacters[index].Type = CharacterTyp.KanjiOn;
				battleCharacters[index].Readings = kanji.OnReadings;
				battleCharacters[index].Index = GameContent.IndexOfKanji(kanji);
				battleCharacters[index].Appearance = Character.LoadCharacterTransparent(kanji.Appearance);
				break;

			case CharacterTyp.KanjiKun:
				kanji = (Character)character;
				battleCharacters[index].Type = CharacterTyp.KanjiKun;
				battleCharacters[index].Readings = kanji.KunReadings;
				battleCharacters[index].Index = GameContent.IndexOfKanji(kanji);
				battleCharacters[index].Appearance = Character.LoadCharacterTransparent(kanji.Appearance);
				break;
			}
		}

		/// <summary>
		/// Renders both faces of every card once, so drawing during play is only a lookup through
		/// ShowCard. It must run after InitialiseCards and before anything calls ShowCard.
		/// </summary>
		public void InitialiseCardGraphics()
		{
			visibleCards = new Bitmap[noCards];
			invisibleCards = new Bitmap[noCards];
			for (int i = 0; i < noCards; i++)
			{
				if (language == Game.Lang.Japanese)
				{
					visibleCards[i] = MakeCharacterCard(battleCharacters[i], true);
					invisibleCards[i] = MakeCharacterCard(battleCharacters[i], false);
				}
				else
				{
					visibleCards[i] = MakeWordCard(battleWords[i], true);
					invisibleCards[i] = MakeWordCard(battleWords[i], false);
				}
			}
		}

		/// <summary>
		/// Returns the pre-rendered picture itself, shared across frames; callers draw it but leave
		/// disposal to Dispose.
		/// </summary>
		public Bitmap ShowCard(int index, bool visible)
		{
			if (visible)
			{
				return visibleCards[index];
			}
			return invisibleCards[index];
		}
		
		/// <summary>
		/// Trims and lower-cases the text, then drops every character listed in
		/// Game.FILTER_CHARACTERS; the answer check compares both sides after this.
		/// </summary>
		private static string CleanString(string unclean)
		{
			string cleanString = "";
			char[] characters = unclean.Trim().ToLower().ToCharArray();
			foreach (char c in characters)
			{
				if (Game.FILTER_CHARACTERS.IndexOf(c) == -1)
				{
					cleanString += c;
				}
			}
			return cleanString;
		}

		/// <summary>
		/// Writes the text at the top left in 15-pixel bold black, with ~ line breaks shown as
		/// spaces. It is used for text word cards and for the typed answer after a miss.
		/// </summary>
		private static void ShowWordExtra(string word, Graphics g)
		{
			Font font = new Font("Lucida Console", 15, FontStyle.Bold, GraphicsUnit.Pixel);
			g.DrawString(word.Replace('~', ' '), font, Brushes.Black, 10, 10);
			font.Dispose();
		}
	}
}
