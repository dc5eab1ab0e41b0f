/*
 * Builds the dialogue boxes, choice boxes and shop panel as new bitmaps, loads the chat portraits,
 * and runs the battle's pause, ending and opening zoom around the battle object. Every box uses
 * the same look: a black shadow one pixel down and right, a coloured fill, two inset outlines, and
 * text drawn black and then white one pixel further right. ShowChat relies on LoadChatGraphics
 * having filled chatPics, because GetChatPic indexes that array by position. DoBattle handles
 * pausing and leaving a battle, while RenderBattle draws either the live battle or, while
 * battleTransition counts up from 0, the opening caption and zoom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Knuckles
{
	public partial class Game : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns a new bitmap that the caller owns: a 330x89 box holding chatText. If GetChatPic
		/// gives a portrait, the result is taller, with the portrait above the box.
		/// </summary>
		private Image ShowChat(string[] chatText, ChatType type)
		{
			int width = 329;
			int height = 88;
			// One pixel larger than the box each way, so the black shadow drawn at (1,1) stays
			// visible along the right and bottom edges.
			Bitmap buffer = new Bitmap(width+1, height+1);

			using(Graphics g = Graphics.FromImage(buffer))
			{
				// The shadow goes down first, and the fill at (0,0) then covers all of it except a
				// one-pixel strip on the right and bottom.
				g.FillRectangle(Brushes.Black, 1, 1, width + 1, height + 1);

				// Player moods get the red-violet box with a PapayaWhip frame; every other type
				// gets the blue-violet one, whether or not it has a portrait.
				switch(type)
				{
					case ChatType.Player:
					case ChatType.PlayerHappy:
					case ChatType.PlayerAngry:
						g.FillRectangle(Brushes.MediumVioletRed, 0, 0, width, height);
						g.DrawRectangle(Pens.PapayaWhip, 2, 2, width - 6, height - 5);
						g.DrawRectangle(Pens.PapayaWhip, 4, 4, width - 10, height - 9);
						break;
					default:
						g.FillRectangle(Brushes.BlueViolet, 0, 0, width, height);
						g.DrawRectangle(Pens.PaleTurquoise, 2, 2, width - 6, height - 5);
						g.DrawRectangle(Pens.PaleTurquoise, 4, 4, width - 10, height - 9);
						break;
				}
				
				// Integer division: 88 / 8 gives an 11-pixel font.
				Font font = new Font("Lucida Console", height / 8, GraphicsUnit.Pixel);

				for(int i = 0; i < chatText.Length; i++)
				{
					// Line i starts at y = 9 + (font height + 1) * i; lines that pass the box
					// height are still drawn and are cut off at the bitmap edge.
					g.DrawString(chatText[i], font, Brushes.Black, 7, 9 + (font.GetHeight(g) + 1) * i);
					g.DrawString(chatText[i], font, Brushes.White, 8, 9 + (font.GetHeight(g) + 1) * i);
				}

				font.Dispose();
			}

			Bitmap picture = GetChatPic(type);

			if(picture != null)
			{
				// For example, a 60-pixel-high portrait gives a 330x149 bitmap with the box
				// starting at y = 60.
				Bitmap buffer2 = new Bitmap(buffer.Width, buffer.Height + picture.Height);

				using(Graphics g = Graphics.FromImage(buffer2))
				{
					g.FillRectangle(Brushes.Transparent, 0, 0, buffer2.Width, buffer2.Height);
					g.DrawImageUnscaled(buffer, 0, picture.Height);
					g.DrawImageUnscaled(picture, 0, 0);
				}

				// The box-only bitmap is disposed once it has been copied, so only the combined
				// bitmap is returned.
				buffer.Dispose();
				buffer = buffer2;
			}
		
			return buffer;
		}

		/// <summary>
		/// Draws the same box as a player chat, with a red bar behind row chatSelection; the row
		/// comes from the field and is not changed here.
		/// </summary>
		private Image ShowSelectChat(string[] selections)
		{
			int width = 329;
			int height = 88;
			Bitmap buffer = new Bitmap(width+1, height+1);

			using(Graphics g = Graphics.FromImage(buffer))
			{
				g.FillRectangle(Brushes.Black, 1, 1, width + 1, height + 1);
				g.FillRectangle(Brushes.MediumVioletRed, 0, 0, width, height);
				g.DrawRectangle(Pens.PapayaWhip, 2, 2, width - 6, height - 5);
				g.DrawRectangle(Pens.PapayaWhip, 4, 4, width - 10, height - 9);
				Font font = new Font("Lucida Console", height / 8, GraphicsUnit.Pixel);

				// The bar starts one pixel left of and above the text (x = 6, y = 8) and is two
				// pixels taller than a line, so it frames the row.
				g.FillRectangle(Brushes.Red, 6, 8 + (font.GetHeight(g) + 1) * chatSelection, width - 13, 2 + font.GetHeight(g));

				for(int i = 0; i < selections.Length; i++)
				{
					g.DrawString(selections[i], font, Brushes.Black, 7, 9 + (font.GetHeight(g) + 1) * i);
					g.DrawString(selections[i], font, Brushes.White, 8, 9 + (font.GetHeight(g) + 1) * i);
				}

				font.Dispose();
			}
		
			return buffer;
		}

		/// <summary>
		/// The last entry is always "(Finished Shopping)" with cost -1. itemNo is one shorter than
		/// storeItems, so that last entry has no inventory index.
		/// </summary>
		private Image ShowStore(int NPCno)
		{
			// storeItems and itemNo run in parallel: map 63 sells only item 3, and every other map
			// sells items 0 to 2.
			Item[] storeItems;
			int[] itemNo;

			switch(mapNo)
			{
				case 63:
					storeItems = new Item[2];
					itemNo = new int[1];
					storeItems[0] = GameContent.Items[3];
					itemNo[0] = 3;
					storeItems[1] = new Item("(Finished Shopping)", "", -1);
					break;
				default:
					storeItems = new Item[4];
					itemNo = new int[3];
					storeItems[0] = GameContent.Items[0];
					itemNo[0] = 0;
					storeItems[1] = GameContent.Items[1];
					itemNo[1] = 1;
					storeItems[2] = GameContent.Items[2];
					itemNo[2] = 2;
					storeItems[3] = new Item("(Finished Shopping)", "", -1);
					break;
			}

			// Counts the finish row as a choice: 2 rows on map 63 and 4 elsewhere.
			noChatSelections = storeItems.Length;


			// A 376x130 canvas with the item list at the top left (188x88), a price panel at the
			// top right and a description strip along the bottom.
			int width = 376;
			int height = 130;

			int width1 = width / 2;
			int height1 = 88;

			// 376 / 10 is integer division, giving 37; 37 * 2.5 = 92.5, which is truncated to a
			// 92-pixel-wide price panel.
			int width2 = (int)(width / 10 * 2.5);
			int height2 = height1;

			int width3 = width;
			// (130 - 88) / 4 * 3 = 10 * 3, so the description strip is 30 pixels high.
			int height3 = (height - height1) / 4 * 3;

			Bitmap buffer = new Bitmap(width+1, height+1);

			using(Graphics g = Graphics.FromImage(buffer))
			{
				g.FillRectangle(Brushes.Transparent, 0, 0, width, height);

				g.FillRectangle(Brushes.Black, 1, 1, width1 + 1, height1 + 1);
				g.FillRectangle(Brushes.MediumVioletRed, 0, 0, width1, height1);
				g.DrawRectangle(Pens.PapayaWhip, 2, 2, width1 - 6, height1 - 5);
				g.DrawRectangle(Pens.PapayaWhip, 4, 4, width1 - 10, height1 - 9);

				
				Font font = new Font("Lucida Console", height1 / 8, GraphicsUnit.Pixel);
				g.FillRectangle(Brushes.Red, 6, 8 + (font.GetHeight(g) + 1) * chatSelection, width1 - 13, 2 + font.GetHeight(g));

				// Set while drawing: -1 on the finish row, otherwise the inventory index of the
				// highlighted item.
				shopChoice = -1;
				// The finish row has no itemNo entry, so the price and description panels are
				// drawn only for real items.
				if(chatSelection != storeItems.Length - 1)
				{
					shopChoice = itemNo[chatSelection];

					g.FillRectangle(Brushes.Black, width - width2 + 1, 1, width2 + 1, height2 + 1);
					g.FillRectangle(Brushes.MediumVioletRed, width - width2, 0, width2, height2);
					g.DrawRectangle(Pens.PapayaWhip, width - width2 + 2, 2, width2 - 6, height2 - 5);
					g.DrawRectangle(Pens.PapayaWhip, width - width2 + 4, 4, width2 - 10, height2 - 9);

					// Cost, the number owned (player.Items is indexed by inventory index, not
					// store row) and the current money, with each value on its own indented line.
					string[] chatText = {"Cost:", "  " + storeItems[chatSelection].Cost + "M", "Owned:", "  " + player.Items[itemNo[chatSelection]], "Money:","  " + player.Money + "M" };

					for(int i = 0; i < chatText.Length; i++)
					{
						g.DrawString(chatText[i], font, Brushes.Black,  width - width2 + 7, 9 + (font.GetHeight(g) + 1) * i);
						g.DrawString(chatText[i], font, Brushes.White, width - width2 + 8, 9 + (font.GetHeight(g) + 1) * i);
					}

					// The strip spans the full width from y = 100 to y = 130.
					g.FillRectangle(Brushes.Black, 1, height - height3 + 1, width3 + 1, height3 + 1);
					g.FillRectangle(Brushes.MediumVioletRed, 0, height - height3, width3, height3);
					g.DrawRectangle(Pens.PapayaWhip, 2, height - height3 + 2, width3 - 6, height3 - 5);
					g.DrawRectangle(Pens.PapayaWhip, 4, height - height3 + 4, width3 - 10, height3 - 9);
					g.DrawString(storeItems[chatSelection].Description, font, Brushes.Black, 7, height - height3 + 9);
					g.DrawString(storeItems[chatSelection].Description, font, Brushes.White, 8, height - height3 + 9);
				}

				// Ends true only when the highlighted row is an item that costs more than the
				// player's money.
				shopFlag = false;
				for(int i = 0; i < storeItems.Length; i++)
				{
					// Items the player cannot afford are drawn brown on burlywood; the finish row
					// is left out by its index, not by its cost of -1.
					if(i < storeItems.Length - 1 && player.Money < storeItems[i].Cost)
					{
						if(i == chatSelection)
							shopFlag = true;
						g.DrawString(storeItems[i].Name, font, Brushes.Brown, 7, 9 + (font.GetHeight(g) + 1) * i);
						g.DrawString(storeItems[i].Name, font, Brushes.BurlyWood, 8, 9 + (font.GetHeight(g) + 1) * i);
					}
					else
					{
						g.DrawString(storeItems[i].Name, font, Brushes.Black, 7, 9 + (font.GetHeight(g) + 1) * i);
						g.DrawString(storeItems[i].Name, font, Brushes.White, 8, 9 + (font.GetHeight(g) + 1) * i);
					}
				}
				font.Dispose();
			}

			return buffer;
		}

		/// <summary>
		/// The order of names fixes the indices that GetChatPic uses: 0 to 2 for the Knuckles
		/// moods, 3 to 5 for ChinaKnuckles, and 6 to 9 for Sonic.
		/// </summary>
		private void LoadChatGraphics()
		{
			string[] names = 
			{
				"chatKnuckles",
				"chatKnucklesHappy",
				"chatKnucklesAngry",
				"chatChinaKnuckles",
				"chatChinaKnucklesHappy",
				"chatChinaKnucklesAngry",
				"chatSonic",
				"chatSonicFist",
				"chatSonicSelf",
				"chatSonicWhatever" };

			chatPics = new Bitmap[names.Length];
			for(int i = 0; i < chatPics.Length; i++)
			{
				// Each picture is an embedded resource named "Knuckles." + name + ".bmp"; if one
				// is missing, no stream is found and loading stops with an exception.
				Bitmap bmp = new Bitmap(GetType().Assembly.GetManifestResourceStream("Knuckles." + names[i] + ".bmp"));
				// The colour of the top-left pixel is taken as the background and made transparent
				// everywhere in the image.
				bmp.MakeTransparent(bmp.GetPixel(0,0));

				// The image is copied into a premultiplied 32-bit ARGB bitmap, which GDI+ draws
				// quickly, and the loaded original is disposed.
				Bitmap bmp2 = new Bitmap(bmp.Width, bmp.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

				using(Graphics g = Graphics.FromImage(bmp2))
					g.DrawImageUnscaled(bmp, 0, 0);

				bmp.Dispose();
				chatPics[i] = bmp2;
			}
		}

		/// <summary>
		/// When the player is ChinaKnuckles, the Player moods use indices 3 to 5 instead of 0 to 2.
		/// Types without a case return null, and ShowChat then draws no portrait.
		/// </summary>
		private Bitmap GetChatPic(ChatType type)
		{
			switch(type)
			{
				case ChatType.Player:
					if(player.Type == (int)GameCharacter.Typ.ChinaKnuckles)
						return chatPics[3];
					else
						return chatPics[0];
				case ChatType.PlayerHappy:
					if(player.Type == (int)GameCharacter.Typ.ChinaKnuckles)
						return chatPics[4];
					else
						return chatPics[1];
				case ChatType.PlayerAngry:
					if(player.Type == (int)GameCharacter.Typ.ChinaKnuckles)
						return chatPics[5];
					else
						return chatPics[2];
				case ChatType.Sonic:
					return chatPics[6];
				case ChatType.SonicFist:
					return chatPics[7];
				case ChatType.SonicSelf:
					return chatPics[8];
				case ChatType.SonicWhatever:
					return chatPics[9];
				default:
					return null;
			}
		}

		/// <summary>
		/// Handles one frame: the pause key toggles the pause, and a finished or game-over battle
		/// ends here. Pausing is ignored while the opening transition runs (battleTransition !=
		/// -1).
		/// </summary>
		private void DoBattle()
		{
			if(KeyPressed.PauseButton)
			{
				KeyPressed.PauseButton = false;
				if(battle.Paused)
				{
					battle.Paused = false;
					// Unpausing discards the blurred pause picture and brings back the frame that
					// was saved when pausing.
					screen.Dispose();
					screen = pauseBuffer;
				}
				else if(battleTransition == -1)
				{
					battle.Paused = true;
					// An untouched copy is kept so that unpausing can restore it.
					pauseBuffer = (Bitmap)screen.Clone();

					// Shrinking the frame to 42x53 and stretching it back to full screen blurs it
					// behind the pause caption.
					Bitmap bmp = new Bitmap(screen, 42, 53);

					Bitmap buffer = new Bitmap(SCREEN_WIDTH, SCREEN_HEIGHT, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
					
					using(Graphics g = Graphics.FromImage(buffer))
					{
						g.DrawImage(bmp, 0, 0, buffer.Width, buffer.Height);

						Bitmap pausePic = battle.framesText[5];
						int ratio2 = 2;
						// framesText[5] is drawn at twice its size and centred: x = (SCREEN_WIDTH
						// - 2 * width) / 2.
						g.DrawImage(pausePic, (SCREEN_WIDTH - pausePic.Width * ratio2) / 2, (SCREEN_HEIGHT - pausePic.Height * ratio2) / 2, pausePic.Width * ratio2, pausePic.Height * ratio2);
					}

					// The blurred picture is drawn into the existing screen bitmap, so screen
					// keeps the same object.
					using(Graphics g = Graphics.FromImage(screen))
						g.DrawImageUnscaled(buffer, 0, 0);

					bmp.Dispose();
					buffer.Dispose();
				}
			}
			else if(battle.State == Game.BattleSta.BattleFinished)
			{
				// Resets battleTransition so the next battle opens with its transition again;
				// noSteps is set back to BATTLE_STEPS.
				state = Game.GameState.World;
				battleTransition = -1;
				battle.Dispose();

				noSteps = BATTLE_STEPS;
			}
			else if(battle.State == Game.BattleSta.GameOverFinished)
			{
				state = Game.GameState.World;
				battleTransition = -1;
				battle.Dispose();

				// forcedClose is set before Close so that Game_Closing skips its confirmation
				// dialog.
				forcedClose = true;
				Close();
			}
		}

		/// <summary>
		/// battleTransition -1 means the live battle; 0 draws the opening caption; 1 to 16 zoom the
		/// screen. While the battle is paused, screen is left unchanged.
		/// </summary>
		private void RenderBattle()
		{
			Bitmap buffer;
			if(battleTransition == -1)
			{
				if(!battle.Paused)
				{
					// The input state is handed to the battle and read back after Show, so keys
					// that the battle consumes stay consumed in the form.
					battle.LastKey = lastKey;
					battle.KeyPressed = KeyPressed;
					buffer = new Bitmap(SCREEN_WIDTH, SCREEN_HEIGHT, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
					// When Show returns false, the previous screen contents stay in place.
					if(battle.Show(buffer))
						using(Graphics g = Graphics.FromImage(screen))
							g.DrawImageUnscaled(buffer, 0, 0);
					buffer.Dispose();
					KeyPressed = battle.KeyPressed;
					lastKey = battle.LastKey;
				}
			}
			else
			{
				int x, y;
				if(battleTransition == 0)
				{
					int ratio2 = 2;
					Bitmap battlePic = battle.framesText[0];
					x = (SCREEN_WIDTH - battlePic.Width * ratio2) / 2;
					y = (SCREEN_HEIGHT - battlePic.Height * ratio2) / 2;
					using(Graphics g = Graphics.FromImage(screen))
						g.DrawImage(battlePic, x, y, battlePic.Width * ratio2, battlePic.Height * ratio2);
				}
				else
				{
					// battleTransition / 10 is integer division, so ratio is 1.3 for steps 1 to 9
					// and 2.3 for steps 10 to 16. Each step enlarges the current screen again
					// around its centre, so the zoom compounds; at 1.3, x = (W - 1.3W) / 2 =
					// -0.15W.
					double ratio = 1.3 + battleTransition / 10;
					x = (int)((SCREEN_WIDTH - SCREEN_WIDTH * ratio) / 2);
					y = (int)((SCREEN_HEIGHT - SCREEN_HEIGHT * ratio) / 2);

					buffer = new Bitmap(SCREEN_WIDTH, SCREEN_HEIGHT, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

					// The scaled copy goes through a separate buffer because screen is both the
					// source and the target.
					using(Graphics g = Graphics.FromImage(buffer))
						g.DrawImage(screen, x, y, (int)(SCREEN_WIDTH * ratio), (int)(SCREEN_HEIGHT * ratio));

					using(Graphics g = Graphics.FromImage(screen))
						g.DrawImageUnscaled(buffer, 0, 0);
					buffer.Dispose();
				}

				// Step 16 is the last one drawn; after it the value becomes -1 and the live battle
				// takes over.
				if(battleTransition > 15)
					battleTransition = -1;
				else
					battleTransition++;
			}
		}

		/// <summary>
		/// Opens the language dialog modally and stores the choice in language; if
		/// InitialiseContent then returns false, the form closes without the exit prompt.
		/// </summary>
		public void SelectLanguage()
		{
			SelectLanguage sl = new SelectLanguage();
			sl.ShowDialog(this);
			if(!GameContent.InitialiseContent(language = sl.Selection))
			{
				forcedClose = true;
				Close();
			}
		}

		#region Input

		/// <summary>
		/// Appends typed characters to lastKey until it is 20 long; nothing is added while
		/// Backspace or Enter is flagged as pressed.
		/// </summary>
		private void Game_KeyPress(object sender, KeyPressEventArgs e)
		{
			string c = e.KeyChar.ToString();
			if(lastKey.Length < 20)
			{
				if(!KeyPressed.Backspace && !KeyPressed.Enter)
					lastKey += c;
			}
		}

		#endregion
		
		/// <summary>
		/// Returns a new bitmap from the embedded "Knuckles." + filename + ".bmp", with its
		/// top-left colour made transparent; unlike the chat pictures, it keeps the file's own
		/// pixel format.
		/// </summary>
		public static Bitmap LoadFrameTransparent(string filename)
		{
			Bitmap buffer = new Bitmap(typeof(Game).Assembly.GetManifestResourceStream("Knuckles." + filename + ".bmp"));
			buffer.MakeTransparent(buffer.GetPixel(0,0));
			return buffer;
		}

		/// <summary>
		/// Entry i comes from index i + menuPage * noPerPage of the list that playerMenuState names
		/// (for example, page 2 with 10 per page starts at 20). Any other menu state leaves the
		/// entries null.
		/// </summary>
		private void LoadCharacters(int noCharacters, int noPerPage)
		{
			menuCharacters = new Bitmap[noCharacters];

			for(int i = 0; i < noCharacters; i++)
				switch(playerMenuState)
			{
				case PlayerMenuSta.KatakanaList:
					menuCharacters[i] = Kana.LoadKanaTransparent(GameContent.Katakana[i + menuPage * noPerPage].Appearance);
					break;
				case PlayerMenuSta.KatakanaCombList:
					menuCharacters[i] = Kana.LoadKanaTransparent(GameContent.KatakanaComb[i + menuPage * noPerPage].Appearance);
					break;
				case PlayerMenuSta.HiraganaList:
					menuCharacters[i] = Kana.LoadKanaTransparent(GameContent.Hiragana[i + menuPage * noPerPage].Appearance);
					break;
				case PlayerMenuSta.HiraganaCombList:
					menuCharacters[i] = Kana.LoadKanaTransparent(GameContent.HiraganaComb[i + menuPage * noPerPage].Appearance);
					break;
				case PlayerMenuSta.KanjiList:
					menuCharacters[i] = Character.LoadCharacterTransparent(GameContent.Kanji[i + menuPage * noPerPage].Appearance);
					break;
			}
		}
		
		/// <summary>
		/// Unless forcedClose is set, asks before closing, and answering No cancels the close; the
		/// cursor is shown only while the message box is up.
		/// </summary>
		private void Game_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!forcedClose)
			{
				Cursor.Show();
				if(MessageBox.Show("All unsaved game progress will be lost. Do you still wish to exit?", "Exit to Title Screen", MessageBoxButtons.YesNo) == DialogResult.No)
					e.Cancel = true;
				Cursor.Hide();
			}
		}
	}
}
