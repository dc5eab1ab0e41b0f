/*
 * Drives GameBattle frame by frame and reads its private state through Priv. Frame sets the keys
 * and the typed text, then calls Show on a screen-sized bitmap; CardWord reads the word behind a
 * card. The tests play a whole battle with right answers, type Japanese words in roumaji, and
 * check the record rules of Consolidation and the use of an item in battle.
 */
namespace Knuckles.Tests
{
	using System.Drawing;
	using Xunit;
	using Typ = Knuckles.GameCharacter.Typ;
	using Sta = Knuckles.GameCharacter.Sta;
	using Dir = Knuckles.GameCharacter.Dir;

	public class BattleTests
	{
		private static GamePlayer NewPlayer()
		{
			GameContent.InitialiseContent(Game.Lang.German);
			return new GamePlayer(0, 0, Typ.Knuckles, Sta.Standing, Dir.Down, Game.Lang.German);
		}

		/// <summary>
		/// One frame as RenderBattle runs it, with Enter down on every other frame; the battle's
		/// clock is moved on so that its waits end at once.
		/// </summary>
		private static void Frame(GameBattle battle, int frame, string typed)
		{
			Priv.Set(battle, "dateTimeThen", System.DateTime.Now.AddSeconds(-5));
			Game.KeyPre keys = new Game.KeyPre();
			keys.Enter = keys.EnterSpace = (frame % 2 == 0);
			battle.LastKey = typed;
			battle.KeyPressed = keys;
			// A new bitmap is made for each frame and disposed when Show returns, so nothing drawn
			// is kept between frames.
			using (Bitmap buffer = new Bitmap(Game.SCREEN_WIDTH, Game.SCREEN_HEIGHT))
				battle.Show(buffer);
		}

		private static Word CardWord(GameBattle battle, int card)
		{
			// The element type of battleWords is reached through System.Array and reflection, so
			// the test never has to name it.
			object battleWord = ((System.Array)Priv.Get(battle, "battleWords")).GetValue(card);
			return (Word)battleWord.GetType().GetField("Word").GetValue(battleWord);
		}

		[Fact]
		public void WinningABattleRaisesRecordsAndMoney()
		{
			Game.SpriteAnimations = false;
			GamePlayer player = NewPlayer();
			GameBattle battle = new GameBattle(player, Game.Lang.German, 2);
			// The newly met cards are shown for seconds each; the fight starts after them.
			battle.State = Game.BattleSta.MoveCards;
			int answers = 0;
			// The 3000-frame bound makes a battle that never ends fail the final assertion instead
			// of hanging.
			for (int frame = 0; frame < 3000 && battle.State != Game.BattleSta.BattleFinished; frame++)
			{
				string typed = "";
				// The right answer, the first form in the current card's Lang2, is typed only on
				// even frames, when Frame holds Enter down, so the text and the key arrive
				// together.
				if (battle.State == Game.BattleSta.TypeCard && frame % 2 == 0)
					typed = CardWord(battle, (int)Priv.Get(battle, "currentCard")).Lang2[0];
				Frame(battle, frame, typed);
				// An answer is counted when the frame that sent it leaves the battle in
				// AnswerCorrect.
				if (typed != "" && battle.State == Game.BattleSta.AnswerCorrect)
					answers++;
				Assert.NotEqual(Game.BattleSta.AnswerIncorrect, battle.State);
			}
			Assert.Equal(Game.BattleSta.BattleFinished, battle.State);
			int cards = ((bool[])Priv.Get(battle, "cardCorrect")).Length;
			// Each right answer earns 1 M, however many of the checks it passes.
			Assert.True(answers >= cards);
			Assert.Equal(answers, (int)Priv.Get(battle, "moneyGained"));
			// Money ends at 50 plus what the battle paid, one for each counted right answer.
			Assert.Equal(50 + answers, player.Money);
			// Every card in the battle ends with a record of 1 in the player's InfoWords.
			for (int i = 0; i < cards; i++)
				Assert.Equal(1, player.InfoWords[GameContent.IndexOfWord(CardWord(battle, i))]);
		}

		[Fact]
		public void JapaneseWordsTypedAsStoredAreRight()
		{
			GameContent.InitialiseContent(Game.Lang.JapaneseVocab);
			GamePlayer player = new GamePlayer(0, 0, Typ.Knuckles, Sta.Standing, Dir.Down, Game.Lang.JapaneseVocab);
			GameBattle battle = new GameBattle(player, Game.Lang.JapaneseVocab, 2);
			System.Array cards = (System.Array)Priv.Get(battle, "battleWords");
			int current = 0;
			Priv.Set(battle, "currentCard", current);
			string[][] asked = { new[] { "possess", "shoyuu suru" }, new[] { "tenth", "dai juubanme no" }, new[] { "direct", "massugu na" } };
			foreach (string[] pair in asked)
			{
				object card = cards.GetValue(current);
				// The card element is changed through reflection and written back with SetValue,
				// which keeps the change even if the elements are value types.
				card.GetType().GetField("Word").SetValue(card, System.Array.Find(GameContent.Words, w => w.Lang1 == pair[0]));
				cards.SetValue(card, current);
				battle.State = Game.BattleSta.TypeCard;
				// An odd frame with Enter up comes first, then an even frame that sends the
				// roumaji with Enter down.
				Frame(battle, 1, "");
				Frame(battle, 0, pair[1]);
				Assert.Equal(Game.BattleSta.AnswerCorrect, battle.State);
			}
		}

		[Fact]
		public void BattleRules()
		{
			GamePlayer player = NewPlayer();
			GameBattle battle = new GameBattle(player, Game.Lang.German, 2);
			bool[] correct = (bool[])Priv.Get(battle, "cardCorrect");
			int first = GameContent.IndexOfWord(CardWord(battle, 0));
			// A wrong answer lowers the record, never below 0; a right one raises it to the most.
			for (int i = 0; i < correct.Length; i++)
				correct[i] = false;
			player.InfoWords[first] = 1;
			Priv.Call(battle, "Consolidation");
			Assert.Equal(0, player.InfoWords[first]);
			Priv.Call(battle, "Consolidation");
			Assert.Equal(0, player.InfoWords[first]);
			correct[0] = true;
			player.InfoWords[first] = Game.MAX_WORD_LEARNT_LEVEL;
			Priv.Call(battle, "Consolidation");
			Assert.Equal(Game.MAX_WORD_LEARNT_LEVEL, player.InfoWords[first]);

			// An item chosen from the Articles is used up.
			player.Items[1] = 1;
			battle.State = Game.BattleSta.ItemMenu;
			Frame(battle, 1, "");
			Frame(battle, 0, "");
			Assert.Equal(0, player.Items[1]);
			Assert.Equal(Game.BattleSta.CardKilled, battle.State);
			// itemUsed ends as 1, the same number as the slot that was filled.
			Assert.Equal(1, Priv.Get(battle, "itemUsed"));
		}
	}
}
