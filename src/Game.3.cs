using System;
using System.Drawing;
using System.Windows.Forms;

namespace Knuckles
{
	public partial class Game : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds a dialog box image. The box is one pixel larger each way so the black backing
		/// offset by (1,1) shows as a drop shadow. When the type has a portrait, it is stacked
		/// above the box.
		/// </summary>
		private Image ShowChat(string[] chatText, ChatType type)
		{
			int width = 329;
			int height = 88;
			Bitmap buffer = new Bitmap(width+1, height+1);

			using(Graphics g = Graphics.FromImage(buffer))
			{
				g.FillRectangle(Brushes.Black, 1, 1, width + 1, height + 1);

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
				
				// The font is 88 / 8 = 11 pixels high. Lines are spaced by the font height plus 1.
				Font font = new Font("Lucida Console", height / 8, GraphicsUnit.Pixel);

				for(int i = 0; i < chatText.Length; i++)
				{
					// Black at x=7 and then white at x=8 gives each line a one-pixel shadow. White
					// must be drawn second so it stays on top.
					g.DrawString(chatText[i], font, Brushes.Black, 7, 9 + (font.GetHeight(g) + 1) * i);
					g.DrawString(chatText[i], font, Brushes.White, 8, 9 + (font.GetHeight(g) + 1) * i);
				}

				font.Dispose();
			}

			Bitmap picture = GetChatPic(type);

			if(picture != null)
			{
				// The canvas grows by the portrait height. The box goes below the portrait, so the
				// two never overlap.
				Bitmap buffer2 = new Bitmap(buffer.Width, buffer.Height + picture.Height);

				using(Graphics g = Graphics.FromImage(buffer2))
				{
					g.FillRectangle(Brushes.Transparent, 0, 0, buffer2.Width, buffer2.Height);
					g.DrawImageUnscaled(buffer, 0, picture.Height);
					g.DrawImageUnscaled(picture, 0, 0);
				}

				// The box has been copied into buffer2 by now, so the original can be freed. The
				// caller owns the returned bitmap.
				buffer.Dispose();
				buffer = buffer2;
			}
		
			return buffer;
		}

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

				// The highlight bar is drawn before the text so the text stays readable.
				// chatSelection picks the row, using the same spacing as the text.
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
			Item[] storeItems;
			int[] itemNo;

			// Map 63 sells only item 3. Every other map sells items 0 to 2.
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

			// Limits how far the cursor can move, including the finish entry.
			noChatSelections = storeItems.Length;


			int width = 376;
			int height = 130;

			int width1 = width / 2;
			int height1 = 88;

			int width2 = (int)(width / 10 * 2.5);
			int height2 = height1;

			int width3 = width;
			// Uses integer division: (130 - 88) / 4 * 3 = 10 * 3 = 30 pixels for the description
			// strip.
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

				// -1 marks the finish entry. Reading itemNo there would go past its end, which is
				// why the guard follows.
				shopChoice = -1;
				if(chatSelection != storeItems.Length - 1)
				{
					shopChoice = itemNo[chatSelection];

					g.FillRectangle(Brushes.Black, width - width2 + 1, 1, width2 + 1, height2 + 1);
					g.FillRectangle(Brushes.MediumVioletRed, width - width2, 0, width2, height2);
					g.DrawRectangle(Pens.PapayaWhip, width - width2 + 2, 2, width2 - 6, height2 - 5);
					g.DrawRectangle(Pens.PapayaWhip, width - width2 + 4, 4, width2 - 10, height2 - 9);

					string[] chatText = {"Cost:", "  " + storeItems[chatSelection].Cost + "M", "Owned:", "  " + player.Items[itemNo[chatSelection]], "Money:","  " + player.Money + "M" };

					for(int i = 0; i < chatText.Length; i++)
					{
						g.DrawString(chatText[i], font, Brushes.Black,  width - width2 + 7, 9 + (font.GetHeight(g) + 1) * i);
						g.DrawString(chatText[i], font, Brushes.White, width - width2 + 8, 9 + (font.GetHeight(g) + 1) * i);
					}

					g.FillRectangle(Brushes.Black, 1, height - height3 + 1, width3 + 1, height3 + 1);
					g.FillRectangle(Brushes.MediumVioletRed, 0, height - height3, width3, height3);
					g.DrawRectangle(Pens.PapayaWhip, 2, height - height3 + 2, width3 - 6, height3 - 5);
					g.DrawRectangle(Pens.PapayaWhip, 4, height - height3 + 4, width3 - 10, height3 - 9);
					g.DrawString(storeItems[chatSelection].Description, font, Brushes.Black, 7, height - height3 + 9);
					g.DrawString(storeItems[chatSelection].Description, font, Brushes.White, 8, height - height3 + 9);
				}

