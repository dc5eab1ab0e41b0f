/*
 * Runs the game's frame loop in a borderless Windows Forms form. Render picks a logic and drawing
 * pair by state. In the world state, DoWorld sets up a new or loaded game, animates, and handles
 * chat paging, cut scenes, the menu key, talking, the player's steps with their tile effects, and
 * NPC wandering; RenderWorld then sorts the characters by Y and composes map, characters and
 * speech into the screen bitmap. The key handlers only raise flags in KeyPressed on key down and
 * lower them on key up, and the logic reads those flags each frame, so a held key repeats unless a
 * latch such as allowChatInput consumes it. Initialise has to run before the first Render, since
 * it loads tiles, characters and chat graphics.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Knuckles
{
	/// <summary>
	/// The main game class.
	/// </summary>
	public partial class Game : System.Windows.Forms.Form
	{
		// Constants
		private const string SAVE_TEXT = "Created by Sam Porter";
		/// <summary>
		/// Size in pixels of the screen bitmap that world frames are composed into; speech is
		/// centred across SCREEN_WIDTH.
		/// </summary>
		public const int SCREEN_WIDTH = 426, SCREEN_HEIGHT = 266;
		/// <summary>
		/// Set when loading a save throws, together with the call to Close.
		/// </summary>
		public bool forcedClose;
		/// <summary>
		/// Cleared when a load fails or is cancelled; Render then returns before drawing, as the
		/// player and map may not have been set up.
		/// </summary>
		public bool continuing;
		private const int SLEEP = 55;
		public const int TILE_HEIGHT = 32, TILE_WIDTH = 32;

		// Variables
		#region Variables
		private System.Drawing.Bitmap trueScreen;
		// State variables
		private bool firstTime; 
		/// <summary>
		/// Chooses which Do/Render pair Render runs each frame; DoWorld switches it to PlayerMenu
		/// when Escape is pressed.
		/// </summary>
		public GameState state;
		/// <summary>
		/// NewGame and FromSave are one-frame setup states that DoWorld turns into Roaming;
		/// Chatting stops movement and makes RenderWorld draw speech.
		/// </summary>
		private WorldSta worldState;
		private int mapNo;
		private int delay = 1;
		private Lang language;
		private string defaultFileName;
		// Player Animations
		public static bool CardAnimations;
		public static bool SpriteAnimations;
		// World transition
		private int battleTransition;
		// NPC chat, shop and inn variables
		private int chatPage; private int chatSelection;
		/// <summary>
		/// Upper bound for chatSelection, which may range over 0 to noChatSelections - 1; while it
		/// is 0, Down never moves the selection.
		/// </summary>
		private int noChatSelections;
		/// <summary>
		/// Latch that makes a held Enter, Space, Up or Down act only once; it is set again on a
		/// frame in which none of them is held.
		/// </summary>
		private bool allowChatInput = true;
		private bool shopFlag;
		private int innFlag;
		private int shopChoice;
		private System.Drawing.Bitmap[] chatPics;
		// Player Menu variables
		private int menuChoice;
		private int menuPage;
		private bool menuChanged;
		private PlayerMenuSta playerMenuState;
		private System.Drawing.Bitmap[] menuCharacters;
		private System.Drawing.Bitmap menuBackground;
		private System.Drawing.Bitmap lifeBar;
		private string menuMessage;
		private const int MENU_PER_PAGE = 8;
		private System.Drawing.Bitmap pauseBuffer;
		// Battle variables
		public GameBattle battle;
		// The map
		private GameMap map;
		// The player character
		private GamePlayer player;
		/// <summary>
		/// NPCs of the current map; player.ChattingWith holds an index into this array.
		/// </summary>
		private GameNPC[]   GameNPCs;
		// The Game Flags
		private bool[] gameFlags = new bool[50];
		// The Game Values
		private int[] gameValues = new int[50];

		private bool beganEnd;

		// Cut scene stuff
		private int cutSceneNo;
		private int cutSceneCounter;
		private int cutSceneNPC;
		// For the random battles
		private int gameStartTileX;
		private int gameStartTileY;
		private int noSteps;
		/// <summary>
		/// On a Battle tile, once noSteps is zero, Rnd.Next(35) == 0 starts a battle, a chance of 1
		/// in 35 per step.
		/// </summary>
		private const int BATTLE_CHANCE = 35;
		private const int BATTLE_STEPS = 12;
		// Player movement and key stuff
		private string lastKey;
		private const int INN_COST = 10;
		private KeyPre KeyPressed;
		// Japanese or English characters?
		public const string FILTER_CHARACTERS = " ,./<>?;':\"[]{}\\|=_+`~!@#$%^&*()　、。・＜＞？；’：￥”「」｛｝｜＝＋＿‘～！＠＃＄％＾＆＊（）";
		public const int MIN_VOCABULARY = 700;
		public const int WORD_LEARNT_LEVEL = 3;
		public const int MAX_WORD_LEARNT_LEVEL = 5;
		public const int CHARACTER_LEARNT_LEVEL = 2;
		public const int MAX_CHARACTER_LEARNT_LEVEL = 4;
		// New graphics
		private System.Drawing.Bitmap screen;
		#endregion 
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected GraphicsHandler graphics = null;

		public Game(WorldSta worldState)
		{
			InitializeComponent();
			MakeFullScreen();
			state = GameState.World;
			this.worldState = worldState;
			mapNo = 1;
			// World frames are composed into screen at its fixed size.
			screen = new Bitmap(SCREEN_WIDTH, SCREEN_HEIGHT, PixelFormat.Format32bppPArgb);
			trueScreen = new Bitmap(639, 399, PixelFormat.Format32bppPArgb);
			for (int i = 0; i < gameFlags.Length; i++)
			{
				gameFlags[i] = false;
			}
			for (int i = 0; i < gameValues.Length; i++)
			{
				gameValues[i] = 0;
			}
			CardAnimations = true;
			SpriteAnimations = true;
			KeyPressed.Up = false;
			KeyPressed.Down = false;
			KeyPressed.Left = false;
			KeyPressed.Right = false;
			KeyPressed.EnterSpace = false;
			KeyPressed.Enter = false;
			KeyPressed.Space = false;
			KeyPressed.Escape = false;
			KeyPressed.Backspace = false;
			KeyPressed.PauseButton = false;
			lastKey = "";
			forcedClose = false;
			continuing = true;
			// Cutscene stuff
			cutSceneNo = -1;
			cutSceneCounter = 0;
			cutSceneNPC = -1;
			// Menu stuff
			menuChoice = 0;
			menuPage = 0;
			noSteps = 0;
			menuChanged = false;
			menuCharacters = new Bitmap[0];
			menuBackground = null;
			lifeBar = null;
			playerMenuState = PlayerMenuSta.Initial;
			pauseBuffer = null;
			beganEnd = false;
			defaultFileName = "ChinaSave01";
	    #region First Time
			// restore runs when the form regains focus, and DisplayChanged runs whenever the
			// display settings change.
			this.GotFocus += new EventHandler(restore);
			Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(DisplayChanged);
			firstTime = true;
	    #endregion
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region UI Stuff
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Game));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Blue;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "Game";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Knuckles in China Land";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Game_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Game_Closing);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Game_KeyPress);
			this.Load += new System.EventHandler(this.Game_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Game_KeyUp);
		}
		#endregion
		#region Initialise & Render
		/// <summary>
		/// Initilises the class.
		/// Returns true if succesfull; false otherwise
		/// </summary>
		public bool Initialise()
		{
			GameTile.InitialiseTiles();
			// Initialise the characters
			GameCharacter.InitialiseCharacters();
			// Load Chat Graphics
			LoadChatGraphics();
			return true;
		}
		/// <summary>
		/// Renders the current scene
		/// </summary>
		public void Render()
		{
			// In the World state the logic runs before drawing, so a frame shows the positions
			// after this frame's moves.
			switch (state)
			{
				case GameState.World:
				{
					DoWorld(); 
					if (!continuing) return;
					RenderWorld();
					break;
				}
				case GameState.PlayerMenu:  
					DoPlayerMenu();
					break;
				case GameState.Inn: 
					DoInn();
					break;
				case GameState.Battle:  
				{
					DoBattle(); 
					RenderBattle();
					break;
				}
				case GameState.TheEnd:  
					DoTheEnd();
					break;
				default: DoWorld(); RenderWorld(); break;
			}
		}
		private void RenderWorld()
		{
			// First calculate all the screen coordinates
			//	Create arraylist for holding all the characters to display...
			ArrayList toDisplay = new ArrayList();
			// NPC screen positions are worked out from the player's world and screen position, his
			// collision Rectangle and his frame size.
			int noNPC = GameNPCs.Length;
			// An invisible player has no frame of his own; his standing frame places everyone.
			Bitmap playerFrame = player.Show() ?? new GameCharacter(0, 0, (GameCharacter.Typ)player.Type, GameCharacter.Sta.Standing, (GameCharacter.Dir)player.Direction).Show();
			int width = player.Rectangle.Width;
			int image = playerFrame.Width;
			int height = player.Rectangle.Height;
			int img = playerFrame.Height;
			// Player coordinates
			player.CalcScreenX(SCREEN_WIDTH);
			player.CalcScreenY(SCREEN_HEIGHT);
			// NPC charactres
			for (int i = 0; i < noNPC; i++)
			{
				// NPCs are placed relative to the player, so the view follows him.
				GameNPCs[i].CalcScreenX(player.X, player.ScreenX, width, image, SCREEN_WIDTH);
				GameNPCs[i].CalcScreenY(player.Y, player.ScreenY, height, img, SCREEN_HEIGHT);
				// Sequencial Drawing
				if (i == 0) // First character
					toDisplay.Add(GameNPCs[i]);
				else 
				{
					// Insertion sort on Y: each NPC goes in before the first entry whose Y is not
					// smaller, so the list rises in Y and is drawn back to front. For Ys 40, 10
					// and 25 the list grows as [40], then [10,40], then [10,25,40].
					for (int j = 0; j < toDisplay.Count; j++)
					{
						int y = ((GameCharacter)(toDisplay[j])).Y;
						if (GameNPCs[i].Y <= y)
						{
							toDisplay.Insert(j, GameNPCs[i]);
							break;
						}
						if (j == toDisplay.Count-1)
						{
							toDisplay.Add(GameNPCs[i]);
							break;
						}
					}
				}
			}
			// Now the player
			if (toDisplay.Count == 0) // last character...
				toDisplay.Add(player);
			else
			{
				// The player is inserted the same way; at a Y equal to an NPC's he goes before it
				// and is drawn beneath it.
				for(int j = 0; j < toDisplay.Count; j++)
				{
					int y = ((GameCharacter)(toDisplay[j])).Y;
					if (player.Y <= y)
					{
						toDisplay.Insert(j, player);
						break;
					}
					if (j == toDisplay.Count-1)
					{
						toDisplay.Add(player);
						break;
					}
				}
			}
			// Create a temporary bitmap variable to draw everything to...
			using (Bitmap tempBitmap = new Bitmap(map.Background))
			{
				// Draw the map
				map.Draw(player.X, player.Y, TILE_WIDTH, TILE_HEIGHT, SCREEN_WIDTH, SCREEN_HEIGHT, tempBitmap);
				// Now draw the characters
				using (Graphics tempG = Graphics.FromImage(tempBitmap))
				{
					// Drawing in list order makes characters lower on the screen overlap those
					// above them.
					for (int i = 0; i < toDisplay.Count; i++)
					{
						GameCharacter tempCh = (GameCharacter)toDisplay[i];
						// Invisible characters and the -9999 screen coordinates mark characters
						// that must not be drawn.
						if (tempCh.State != (int)GameCharacter.Sta.Invisible && tempCh.ScreenX != -9999 && tempCh.ScreenY != -9999)
							tempG.DrawImageUnscaled(tempCh.Show(), tempCh.ScreenX, tempCh.ScreenY);
					}
					// The speech image is centred horizontally with its bottom at y 233; if
					// ChatWithNPC returns null, nothing is drawn.
					if (worldState == WorldSta.Chatting && chatPage >= 0)
					{
						using (Image Speech = ChatWithNPC(player.ChattingWith))
						{
							if (Speech != null)
							{
								tempG.DrawImageUnscaled(Speech, (SCREEN_WIDTH - Speech.Width) / 2, 233 - Speech.Height); 
							}
						}
					}
				}
				// Only the finished frame is copied into screen.
				using (Graphics graphics = Graphics.FromImage(screen))
				{
					graphics.DrawImageUnscaled(tempBitmap, 0, 0);
				}
			}
		}
		/// <summary>
		/// The world's logic for one frame: starting a game, cut scenes, talks, walking, exits,
		/// random battles and the NPCs' wandering.
		/// </summary>
		private void DoWorld()
		{
			if (worldState == WorldSta.NewGame)
			{
				// A new game puts the player at world pixel (960, 1024) on map 1.
				player = new GamePlayer(960, 1024, GameCharacter.Typ.Knuckles, GameCharacter.Sta.Standing, GameCharacter.Dir.Down, language);
				mapNo = 1;
				map = new GameMap(mapNo, SCREEN_WIDTH, SCREEN_HEIGHT);
				SetUpMap(mapNo);
				// Scene 1 is the opening; its first step places the player.
				cutSceneNo = 1;
				worldState = WorldSta.Roaming;
			}
			else if (worldState == WorldSta.FromSave)
			{
				try
				{
					// A false result means the form is closing.
					if (!DoContinue())
					{
						// The form is closing.
						continuing = false;
						return;
					}
				}
				catch (Exception e)
				{
					Cursor.Show();
					MessageBox.Show(e.Message, "Error!");
					forcedClose = true;
					continuing = false;
					Close();
					return;
				}
				// The map is rebuilt with whatever mapNo holds once DoContinue has returned.
				map = new GameMap(mapNo, SCREEN_WIDTH, SCREEN_HEIGHT);
				SetUpMap(mapNo);
				// gameFlags[0]: the ChinaHat was picked up.
				if (gameFlags[0])
					player.Type = (int)GameCharacter.Typ.ChinaKnuckles;
				worldState = WorldSta.Roaming;
				// The file dialog took the focus.
				Focus();
			}

			// Typed keys only count in battle.
			lastKey = "";
			GameTile.AnimateTiles();
			player.Animate();
			// Animation runs before any early return below, so it continues during chats and cut
			// scenes.
			for (int i = 0; i < GameNPCs.Length; i++)
				GameNPCs[i].Animate();
			DoMisc();

			// While chatting, Enter or Space moves to the next page and Up or Down move the
			// selection within its range; cut scenes, the menu and all movement are skipped.
			if (worldState == WorldSta.Chatting)
			{
				// One page or one move of the selection per key press.
				if (KeyPressed.EnterSpace || KeyPressed.Up || KeyPressed.Down)
				{
					if (allowChatInput)
					{
						allowChatInput = false;
						if (KeyPressed.EnterSpace)
							chatPage++;
						else if (KeyPressed.Up && chatSelection > 0)
							chatSelection--;
						else if (KeyPressed.Down && chatSelection < noChatSelections - 1)
							chatSelection++;
					}
				}
				else
					allowChatInput = true;
				return;
			}

			// A running cut scene advances one step, and its walking NPCs move without the Blocked
			// check.
			if (cutSceneNo != -1)
			{
				DoCutScene();
				// A scene walks its NPCs through walls and off the map.
				for (int i = 0; i < GameNPCs.Length; i++)
					if (GameNPCs[i].State == (int)GameCharacter.Sta.Walking)
						Step(GameNPCs[i], GameNPCs[i].Direction);
				return;
			}

			// A newly started scene takes over from the next frame, and nothing else happens in
			// this one.
			cutSceneNo = CheckForCutScene();
			if (cutSceneNo != -1)
				return;

			// Clearing the flag stops a held Escape from reopening the menu as soon as it closes.
			if (KeyPressed.Escape)
			{
				KeyPressed.Escape = false;
				state = GameState.PlayerMenu;
				playerMenuState = PlayerMenuSta.Initial;
				menuChanged = true;
				return;
			}

			if (KeyPressed.EnterSpace)
			{
				if (allowChatInput)
				{
					allowChatInput = false;
					// The player talks to the first visible NPC, in array order, whose Rectangle
					// touches the reach area.
					Rectangle reach = Reach();
					for (int i = 0; i < GameNPCs.Length; i++)
					{
						if (GameNPCs[i].State != (int)GameCharacter.Sta.Invisible && GameNPCs[i].Rectangle.IntersectsWith(reach))
						{
							player.State = (int)GameCharacter.Sta.Standing;
							player.ChattingWith = i;
							worldState = WorldSta.Chatting;
							chatPage = 0;
							chatSelection = 0;
							noChatSelections = 0;
							// The NPC turns to face the player.
							GameNPCs[i].Direction = player.Direction ^ 1;
							return;
						}
					}
				}
			}
			else
				allowChatInput = true;

			// One direction per frame, in the order Up, Down, Left, Right, so there is no diagonal
			// movement.
			int direction = KeyPressed.Up ? GamePlayer.UP : KeyPressed.Down ? GamePlayer.DOWN : KeyPressed.Left ? GamePlayer.LEFT : KeyPressed.Right ? GamePlayer.RIGHT : -1;
			if (direction == -1)
				player.State = (int)GameCharacter.Sta.Standing;
			else
			{
				player.Direction = direction;
				player.State = (int)GameCharacter.Sta.Walking;
				// The tile before the step is kept so that Teleport fires only on entering a new
				// tile. With a TILE_WIDTH of 32, moving X from 95 to 97 changes the column from 2
				// to 3.
				int oldColumn = player.X / TILE_WIDTH, oldRow = player.Y / TILE_HEIGHT;
				if (!Blocked(player, direction))
				{
					Step(player, direction);
					GameMap.TileTyp tile = GameMap.TileType(player.X, player.Y, TILE_WIDTH, TILE_HEIGHT, map.Map, mapNo);
					if (tile == GameMap.TileTyp.Teleport && (player.X / TILE_WIDTH != oldColumn || player.Y / TILE_HEIGHT != oldRow))
						Teleport();
					else if (tile == GameMap.TileTyp.GameStartEnd)
					{
						// The tile is recorded as the return point used by GameOver tiles.
						gameStartTileX = player.X / TILE_WIDTH;
						gameStartTileY = player.Y / TILE_HEIGHT;
					}
					else if (tile == GameMap.TileTyp.GameOver)
					{
						// Centres the player in the recorded tile: for tile (3,5) and a Rectangle
						// width of 20, X = 96 + 6 = 102.
						player.X = gameStartTileX * TILE_WIDTH + (TILE_WIDTH - player.Rectangle.Width) / 2;
						player.Y = gameStartTileY * TILE_HEIGHT + (TILE_HEIGHT - player.Rectangle.Height) / 2;
					}
					else if (tile == GameMap.TileTyp.Battle)
					{
						// noSteps counts down the steps during which no random battle can happen.
						if (noSteps > 0)
							noSteps--;
						else if (Rnd.Next(BATTLE_CHANCE) == 0)
							StartBattle(mapNo);
					}
					CheckTeleport();
				}
			}

			// The NPCs wander by the letters of their movement strings.
			for (int i = 0; i < GameNPCs.Length; i++)
			{
				GameNPC npc = GameNPCs[i];
				if (npc.State == (int)GameCharacter.Sta.Invisible)
					continue;
				// Each frame an NPC has a 1 in MOVEMENT_CHANGE_CHANCE chance of taking a random
				// letter from its string; any other letter changes nothing.
				if (Rnd.Next(GameNPC.MOVEMENT_CHANGE_CHANCE) == 0)
				{
					switch (npc.MovementString[Rnd.Next(npc.MovementString.Length)])
					{
						case 'U': npc.Direction = GamePlayer.UP; break;
						case 'D': npc.Direction = GamePlayer.DOWN; break;
						case 'L': npc.Direction = GamePlayer.LEFT; break;
						case 'R': npc.Direction = GamePlayer.RIGHT; break;
						case 'S': npc.State = (int)GameCharacter.Sta.Standing; break;
						case 'W': npc.State = (int)GameCharacter.Sta.Walking; break;
					}
				}
				// A walking NPC that would be blocked stops instead of moving.
				if (npc.State == (int)GameCharacter.Sta.Walking)
				{
					if (Blocked(npc, npc.Direction))
						npc.State = (int)GameCharacter.Sta.Standing;
					else
						Step(npc, npc.Direction);
				}
			}
		}

		/// <summary>
		/// The player's Rectangle stretched 16 pixels in his facing direction: what he can talk to.
		/// </summary>
		private Rectangle Reach()
		{
			// Rectangle is a struct, so changing reach leaves player.Rectangle as it is. Facing
			// UP, (100,50,20,30) becomes (100,34,20,46); any direction not handled above stretches
			// it to the right.
			Rectangle reach = player.Rectangle;
			switch (player.Direction)
			{
				case GamePlayer.UP: reach.Y -= 16; reach.Height += 16; break;
				case GamePlayer.DOWN: reach.Height += 16; break;
				case GamePlayer.LEFT: reach.X -= 16; reach.Width += 16; break;
				default: reach.Width += 16; break;
			}
			return reach;
		}

		/// <summary>
		/// Moves a character Speed pixels in a direction.
		/// </summary>
		private static void Step(GameCharacter character, int direction)
		{
			// No bounds or collision check is made here; the player's moves are checked with
			// Blocked first.
			if (direction == GamePlayer.UP || direction == GamePlayer.DOWN)
				character.Y += direction == GamePlayer.UP ? -character.Speed : character.Speed;
			else
				character.X += direction == GamePlayer.LEFT ? -character.Speed : character.Speed;
		}

		/// <summary>
		/// True when a step of Speed pixels would put a corner of the character's Rectangle on a
		/// Block tile, or its Rectangle on another visible character's.
		/// </summary>
		private bool Blocked(GameCharacter character, int direction)
		{
			// The rectangle is moved by the same Speed that Step uses, so the check matches the
			// move that follows.
			Rectangle next = character.Rectangle;
			if (direction == GamePlayer.UP || direction == GamePlayer.DOWN)
				next.Offset(0, direction == GamePlayer.UP ? -character.Speed : character.Speed);
			else
				next.Offset(direction == GamePlayer.LEFT ? -character.Speed : character.Speed, 0);
			// Right - 1 and Bottom - 1 are the last pixels inside the rectangle, since Right and
			// Bottom lie just past it.
			foreach (Point corner in new Point[] { new Point(next.Left, next.Top), new Point(next.Right - 1, next.Top), new Point(next.Left, next.Bottom - 1), new Point(next.Right - 1, next.Bottom - 1) })
				if (GameMap.TileType(corner.X, corner.Y, TILE_WIDTH, TILE_HEIGHT, map.Map, mapNo) == GameMap.TileTyp.Block)
					return true;
			// Comparing references leaves out the moving character itself.
			foreach (GameNPC npc in GameNPCs)
				if (npc != character && npc.State != (int)GameCharacter.Sta.Invisible && npc.Rectangle.IntersectsWith(next))
					return true;
			// When the moving character is the player, this final test is false.
			return player != character && player.State != (int)GameCharacter.Sta.Invisible && player.Rectangle.IntersectsWith(next);
		}
		#endregion
		#region Key Inputs
		/// <summary>
		/// Enter and Space both raise EnterSpace; Backspace also deletes the last character of
		/// lastKey, and does nothing to it when it is empty.
		/// </summary>
		private void Game_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Up:
				{
					KeyPressed.Up = true;
					break;
				}
				case Keys.Down:
				{
					KeyPressed.Down = true;
					break;
				}
				case Keys.Left:
				{
					KeyPressed.Left = true;
					break;
				}
				case Keys.Right:
				{
					KeyPressed.Right = true;
					break;
				}
				case Keys.Space:
				{
					KeyPressed.Space = true;
					KeyPressed.EnterSpace = true;
					break;
				}
				case Keys.Enter:
				{
					KeyPressed.Enter = true;
					KeyPressed.EnterSpace = true;
					break;
				}
				case Keys.Escape:
				{
					KeyPressed.Escape = true;
					break;
				}
				case Keys.Back:
				{
					if (lastKey.Length > 0)
						lastKey = lastKey.Substring(0, lastKey.Length-1);
					KeyPressed.Backspace = true;
					break;
				}
				case Keys.F3:
				{
					KeyPressed.PauseButton = true;
					break;
				}
				// These keys are caught and ignored.
				case Keys.PageDown: case Keys.PageUp: case Keys.End: case Keys.Home: break;
			}
		}
		/// <summary>
		/// Releasing Enter or Space clears EnterSpace even while the other key is still held.
		/// </summary>
		private void Game_KeyUp(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Up:
				{
					KeyPressed.Up = false;
					break;
				}
				case Keys.Down:
				{
					KeyPressed.Down = false;
					break;
				}
				case Keys.Left:
				{
					KeyPressed.Left = false;
					break;
				}
				case Keys.Right:
				{
					KeyPressed.Right = false;
					break;
				}
				case Keys.Space:
				{
					KeyPressed.Space = false;
					KeyPressed.EnterSpace = false;
					break;
				}
				case Keys.Escape:
				{
					KeyPressed.Escape = false;
					break;
				}
				case Keys.Enter:
				{
					KeyPressed.Enter = false;
					KeyPressed.EnterSpace = false;
					break;
				}
				case Keys.Back:
				{
					KeyPressed.Backspace = false;
					break;
				}
				case Keys.F3:
				{
					KeyPressed.PauseButton = false;
					break;
				}
			}
		}
		#endregion
	}
}
