/*
 * Runs and draws the menu that the player opens in the world. DoPlayerMenu reads one frame's keys,
 * switches pages through SetMenu, and redraws through ShowPlayerMenu only when menuChanged is set.
 * Choosing pages (main, items, character type, exit) move a highlight with Up and Down, while the
 * word and sign lists are browsed page by page with Left and Right. Every redraw starts from the
 * copy of screen taken when the menu opened.
 */
using System;
using System.Drawing;

namespace Knuckles
{
	public partial class Game : System.Windows.Forms.Form
	{
		/// <summary>
		/// The player menu's logic for one frame. It draws into screen only when something
		/// changed, and says so in menuChanged.
		/// </summary>
		private void DoPlayerMenu()
		{
			// menuChanged starts false each frame; any handled key or a call to SetMenu sets it.
			menuChanged = false;
			bool japanese = (language == Lang.Japanese);
			int lines = 0;
			if (playerMenuState == PlayerMenuSta.Initial)
			{
				// On opening, the current screen is saved as the backdrop, and SetMenu goes to
				// Main, which also makes this first frame draw.
				menuBackground = (Bitmap)screen.Clone();
				lifeBar = LoadFrameTransparent("battleLifeBar");
				menuMessage = "";
				SetMenu(PlayerMenuSta.Main, 0);
			}
			// The choices of a choosing page; the lists have none.
			switch (playerMenuState)
			{
				// lines stays 0 on the list pages, which sends Left and Right to the paging branch
				// below.
				case PlayerMenuSta.Main: lines = 3; break;
				case PlayerMenuSta.CharacterTypeChoice: lines = 5; break;
				case PlayerMenuSta.ConfirmExit: lines = 2; break;
				case PlayerMenuSta.Items: lines = GameContent.Items.Length; break;
			}

			if (KeyPressed.Escape)
			{
				KeyPressed.Escape = false;
				if (playerMenuState == PlayerMenuSta.Main)
				{
					state = GameState.World;
					playerMenuState = PlayerMenuSta.Initial;
					return;
				}
				// This depends on the enum order: states at or after HiraganaList are treated as
				// sign lists and go back to CharacterTypeChoice, and all others go back to Main.
				bool list = playerMenuState >= PlayerMenuSta.HiraganaList;
				SetMenu(list ? PlayerMenuSta.CharacterTypeChoice : PlayerMenuSta.Main, 0);
			}
			else if ((KeyPressed.Up || KeyPressed.Down) && lines > 0)
			{
				// Adding lines - 1 steps back without going negative: with 3 rows, Up from row 0
				// gives (0 + 2) % 3 = 2.
				menuChoice = (menuChoice + (KeyPressed.Up ? lines - 1 : 1)) % lines;
				KeyPressed.Up = KeyPressed.Down = false;
				menuMessage = "";
				menuChanged = true;
			}
			else if ((KeyPressed.Left || KeyPressed.Right) && lines == 0)
			{
				// Ceiling division: for example, 25 entries at 10 per page gives 3 pages.
				int pages = (MenuCount() + MENU_PER_PAGE - 1) / MENU_PER_PAGE;
				int page = menuPage + (KeyPressed.Left ? -1 : 1);
				KeyPressed.Left = KeyPressed.Right = false;
				// A move past the first or last page is dropped, but the key is still consumed;
				// with no entries there are 0 pages, so no move is possible.
				if (page >= 0 && page < pages)
				{
					menuPage = page;
					menuChanged = true;
				}
			}
			else if (KeyPressed.EnterSpace && lines > 0)
			{
				// All three confirm flags are cleared so that one press is not acted on again in
				// the next frame.
				KeyPressed.EnterSpace = KeyPressed.Enter = KeyPressed.Space = false;
				switch (playerMenuState)
				{
					case PlayerMenuSta.Main:
						// Row 0 opens Items and row 2 opens the exit prompt; row 1 opens the
						// character type choice in Japanese and the word list otherwise.
						SetMenu(menuChoice == 0 ? PlayerMenuSta.Items : menuChoice == 2 ? PlayerMenuSta.ConfirmExit : japanese ? PlayerMenuSta.CharacterTypeChoice : PlayerMenuSta.WordList, 0);
						break;
					case PlayerMenuSta.CharacterTypeChoice:
						// The array order matches the rows that ShowPlayerMenu draws for this
						// page.
						SetMenu(new PlayerMenuSta[] { PlayerMenuSta.KatakanaList, PlayerMenuSta.HiraganaList, PlayerMenuSta.KatakanaCombList, PlayerMenuSta.HiraganaCombList, PlayerMenuSta.KanjiList }[menuChoice], 0);
						break;
					case PlayerMenuSta.ConfirmExit:
						if (menuChoice == 0)
						{
							forcedClose = true;
							Close();
							return;
						}
						// "No" returns to Main with the Exit row highlighted.
						SetMenu(PlayerMenuSta.Main, 2);
						break;
					case PlayerMenuSta.Items:
						// The outcome appears as menuMessage on the last line of the item page.
						UseItem(menuChoice);
						menuChanged = true;
						break;
				}
			}
			if (menuChanged)
				ShowPlayerMenu();
		}