				// shopFlag is set only when the highlighted item costs more than the player's
				// money. The finish entry is never greyed or flagged.
				shopFlag = false;
				for(int i = 0; i < storeItems.Length; i++)
				{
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
		/// The picture of the current page of a talk, or null once the talk has ended; then the
		/// talk's outcome is applied. npc is the index of the NPC talked to, or -1 for a cut
		/// scene's chat.
		/// </summary>
		private Image ChatWithNPC(int npc)
		{
			if (npc == -1)
				return SceneChat();

			GameNPC who = GameNPCs[npc];
			GameCharacter.Typ type = (GameCharacter.Typ)who.Type;
			int value;
			int story = StoryStep(npc, out value);
			if (story != -1)
			{
				if (chatPage == 0)
					return ShowChat(new string[] { type == GameCharacter.Typ.HeroChao ? "The way down is open now. Take care!" : "Something stirs as you touch it..." }, ChatType.NPC);
				gameValues[story] = value;
				if (type == GameCharacter.Typ.ObjectDream)
					who.State = (int)GameCharacter.Sta.Invisible;
				return EndChat();
			}

			switch (type)
			{
				case GameCharacter.Typ.Chao:
					if (chatPage == 0)
						return ShowChat(new string[] { "Chao chao!", "Words are learnt one battle at a time." }, ChatType.NPC);
					return EndChat();

				case GameCharacter.Typ.HeroChao:
					if (chatPage == 0)
						return ShowChat(new string[] { "Welcome to my shop!", "Have a look at my wares." }, ChatType.NPC);
					if (chatPage > 1)
					{
						// Enter on the shop page: finish, or buy what is highlighted if affordable.
						if (shopChoice == -1)
							return EndChat();
						if (!shopFlag)
						{
							player.Money -= GameContent.Items[shopChoice].Cost;
							player.Items[shopChoice]++;
						}
						chatPage = 1;
					}
					return ShowStore(npc);

				case GameCharacter.Typ.LeftRightChaoOrange:
				case GameCharacter.Typ.LeftRightChaoBlue:
				case GameCharacter.Typ.LeftRightChaoPink:
				case GameCharacter.Typ.LeftRightChaoRed:
					if (chatPage == 0)
						return ShowChat(new string[] { "Welcome to the inn.", "A rest costs " + INN_COST + " M.", "Would you like to rest?" }, ChatType.NPC);
					if (chatPage == 1)
						return YesNo();
					if (chatPage == 2 && chatSelection == 0)
					{
						if (player.Money < INN_COST)
							return ShowChat(new string[] { "Sorry, you do not have enough money." }, ChatType.NPC);
						player.Money -= INN_COST;
						player.Life = GamePlayer.MAX_PLAYER_LIFE;
						innFlag = 0;
						state = GameState.Inn;
					}
					return EndChat();

				case GameCharacter.Typ.ObjectSavePoint:
					if (chatPage == 0)
						return ShowChat(new string[] { "Save your progress?" }, ChatType.NPC);
					if (chatPage == 1)
						return YesNo();
					if (chatSelection == 0)
					{
						DoSave();
						// The save dialog took the focus and the key releases.
						Focus();
						KeyPressed = new KeyPre();
					}
					return EndChat();

				case GameCharacter.Typ.ObjectBonus01:
				case GameCharacter.Typ.ObjectBonus02:
				case GameCharacter.Typ.ObjectBonus03:
				case GameCharacter.Typ.ObjectBonus04:
				case GameCharacter.Typ.ObjectBonus05:
				case GameCharacter.Typ.ObjectBonus06:
				case GameCharacter.Typ.ObjectBonus07:
					if (chatPage == 0)
						return ShowChat(new string[] { "You found a bonus!", "You get 100 M." }, ChatType.PlayerHappy);
					player.Money += 100;
					gameFlags[BonusFlag(npc)] = true;
					who.State = (int)GameCharacter.Sta.Invisible;
					return EndChat();

				case GameCharacter.Typ.ChinaHat:
					if (chatPage == 0)
						return ShowChat(new string[] { "A hat! It suits me, don't you think?" }, ChatType.PlayerHappy);
					gameFlags[0] = true;
					player.Type = (int)GameCharacter.Typ.ChinaKnuckles;
					who.State = (int)GameCharacter.Sta.Invisible;
					return EndChat();

				case GameCharacter.Typ.Sonic:
					if (chatPage == 0)
						return ShowChat(new string[] { "Think you have learnt enough?", "Let's see you prove it!" }, ChatType.SonicFist);
					EndChat();
					StartBattle(SonicBattle());
					return null;

				default:
					return EndChat();
			}
		}

		/// <summary>
		/// The gameValues index that a story step sets when talking to this NPC now, with the
		/// value it sets; -1 when the NPC has no story step now.
		/// </summary>
		private int StoryStep(int npc, out int value)
		{
			value = 3;
			if (mapNo == 23 && npc == 0 && gameValues[3] == 0)
			{
				value = 1;
				return 3;
			}
			if (mapNo == 20 && npc == 1)
				return 2;
			if (mapNo == 45 && npc == 0)
				return 5;
			if (mapNo == 64 && npc == 1)
			{
				value = 8;
				return 6;
			}
			if (mapNo == 72 && npc == 60 && gameValues[7] == 2)
				return 7;
			if (mapNo == 68 && npc == 3 && gameValues[7] == 3)
			{
				value = 4;
				return 7;
			}
			return -1;
		}

		/// <summary>
		/// The gameFlags index that SetUpMap tests for the bonus in this slot of this map.
		/// </summary>
		private int BonusFlag(int npc)
		{
			switch (mapNo)
			{
				case 1: return 4;
				case 6: return 5;
				case 10: return 6;
				case 12: return 7;
				case 18: return 8;
				case 28: return 9;
				case 43: return 11;
				case 48: return 12;
				case 64: return 13;
				case 66: return 14;
				default: return 20 + npc - 54;
			}
		}

		/// <summary>
		/// The GameBattle map number of the next Sonic battle, counted in gameValues[1]:
		/// SonicBattle01 to 12 are -2 to -13, 13 to 17 are -15 to -19, then the Review (-14).
		/// </summary>
		private int SonicBattle()
		{
			int n = gameValues[1]++;
			if (n < 12)
				return -2 - n;
			if (n < 17)
				return -3 - n;
			return -14;
		}

		private void StartBattle(int battleMapNo)
		{
			battle = new GameBattle(player, language, battleMapNo);
			state = GameState.Battle;
			battleTransition = 0;
			player.State = (int)GameCharacter.Sta.Standing;
		}

		private Image YesNo()
		{
			noChatSelections = 2;
			return ShowSelectChat(new string[] { "Yes", "No" });
		}

		/// <summary>
		/// Ends the talk; returns null, the picture of no page.
		/// </summary>
		private Image EndChat()
		{
			worldState = WorldSta.Roaming;
			chatPage = -1;
			chatSelection = 0;
			noChatSelections = 0;
			return null;
		}

		/// <summary>
		/// The chat a cut scene opens, chosen by the scene and the counter value its step left.
		/// </summary>
		private Image SceneChat()
		{
			if (chatPage > 0)
			{
				EndChat();
				// The last chat of the opening starts the tutorial, and that of a scene in which
				// Sonic speaks the next Sonic battle.
				int last = new int[] { 8, 5, 12, -1, -1, -1, 7, 5, -1, 9, -1 }[cutSceneNo];
				if (cutSceneCounter == last)
					StartBattle(cutSceneNo == 1 ? -1 : SonicBattle());
				return null;
			}
			switch (cutSceneNo * 100 + cutSceneCounter)
			{
				case 1: return ShowChat(new string[] { "Knuckles! Over here!" }, ChatType.Sonic);
				case 4: return ShowChat(new string[] { "Sonic? What are you doing here?" }, ChatType.PlayerAngry);
				case 5: return ShowChat(new string[] { "Same as you. Lost in a land where", "nobody speaks a word I know." }, ChatType.SonicSelf);
				case 6: return ShowChat(new string[] { "Then learn some! Race you to the", "way out!" }, ChatType.SonicFist);
				case 8: return ShowChat(new string[] { "Show-off. He won't get far without", "the words." }, ChatType.Player);
				case 101: return ShowChat(new string[] { "Where am I? This is not my island." }, ChatType.Player);
				case 105: return ShowChat(new string[] { "Everyone here talks in words I", "don't know. Time to learn them!" }, ChatType.PlayerHappy);
				case 201: return ShowChat(new string[] { "You again!" }, ChatType.PlayerAngry);
				case 204: return ShowChat(new string[] { "The way down is shut. I asked the", "shopkeeper, but he won't listen." }, ChatType.SonicWhatever);
				case 205: return ShowChat(new string[] { "Maybe he listens to someone", "who speaks his language." }, ChatType.Player);
				case 206: return ShowChat(new string[] { "Whatever. I'm off." }, ChatType.SonicWhatever);
				case 209: return ShowChat(new string[] { "Chao! Sonic dropped this for you." }, ChatType.NPC);
				case 212: return ShowChat(new string[] { "Always one step ahead of me..." }, ChatType.Player);
				case 302:
				case 402: return ShowChat(new string[] { "A strange dream blocks the way.", "There must be a way to wake it." }, ChatType.Player);
				case 502: return ShowChat(new string[] { "The dream has gone. The way is clear!" }, ChatType.PlayerHappy);
				case 601: return ShowChat(new string[] { "Wait up, Knuckles!" }, ChatType.Sonic);
				case 603: return ShowChat(new string[] { "This city is huge. Have you found", "the way home yet?" }, ChatType.SonicSelf);
				case 604: return ShowChat(new string[] { "Not yet. But I know more words", "than you now." }, ChatType.PlayerHappy);
				case 605: return ShowChat(new string[] { "We'll see about that!" }, ChatType.SonicFist);
				case 607: return ShowChat(new string[] { "He never stays long, does he?" }, ChatType.Player);
				case 703: return ShowChat(new string[] { "Knuckles, the ground is shaking!" }, ChatType.Sonic);
				case 704: return ShowChat(new string[] { "Everything is turning red..." }, ChatType.PlayerAngry);
				case 705: return ShowChat(new string[] { "Stay sharp. The last test is near." }, ChatType.SonicSelf);
				case 801: return ShowChat(new string[] { "Where did everybody go? I must", "find the source of this." }, ChatType.PlayerAngry);
				case 901: return ShowChat(new string[] { "There you are!" }, ChatType.Sonic);
				case 903: return ShowChat(new string[] { "The red is fading. Was that you?" }, ChatType.SonicSelf);
				case 904: return ShowChat(new string[] { "I woke the last dream." }, ChatType.PlayerHappy);
				case 905: return ShowChat(new string[] { "Not bad. For an echidna." }, ChatType.SonicWhatever);
				case 906: return ShowChat(new string[] { "Is that all you have to say?" }, ChatType.PlayerAngry);
				case 907: return ShowChat(new string[] { "No. One more battle. For old", "times' sake." }, ChatType.SonicFist);
				case 908: return ShowChat(new string[] { "You're on!" }, ChatType.PlayerHappy);
				case 909: return ShowChat(new string[] { "Ready when you are." }, ChatType.Sonic);
				case 1002: return ShowChat(new string[] { "The way home must be close now." }, ChatType.Player);
				case 1004: return ShowChat(new string[] { "Chao! A ship leaves from here." }, ChatType.NPC);
				case 1006: return ShowChat(new string[] { "Knuckles! Don't forget me!" }, ChatType.Sonic);
				case 1008: return ShowChat(new string[] { "Nice hat. See you back home!" }, ChatType.SonicWhatever);
				default: return ShowChat(new string[] { "Time to go home." }, ChatType.PlayerHappy);
			}
		}

		/// <summary>
		/// The player menu's logic for one frame. It draws into screen only when something
		/// changed, and says so in menuChanged.
		/// </summary>
		private void DoPlayerMenu()
		{
			menuChanged = false;
			bool japanese = (language == Lang.Japanese);
			int lines = 0;
			if (playerMenuState == PlayerMenuSta.Initial)
			{
				menuBackground = (Bitmap)screen.Clone();
				lifeBar = LoadFrameTransparent("battleLifeBar");
				menuMessage = "";
				SetMenu(PlayerMenuSta.Main, 0);
			}
			// The choices of a choosing page; the lists have none.
			switch (playerMenuState)
			{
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
				bool list = playerMenuState >= PlayerMenuSta.HiraganaList;
				SetMenu(list ? PlayerMenuSta.CharacterTypeChoice : PlayerMenuSta.Main, 0);
			}
			else if ((KeyPressed.Up || KeyPressed.Down) && lines > 0)
			{
				menuChoice = (menuChoice + (KeyPressed.Up ? lines - 1 : 1)) % lines;
				KeyPressed.Up = KeyPressed.Down = false;
				menuMessage = "";
				menuChanged = true;
			}
			else if ((KeyPressed.Left || KeyPressed.Right) && lines == 0)
			{
				int pages = (MenuCount() + MENU_PER_PAGE - 1) / MENU_PER_PAGE;
				int page = menuPage + (KeyPressed.Left ? -1 : 1);
				KeyPressed.Left = KeyPressed.Right = false;
				if (page >= 0 && page < pages)
				{
					menuPage = page;
					menuChanged = true;
				}
			}
			else if (KeyPressed.EnterSpace && lines > 0)
			{
				KeyPressed.EnterSpace = KeyPressed.Enter = KeyPressed.Space = false;
				switch (playerMenuState)
				{
					case PlayerMenuSta.Main:
						SetMenu(menuChoice == 0 ? PlayerMenuSta.Items : menuChoice == 2 ? PlayerMenuSta.ConfirmExit : japanese ? PlayerMenuSta.CharacterTypeChoice : PlayerMenuSta.WordList, 0);
						break;
					case PlayerMenuSta.CharacterTypeChoice:
						SetMenu(new PlayerMenuSta[] { PlayerMenuSta.KatakanaList, PlayerMenuSta.HiraganaList, PlayerMenuSta.KatakanaCombList, PlayerMenuSta.HiraganaCombList, PlayerMenuSta.KanjiList }[menuChoice], 0);
						break;
					case PlayerMenuSta.ConfirmExit:
						if (menuChoice == 0)
						{
							forcedClose = true;
							Close();
							return;
						}
						SetMenu(PlayerMenuSta.Main, 2);
						break;
					case PlayerMenuSta.Items:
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
			if (player.Items[item] == 0)
				menuMessage = "You have none of those.";
			else if (item == 3)
				menuMessage = "That only works in battle.";
			else
			{
				player.Items[item]--;
				player.Life = Math.Min(item == 0 ? player.Life + 200 : item == 1 ? player.Life + 450 : GamePlayer.MAX_PLAYER_LIFE, GamePlayer.MAX_PLAYER_LIFE);
				menuMessage = "You used " + GameContent.Items[item].Name + ".";
			}
		}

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
			int selected = menuChoice;
			switch (playerMenuState)
			{
				case PlayerMenuSta.Main:
					string learnt = (language == Lang.Japanese)
						? "Kana: " + (player.NoKatakanaLearnt() + player.NoHiraganaLearnt() + player.NoKatakanaCombLearnt() + player.NoHiraganaCombLearnt()) + " of " + (player.NoKatakanaEncountered + player.NoHiraganaEncountered + player.NoKatakanaCombEncountered + player.NoHiraganaCombEncountered) + "  Kanji: " + player.NoKanjiLearnt() + " of " + player.NoKanjiEncountered
						: "Words learnt: " + player.NoWordsLearnt() + " of " + player.NoWordsEncountered;
					text = new string[] { "Items", language == Lang.Japanese ? "Characters" : "Word List", "Exit", "", "", "Life: " + player.Life, "Money: " + player.Money + " M", learnt };
					break;
				case PlayerMenuSta.Items:
					text = new string[GameContent.Items.Length + 2];
					for (int i = 0; i < GameContent.Items.Length; i++)
						text[i] = GameContent.Items[i].Name + " x" + player.Items[i];
					text[text.Length - 2] = "";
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
					int count = Math.Min(MENU_PER_PAGE, MenuCount() - first);
					text = new string[count + 1];
					if (playerMenuState != PlayerMenuSta.WordList)
						LoadCharacters(count, MENU_PER_PAGE);
					for (int i = 0; i < count; i++)
						text[i] = MenuLine(first + i);
					text[count] = "Page " + (menuPage + 1) + " of " + Math.Max(1, (MenuCount() + MENU_PER_PAGE - 1) / MENU_PER_PAGE) + "  (Left/Right, Escape)";
					break;
			}

			using (Graphics g = Graphics.FromImage(screen))
			{
				g.DrawImageUnscaled(menuBackground, 0, 0);
				int x = 16, y = 12, width = SCREEN_WIDTH - 32, height = SCREEN_HEIGHT - 24;
				g.FillRectangle(Brushes.Black, x + 1, y + 1, width + 1, height + 1);
				g.FillRectangle(Brushes.MediumVioletRed, x, y, width, height);
				g.DrawRectangle(Pens.PapayaWhip, x + 2, y + 2, width - 6, height - 5);
				g.DrawRectangle(Pens.PapayaWhip, x + 4, y + 4, width - 10, height - 9);
				Font font = new Font("Lucida Console", 11, GraphicsUnit.Pixel);
				bool pictures = playerMenuState >= PlayerMenuSta.HiraganaList;
				float lineHeight = pictures ? 24 : font.GetHeight(g) + 1;
				int textX = pictures ? x + 36 : x + 8;
				if (selected >= 0)
					g.FillRectangle(Brushes.Red, x + 6, y + 8 + lineHeight * selected, width - 13, 2 + font.GetHeight(g));
				for (int i = 0; i < text.Length; i++)
				{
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

		private void LoadChatGraphics()
		{
			// This order fixes the indices GetChatPic returns. Reordering the list changes which
			// portrait each chat type shows.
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
				// The resource name is "Knuckles." plus the name plus ".bmp". The top-left pixel
				// is used as the transparency key.
				Bitmap bmp = new Bitmap(GetType().Assembly.GetManifestResourceStream("Knuckles." + names[i] + ".bmp"));
				bmp.MakeTransparent(bmp.GetPixel(0,0));

				Bitmap bmp2 = new Bitmap(bmp.Width, bmp.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

				using(Graphics g = Graphics.FromImage(bmp2))
					g.DrawImageUnscaled(bmp, 0, 0);

				bmp.Dispose();
				chatPics[i] = bmp2;
			}
		}

		/// <summary>
		/// When the player is ChinaKnuckles, the Player moods use indices 3 to 5 instead of 0 to 2. Types
		/// without a case return null, and ShowChat then draws no portrait.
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

		private void DoBattle()
		{
			// Pausing is accepted only after the zoom transition has ended (battleTransition ==
			// -1). Unpausing is accepted at any time.
			if(KeyPressed.PauseButton)
			{
				KeyPressed.PauseButton = false;
				if(battle.Paused)
				{
					battle.Paused = false;
					// The overlay frame is discarded and the clean frame saved at pause time is
					// swapped back in as screen.
					screen.Dispose();
					screen = pauseBuffer;
				}
				else if(battleTransition == -1)
				{
					battle.Paused = true;
					// This keeps an unaltered copy of the frame so it can be restored on unpause.
					pauseBuffer = (Bitmap)screen.Clone();

					// Shrinking to 42x53 and stretching back to full size gives a coarse,
					// pixelated backdrop behind the pause text.
					Bitmap bmp = new Bitmap(screen, 42, 53);

					Bitmap buffer = new Bitmap(SCREEN_WIDTH, SCREEN_HEIGHT, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
					
					using(Graphics g = Graphics.FromImage(buffer))
					{
						g.DrawImage(bmp, 0, 0, buffer.Width, buffer.Height);

						Bitmap pausePic = battle.framesText[5];
						int ratio2 = 2;
						g.DrawImage(pausePic, (SCREEN_WIDTH - pausePic.Width * ratio2) / 2, (SCREEN_HEIGHT - pausePic.Height * ratio2) / 2, pausePic.Width * ratio2, pausePic.Height * ratio2);
					}

					using(Graphics g = Graphics.FromImage(screen))
						g.DrawImageUnscaled(buffer, 0, 0);

					bmp.Dispose();
					buffer.Dispose();
				}
			}
			else if(battle.State == Game.BattleSta.BattleFinished)
			{
				state = Game.GameState.World;
				battleTransition = -1;
				battle.Dispose();

				// Sets the step counter back to BATTLE_STEPS after a battle.
				noSteps = BATTLE_STEPS;
			}
			else if(battle.State == Game.BattleSta.GameOverFinished)
			{
				state = Game.GameState.World;
				battleTransition = -1;
				battle.Dispose();

				// Setting forcedClose makes Game_Closing skip the exit confirmation.
				forcedClose = true;
				Close();
			}
		}

		private void RenderBattle()
		{
			Bitmap buffer;
			if(battleTransition == -1)
			{
				if(!battle.Paused)
				{
					// Key state is handed to the battle and read back afterwards, because the
					// battle may consume input.
					battle.LastKey = lastKey;
					battle.KeyPressed = KeyPressed;
					buffer = new Bitmap(SCREEN_WIDTH, SCREEN_HEIGHT, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
					// The frame is copied to screen only when Show returns true. Otherwise the
					// previous frame stays.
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
				// The first transition frame draws the battle title at double size, centred. Later
				// frames zoom the current screen outward around its centre.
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
					double ratio = 1.3 + battleTransition / 10;
					x = (int)((SCREEN_WIDTH - SCREEN_WIDTH * ratio) / 2);
					y = (int)((SCREEN_HEIGHT - SCREEN_HEIGHT * ratio) / 2);

					buffer = new Bitmap(SCREEN_WIDTH, SCREEN_HEIGHT, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

					using(Graphics g = Graphics.FromImage(buffer))
						g.DrawImage(screen, x, y, (int)(SCREEN_WIDTH * ratio), (int)(SCREEN_HEIGHT * ratio));

					using(Graphics g = Graphics.FromImage(screen))
						g.DrawImageUnscaled(buffer, 0, 0);
					buffer.Dispose();
				}

				// The counter runs from 0 to 16, giving 17 transition frames, and then -1 hands
				// over to normal battle rendering.
				if(battleTransition > 15)
					battleTransition = -1;
				else
					battleTransition++;
			}
		}

		public void SelectLanguage()
		{
			SelectLanguage sl = new SelectLanguage();
			sl.ShowDialog(this);
			// If content fails to load, the form closes without asking.
			if(!GameContent.InitialiseContent(language = sl.Selection))
			{
				forcedClose = true;
				Close();
			}
		}

		#region Input

		private void Game_KeyPress(object sender, KeyPressEventArgs e)
		{
			string c = e.KeyChar.ToString();
			// Typed text is capped at 20 characters. Characters are not added while Backspace or
			// Enter is flagged.
			if(lastKey.Length < 20)
			{
				if(!KeyPressed.Backspace && !KeyPressed.Enter)
					lastKey += c;
			}
		}

		#endregion
		
		public static Bitmap LoadFrameTransparent(string filename)
		{
			Bitmap buffer = new Bitmap(typeof(Game).Assembly.GetManifestResourceStream("Knuckles." + filename + ".bmp"));
			buffer.MakeTransparent(buffer.GetPixel(0,0));
			return buffer;
		}

		private void LoadCharacters(int noCharacters, int noPerPage)
		{
			menuCharacters = new Bitmap[noCharacters];

			// Loads one page, starting at menuPage * noPerPage. The caller must keep noCharacters
			// within what remains of the list.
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
		
		private void Game_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!forcedClose)
			{
				// The cursor is shown only while the dialog is open and hidden again afterwards,
				// whichever answer is chosen.
				Cursor.Show();
				if(MessageBox.Show("All unsaved game progress will be lost. Do you still wish to exit?", "Exit to Title Screen", MessageBoxButtons.YesNo) == DialogResult.No)
					e.Cancel = true;
				Cursor.Hide();
			}
		}
	}
}
