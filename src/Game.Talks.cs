/*
 * Builds the pages of each talk and applies its outcome once the talk moves past its last page.
 * ChatWithNPC is the entry point: a cut scene's chat goes to SceneChat, a pending story step from
 * StoryStep takes precedence, and otherwise the NPC's type picks the dialogue. All talks share the
 * fields chatPage, chatSelection and noChatSelections, and each finished talk goes through
 * EndChat, which resets them. A page of 0 shows the opening text, and later pages carry out the
 * effect, such as buying, resting, saving, collecting a bonus or starting a battle through
 * StartBattle.
 */
using System.Drawing;

namespace Knuckles
{
	public partial class Game : System.Windows.Forms.Form
	{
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
			// A story step overrides the type's usual talk. When it applies, page 0 shows one line
			// and any later page writes the value into gameValues and ends the talk.
			int story = StoryStep(npc, out value);
			if (story != -1)
			{
				if (chatPage == 0)
					return ShowChat(new string[] { type == GameCharacter.Typ.HeroChao ? "The way down is open now. Take care!" : "Something stirs as you touch it..." }, ChatType.NPC);
				gameValues[story] = value;
				// Only dream objects are hidden once their step is done.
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
					// Pages 0 and 1 just show the greeting or the store, and a page past 1 means a
					// choice was confirmed on the store page.
					if (chatPage > 1)
					{
						// Enter on the shop page: finish, or buy what is highlighted if affordable.
						if (shopChoice == -1)
							return EndChat();
						// The item is bought only while shopFlag is false. Either way chatPage
						// goes back to 1, so the store is drawn again and more items can be
						// bought.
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
					// Index 0 is "Yes" in YesNo. Choosing "No", or reaching any page past 2, falls
					// through to EndChat.
					if (chatPage == 2 && chatSelection == 0)
					{
						// When money is short, the refusal page is returned instead and no money
						// or life changes.
						if (player.Money < INN_COST)
							return ShowChat(new string[] { "Sorry, you do not have enough money." }, ChatType.NPC);
						player.Money -= INN_COST;
						player.Life = GamePlayer.MAX_PLAYER_LIFE;
						innFlag = 0;
						// The talk still ends below, while the game state switches to the inn
						// sequence with innFlag reset to 0.
						state = GameState.Inn;
					}
					return EndChat();

				case GameCharacter.Typ.ObjectSavePoint:
					if (chatPage == 0)
						return ShowChat(new string[] { "Save your progress?" }, ChatType.NPC);
					if (chatPage == 1)
						return YesNo();
					// Any page from 2 on comes here, and only the "Yes" choice (index 0) saves.
					if (chatSelection == 0)
					{
						DoSave();
						// The save dialog took the focus and the key releases.
						Focus();
						// A fresh KeyPre drops key presses that were recorded before the dialog,
						// so they are not replayed.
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
					// The flag slot depends on the map through BonusFlag, so this bonus stays
					// collected.
					gameFlags[BonusFlag(npc)] = true;
					who.State = (int)GameCharacter.Sta.Invisible;
					return EndChat();

				case GameCharacter.Typ.ChinaHat:
					if (chatPage == 0)
						return ShowChat(new string[] { "A hat! It suits me, don't you think?" }, ChatType.PlayerHappy);
					// gameFlags[0] records the hat, and the player's type changes to
					// ChinaKnuckles.
					gameFlags[0] = true;
					player.Type = (int)GameCharacter.Typ.ChinaKnuckles;
					who.State = (int)GameCharacter.Sta.Invisible;
					return EndChat();

				case GameCharacter.Typ.Sonic:
					if (chatPage == 0)
						return ShowChat(new string[] { "Think you have learnt enough?", "Let's see you prove it!" }, ChatType.SonicFist);
					// EndChat runs first so that its reset of the chat fields does not undo the
					// battle state that StartBattle sets afterwards. The return value stays null
					// as the talk is over.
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
			// Value 3 is the default. Only the map 23 and map 64 steps, plus the second map 68
			// step, override it.
			value = 3;
			// The checks run in order, and the first match wins. For example, on map 72 the NPC in
			// slot 60 sets gameValues[7] to 3, but only while it is 2. On map 68 slot 3 then moves
			// it from 3 to 4.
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
				// Maps without a fixed slot compute it from the NPC index, so NPC 54 gives flag 20
				// and NPC 56 gives flag 22.
				default: return 20 + npc - 54;
			}
		}

		/// <summary>
		/// The GameBattle map number of the next Sonic battle, counted in gameValues[1]:
		/// SonicBattle01 to 12 are -2 to -13, 13 to 17 are -15 to -19, then the Review (-14).
		/// </summary>
		private int SonicBattle()
		{
			// The counter advances on every call, so each call yields the next battle. With n from
			// 0 to 11 the result runs from -2 down to -13. With n from 12 to 16 it runs from -15
			// down to -19, skipping -14. Any n of 17 or more gives -14.
			int n = gameValues[1]++;
			if (n < 12)
				return -2 - n;
			if (n < 17)
				return -3 - n;
			return -14;
		}

		private void StartBattle(int battleMapNo)
		{
			// The battle gets the player object and language, and the world switches to battle
			// mode with its transition restarting from 0.
			battle = new GameBattle(player, language, battleMapNo);
			state = GameState.Battle;
			battleTransition = 0;
			player.State = (int)GameCharacter.Sta.Standing;
		}

		private Image YesNo()
		{
			// This limits the selection to indexes 0 and 1, where 0 is "Yes", as the inn and save
			// point expect.
			noChatSelections = 2;
			return ShowSelectChat(new string[] { "Yes", "No" });
		}

		/// <summary>
		/// Ends the talk; returns null, the picture of no page.
		/// </summary>
		private Image EndChat()
		{
			worldState = WorldSta.Roaming;
			// A chatPage of -1 together with zeroed selections leaves no stale choice for the next
			// talk.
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
			// Each scene chat has a single page, so any page past 0 ends it.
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
			// Scene and counter combine into one key, for example scene 2 at counter 4 gives 204.
			// This stays unique while the counter is below 100.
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
				// Scenes 3 and 4 share the same chat at counter 2.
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
				// Any scene and counter pair not listed, including scene 0 at counters 0, 2, 3 and
				// 7, shows this line.
				default: return ShowChat(new string[] { "Time to go home." }, ChatType.PlayerHappy);
			}
		}
	}
}