		/// <summary>
		/// Uses an item outside battle with the effect it has in battle; Revolution only works
		/// there.
		/// </summary>
		private void UseItem(int item)
		{
			// The count is checked first, so having none of item 3 reports none rather than the
			// battle-only message.
			if (player.Items[item] == 0)
				menuMessage = "You have none of those.";
			else if (item == 3)
				menuMessage = "That only works in battle.";
			else
			{
				player.Items[item]--;
				// Item 0 adds 200 life, item 1 adds 450 and item 2 fills to the maximum, all
				// capped at MAX_PLAYER_LIFE; 100 below the cap, item 0 gives exactly the cap.
				player.Life = Math.Min(item == 0 ? player.Life + 200 : item == 1 ? player.Life + 450 : GamePlayer.MAX_PLAYER_LIFE, GamePlayer.MAX_PLAYER_LIFE);
				menuMessage = "You used " + GameContent.Items[item].Name + ".";
			}
		}

		/// <summary>
		/// Every page change shows the first page and forces a redraw.
		/// </summary>
		private void SetMenu(PlayerMenuSta menuState, int choice)
		{
			playerMenuState = menuState;
			menuChoice = choice;
			menuPage = 0;
			menuChanged = true;
		}

		/// <summary>
		/// How many entries the current list has: the words or signs met so far.
		/// </summary>
		private int MenuCount()
		{
			// The default also covers KanjiList.
			switch (playerMenuState)
			{
				case PlayerMenuSta.WordList: return player.NoWordsEncountered;
				case PlayerMenuSta.KatakanaList: return player.NoKatakanaEncountered;
				case PlayerMenuSta.HiraganaList: return player.NoHiraganaEncountered;
				case PlayerMenuSta.KatakanaCombList: return player.NoKatakanaCombEncountered;
				case PlayerMenuSta.HiraganaCombList: return player.NoHiraganaCombEncountered;
				default: return player.NoKanjiEncountered;
			}
		}

		/// <summary>
		/// Draws the player menu's current page over the world picture it was opened on.
		/// </summary>
		private void ShowPlayerMenu()
		{
			string[] text;
			// The highlighted row; list pages set it to -1 so that no bar is drawn.
			int selected = menuChoice;
			switch (playerMenuState)
			{
				case PlayerMenuSta.Main:
					string learnt = (language == Lang.Japanese)
						? "Kana: " + (player.NoKatakanaLearnt() + player.NoHiraganaLearnt() + player.NoKatakanaCombLearnt() + player.NoHiraganaCombLearnt()) + " of " + (player.NoKatakanaEncountered + player.NoHiraganaEncountered + player.NoKatakanaCombEncountered + player.NoHiraganaCombEncountered) + "  Kanji: " + player.NoKanjiLearnt() + " of " + player.NoKanjiEncountered
						: "Words learnt: " + player.NoWordsLearnt() + " of " + player.NoWordsEncountered;
					// Rows 3 and 4 are left blank so that the Life row falls at row 5, where the
					// life bar is drawn.
					text = new string[] { "Items", language == Lang.Japanese ? "Characters" : "Word List", "Exit", "", "", "Life: " + player.Life, "Money: " + player.Money + " M", learnt };
					break;
				case PlayerMenuSta.Items:
					text = new string[GameContent.Items.Length + 2];
					for (int i = 0; i < GameContent.Items.Length; i++)
						text[i] = GameContent.Items[i].Name + " x" + player.Items[i];
					text[text.Length - 2] = "";
					// Shows the result of the last use if there is one, otherwise the highlighted
					// item's description; Up and Down clear the message.
					text[text.Length - 1] = (menuMessage != "") ? menuMessage : GameContent.Items[menuChoice].Description;
					break;
				case PlayerMenuSta.CharacterTypeChoice:
					text = new string[] { "Katakana", "Hiragana", "Katakana EX", "Hiragana EX", "Kanji" };
					break;
				case PlayerMenuSta.ConfirmExit:
					text = new string[] { "Yes", "No", "", "Exit to the title screen?" };
					break;
				default:
					selected = -1;
					int first = menuPage * MENU_PER_PAGE;
					// The last page can be short: 25 entries at 10 per page gives 5 on page 3. The
					// one extra slot holds the page footer.
					int count = Math.Min(MENU_PER_PAGE, MenuCount() - first);
					text = new string[count + 1];
					if (playerMenuState != PlayerMenuSta.WordList)
						LoadCharacters(count, MENU_PER_PAGE);
					for (int i = 0; i < count; i++)
						text[i] = MenuLine(first + i);
					// Math.Max makes an empty list read "Page 1 of 1".
					text[count] = "Page " + (menuPage + 1) + " of " + Math.Max(1, (MenuCount() + MENU_PER_PAGE - 1) / MENU_PER_PAGE) + "  (Left/Right, Escape)";
					break;
			}

			using (Graphics g = Graphics.FromImage(screen))
			{
				// The backdrop is drawn first so that text from the previous page is painted over.
				g.DrawImageUnscaled(menuBackground, 0, 0);
				int x = 16, y = 12, width = SCREEN_WIDTH - 32, height = SCREEN_HEIGHT - 24;
				g.FillRectangle(Brushes.Black, x + 1, y + 1, width + 1, height + 1);
				g.FillRectangle(Brushes.MediumVioletRed, x, y, width, height);
				g.DrawRectangle(Pens.PapayaWhip, x + 2, y + 2, width - 6, height - 5);
				g.DrawRectangle(Pens.PapayaWhip, x + 4, y + 4, width - 10, height - 9);
				Font font = new Font("Lucida Console", 11, GraphicsUnit.Pixel);
				bool pictures = playerMenuState >= PlayerMenuSta.HiraganaList;
				// Picture rows are 24 pixels high to fit the 22-pixel sign images, and their text
				// starts to the right of the images.
				float lineHeight = pictures ? 24 : font.GetHeight(g) + 1;
				int textX = pictures ? x + 36 : x + 8;
				if (selected >= 0)
					g.FillRectangle(Brushes.Red, x + 6, y + 8 + lineHeight * selected, width - 13, 2 + font.GetHeight(g));
				for (int i = 0; i < text.Length; i++)
				{
					// On picture pages the footer is pinned 20 pixels above the panel bottom
					// instead of following the row spacing.
					float lineY = (pictures && i == text.Length - 1) ? y + height - 20 : y + 9 + lineHeight * i;
					if (pictures && i < menuCharacters.Length)
						g.DrawImage(menuCharacters[i], x + 8, lineY - 4, 22, 22);
					g.DrawString(text[i], font, Brushes.Black, textX - 1, lineY);
					g.DrawString(text[i], font, Brushes.White, textX, lineY);
				}
				if (playerMenuState == PlayerMenuSta.Main)
				{
					// The life bar, filled the way the battle fills it.
					int barX = x + 100, barY = (int)(y + 9 + lineHeight * 5);
					// The fill scales life to the bar's inner width, multiplying before dividing
					// so integer math keeps precision; at half life it is (lifeBar.Width - 10) / 2
					// + 1 pixels.
					g.FillRectangle(Brushes.Green, barX + 5, barY + 2, player.Life * (lifeBar.Width - 10) / GamePlayer.MAX_PLAYER_LIFE + 1, lifeBar.Height - 4);
					g.DrawImageUnscaled(lifeBar, barX, barY);
				}
				font.Dispose();
			}
		}

		/// <summary>
		/// One entry of a word or sign list: what is asked, the answers and the level reached.
		/// </summary>
		private string MenuLine(int index)
		{
			// index counts from the start of the content array, not from the page. A word gets "*"
			// once its level reaches WORD_LEARNT_LEVEL; a kanji shows its meaning level, plus ON
			// and KUN levels only for the readings it has.
			switch (playerMenuState)
			{
				case PlayerMenuSta.WordList:
					Word word = GameContent.Words[index];
					string mark = (player.InfoWords[index] >= WORD_LEARNT_LEVEL) ? "*" : " ";
					return mark + word.Lang1 + ": " + string.Join(", ", word.Lang2) + " (" + player.InfoWords[index] + "/" + MAX_WORD_LEARNT_LEVEL + ")";
				case PlayerMenuSta.KatakanaList:
					return GameContent.Katakana[index].Reading + " (" + player.InfoKatakana[index] + "/" + MAX_CHARACTER_LEARNT_LEVEL + ")";
				case PlayerMenuSta.HiraganaList:
					return GameContent.Hiragana[index].Reading + " (" + player.InfoHiragana[index] + "/" + MAX_CHARACTER_LEARNT_LEVEL + ")";
				case PlayerMenuSta.KatakanaCombList:
					return GameContent.KatakanaComb[index].Reading + " (" + player.InfoKatakanaComb[index] + "/" + MAX_CHARACTER_LEARNT_LEVEL + ")";
				case PlayerMenuSta.HiraganaCombList:
					return GameContent.HiraganaComb[index].Reading + " (" + player.InfoHiraganaComb[index] + "/" + MAX_CHARACTER_LEARNT_LEVEL + ")";
				default:
					Character kanji = GameContent.Kanji[index];
					return string.Join(", ", kanji.CoreMeanings) + " (" + player.InfoKanjiCore[index] + ")"
						+ (kanji.HasOnReadings ? "  ON " + string.Join(", ", kanji.OnReadings) + " (" + player.InfoKanjiOn[index] + ")" : "")
						+ (kanji.HasKunReadings ? "  KUN " + string.Join(", ", kanji.KunReadings) + " (" + player.InfoKanjiKun[index] + ")" : "")
						+ " /" + MAX_CHARACTER_LEARNT_LEVEL;
			}
		}
	}
}
