/*
 * Defines the game's mode enums and key-flag struct, and runs the window's main loop alongside
 * scripted cut-scenes and map effects. Game_Load initialises the hidden form and posts DoAll to
 * the message queue. DoAll then renders, pumps window events and copies the screen bitmap to the
 * window, repeating until the form is closed or hidden, after which Close runs. DoCutScene is a
 * step machine driven by cutSceneNo and cutSceneCounter: each call runs one step of the active
 * scene, either moving the player or opening a chat, and the final step sets cutSceneNo to -1.
 * DoMisc, CreatePlatforms and CheckTeleport act on map.Map or mapNo, and DoTheEnd draws into the
 * same screen bitmap that DoAll and OnPaint flip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Knuckles {
    public partial class Game : System.Windows.Forms.Form {
        /// <summary>
        /// Static, so every Game instance shares one generator; DoMisc draws its random tile
        /// coordinates from it.
        /// </summary>
        public static Random Rnd = new Random();

        /// <summary>
        /// Top-level mode of the game. DoAll, OnPaint and restore read it to decide how the screen
        /// is flipped, and cut-scene 10 sets it to TheEnd. The explicit numbers fix each member's
        /// int value even if members are reordered.
        /// </summary>
        public enum GameState {
            NoState = 0,
            TitleScreen = 1,
            World = 2,
            PlayerMenu = 3,
            Battle = 4,
            TheEnd = 5,
            Inn = 6,
        }

        /// <summary>
        /// Sub-state used while in the world. Game_Load shows language selection only when this is
        /// NewGame after Initialise. Every chat step of DoCutScene sets it to Chatting.
        /// </summary>
        public enum WorldSta {
            NewGame = 0,
            FromSave = 1,
            Roaming = 2,
            Chatting = 3,
        }

        /// <summary>
        /// The explicit numbers fix the int value of each member, 0 to 7.
        /// </summary>
        enum ChatType {
            Player = 0,
            PlayerHappy = 1,
            PlayerAngry = 2,
            Sonic = 3,
            SonicFist = 4,
            SonicSelf = 5,
            SonicWhatever = 6,
            NPC = 7,
        }

        /// <summary>
        /// Battle steps numbered 0 to 17 without gaps, from StartBattle to GameOverFinished. The
        /// explicit values keep each member's int fixed if the list is edited.
        /// </summary>
        public enum BattleSta {
            StartBattle = 0,
            ShowNewlyEncountered = 1,
            MoveCards = 2,
            MovePlayerIn = 3,
            ReadyGo = 4,
            PlayerMenu = 5,
            ItemMenu = 6,
            ShowCard = 7,
            TypeCard = 8,
            AnswerCorrect = 9,
            AnswerIncorrect = 10,
            CardKilled = 11,
            RemoveCard = 12,
            MovePlayerOut = 13,
            EndBattle = 14,
            BattleFinished = 15,
            GameOver = 16,
            GameOverFinished = 17,
        }

        /// <summary>
        /// Player menu screens numbered 0 to 10 without gaps. The explicit values keep each int
        /// fixed.
        /// </summary>
        enum PlayerMenuSta {
            Initial = 0,
            Main = 1,
            ConfirmExit = 2,
            Items = 3,
            WordList = 4,
            CharacterTypeChoice = 5,
            HiraganaList = 6,
            KatakanaList = 7,
            HiraganaCombList = 8,
            KatakanaCombList = 9,
            KanjiList = 10,
        }

        /// <summary>
        /// One bool per key. As a struct it is copied on assignment, and a default instance has
        /// every flag false. DoTheEnd reads the Escape flag through KeyPressed.
        /// </summary>
        public struct KeyPre {
            public bool Up;
            public bool Down;
            public bool Left;
            public bool Right;
            public bool EnterSpace;
            public bool Enter;
            public bool Space;
            public bool Escape;
            public bool Backspace;
            public bool PauseButton;
        }

        /// <summary>
        /// The explicit numbers fix each member's int value, 0 to 6.
        /// </summary>
        public enum Lang {
            Japanese = 0,
            Indonesian = 1,
            JapaneseVocab = 2,
            German = 3,
            Custom = 4,
            CustomContinue = 5,
            CustomReload = 6,
        }

        /// <summary>
        /// Advances the active cut-scene by exactly one step per call: cutSceneNo picks the scene
        /// and cutSceneCounter the step within it. A walking step repeats on later calls until its
        /// target is reached, and only then moves the counter on. A chat step sets worldState to
        /// Chatting, clears the chat fields and advances the counter in the same call. If
        /// cutSceneNo is outside 0 to 10, including -1 after a scene ends, no branch matches and
        /// the call does nothing. NPCs are not moved here: the code only sets their Direction,
        /// State and MovementString, then waits for their X or Y to change.
        /// </summary>
        private void DoCutScene() {
            if (cutSceneNo == 0) {
                switch (cutSceneCounter) {
                    case 0:
                        // Step 0 stops the player and opens the first chat at once. It also makes
                        // NPC 0 the partner for the rest of the scene.
                        player.State = (int)GameCharacter.Sta.Standing;
                        // These five assignments open every chat in this method. Resetting all of
                        // them each time means no page or selection from an earlier chat carries
                        // into the new one.
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 1;
                        cutSceneNPC = 0;
                        break;
                    case 1:
                        // Moves the player up one Speed step per call while a full step still
                        // leaves Y greater than the NPC's Y, then snaps Y to the NPC's so it never
                        // overshoots. With Y 200, Speed 4 and NPC Y 190: 196, then 192, then 188
                        // would not be greater than 190, so Y is set to 190.
                        if (player.Y - player.Speed > GameNPCs[cutSceneNPC].Y) {
                            player.Direction = GamePlayer.UP;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.Y -= player.Speed;
                        } else {
                            player.Y = GameNPCs[cutSceneNPC].Y;
                            cutSceneCounter = 2;
                        }
                        break;
                    case 2:
                        // The player walks left until the horizontal gap to the NPC is 85 pixels
                        // or less. Meanwhile the NPC is set walking ("W") facing Right, and
                        // is switched back to standing ("S") when the gap is reached.
                        if (player.X - GameNPCs[cutSceneNPC].X > 85) {
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.RIGHT;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                            GameNPCs[cutSceneNPC].MovementString = "W";
                            player.Direction = GamePlayer.LEFT;
                            player.X -= player.Speed;
                            player.State = (int)GameCharacter.Sta.Walking;
                        } else {
                            cutSceneCounter = 3;
                            player.State = (int)GameCharacter.Sta.Standing;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Standing;
                            GameNPCs[cutSceneNPC].MovementString = "S";
                        }
                        break;
                    case 3:
                        // Steps 3, 4 and 5 are three chats in a row. Each opens one chat and moves
                        // the counter on within the same call.
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 4;
                        break;
                    case 4:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 5;
                        break;
                    case 5:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 6;
                        break;
                    case 6:
                        // The NPC keeps walking left until its X is no longer positive. It then
                        // is made Invisible, which is how every walk-off in these scenes
                        // ends.
                        if (GameNPCs[cutSceneNPC].X > 0) {
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.LEFT;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                            GameNPCs[cutSceneNPC].MovementString = "W";
                        } else {
                            cutSceneCounter = 7;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Invisible;
                        }
                        break;
                    case 7:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 8;
                        break;
                    case 8:
                        // Ends the scene. cutSceneNo -1 matches no branch, so later calls do
                        // nothing until a new scene number is set, and a counter of 0 is ready for
                        // that scene's first step.
                        cutSceneCounter = 0;
                        cutSceneNo = -1;
                        cutSceneNPC = -1;
                        break;
                }
            } else if (cutSceneNo == 1) {
                switch (cutSceneCounter) {
                    case 0:
                        player.State = (int)GameCharacter.Sta.Standing;
                        player.Direction = GamePlayer.LEFT;
                        // Places the player at a fixed spot. (TILE_WIDTH - width) / 2 centres the
                        // sprite in a tile using integer division, and X gets 7 more pixels. If
                        // TILE_WIDTH were 32 and the sprite 24 wide, X would be 224 + 4 + 7 = 235.
                        player.X = 224 + (TILE_WIDTH - player.Rectangle.Width) / 2 + 7;
                        player.Y = 160 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 1;
                        break;
                    case 1:
                        // Three legs follow: right to X 384, down to 480 plus the centring offset,
                        // then right to 448 plus the offset. Each leg stops when one more step
                        // would reach its target, snaps to the target and turns the player for the
                        // next leg. The first target has no centring offset.
                        if (player.X + player.Speed < 384) {
                            player.Direction = GamePlayer.RIGHT;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.X += player.Speed;
                        } else {
                            player.Direction = GamePlayer.DOWN;
                            player.X = 384;
                            cutSceneCounter = 2;
                        }
                        break;
                    case 2:
                        if (player.Y + player.Speed < 480 + (TILE_HEIGHT - player.Rectangle.Height) / 2) {
                            player.Direction = GamePlayer.DOWN;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.Y += player.Speed;
                        } else {
                            player.Direction = GamePlayer.RIGHT;
                            player.Y = 480 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                            cutSceneCounter = 3;
                        }
                        break;
                    case 3:
                        if (player.X + player.Speed < 448 + (TILE_WIDTH - player.Rectangle.Width) / 2) {
                            player.Direction = GamePlayer.RIGHT;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.X += player.Speed;
                        } else {
                            // Only this last leg sets Standing. The earlier legs turn the player
                            // but leave the state Walking.
                            player.State = (int)GameCharacter.Sta.Standing;
                            player.X = 448 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                            cutSceneCounter = 4;
                        }
                        break;
                    case 4:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 5;
                        break;
                    case 5:
                        cutSceneCounter = 0;
                        cutSceneNo = -1;
                        cutSceneNPC = -1;
                        break;
                }
            } else if (cutSceneNo == 2) {
                switch (cutSceneCounter) {
                    case 0:
                        // Scene 2 mirrors scene 0's approach, but down and to the right. The
                        // player first moves down to NPC 0's Y, then right until within 85 pixels
                        // of it.
                        player.State = (int)GameCharacter.Sta.Standing;
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 1;
                        cutSceneNPC = 0;
                        break;
                    case 1:
                        if (player.Y + player.Speed < GameNPCs[cutSceneNPC].Y) {
                            player.Direction = GamePlayer.DOWN;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.Y += player.Speed;
                        } else {
                            player.Y = GameNPCs[cutSceneNPC].Y;
                            cutSceneCounter = 2;
                        }
                        break;
                    case 2:
                        // Here the NPC is not set walking, so only the player closes the gap.
                        // Because the check runs before each step, the final gap lies between 86 -
                        // Speed and 85; with Speed 4 that is 82 to 85.
                        if (GameNPCs[cutSceneNPC].X - player.X > 85) {
                            player.Direction = GamePlayer.RIGHT;
                            player.X += player.Speed;
                            player.State = (int)GameCharacter.Sta.Walking;
                        } else {
                            cutSceneCounter = 3;
                            player.State = (int)GameCharacter.Sta.Standing;
                        }
                        break;
                    case 3:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 4;
                        break;
                    case 4:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 5;
                        break;
                    case 5:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 6;
                        break;
                    case 6:
                        // NPC 0 walks up until its Y is 256 or less, then becomes Invisible.
                        // cutSceneNPC then switches to 1, so steps 7 to 10 drive a second NPC.
                        if (GameNPCs[cutSceneNPC].Y > 256) {
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.UP;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                            GameNPCs[cutSceneNPC].MovementString = "W";
                        } else {
                            cutSceneCounter = 7;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Invisible;
                            cutSceneNPC = 1;
                        }
                        break;
                    case 7:
                        // NPC 1 walks left until its X is no more than 8 pixels right of the
                        // player's. It then stops facing up, and the player is turned down before
                        // the next chat.
                        if (GameNPCs[cutSceneNPC].X > player.X + 8) {
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.LEFT;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                            GameNPCs[cutSceneNPC].MovementString = "W";
                        } else {
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.UP;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Standing;
                            GameNPCs[cutSceneNPC].MovementString = "S";
                            player.Direction = GamePlayer.DOWN;
                            cutSceneCounter = 8;
                        }
                        break;
                    case 8:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 9;
                        break;
                    case 9:
                        // After the chat, NPC 1 walks left until its X is 192 or less and the
                        // player turns left. Step 10 then sends it up to Y 256 and hides it, the
                        // same exit NPC 0 took.
                        if (GameNPCs[cutSceneNPC].X > 192) {
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.LEFT;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                            GameNPCs[cutSceneNPC].MovementString = "W";
                        } else {
                            player.Direction = GamePlayer.LEFT;
                            cutSceneCounter = 10;
                        }
                        break;
                    case 10:
                        if (GameNPCs[cutSceneNPC].Y > 256) {
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.UP;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                            GameNPCs[cutSceneNPC].MovementString = "W";
                        } else {
                            cutSceneCounter = 11;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Invisible;
                        }
                        break;
                    case 11:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 12;
                        break;
                    case 12:
                        // Ends scene 2 the same way as the others, leaving cutSceneNPC at -1
                        // instead of 1.
                        cutSceneCounter = 0;
                        cutSceneNo = -1;
                        cutSceneNPC = -1;
                        break;
                }
            } else if (cutSceneNo == 3) {
                switch (cutSceneCounter) {
                    case 0:
                        // cutSceneNPC is set to 0 on every call of this step, so the -1 left by
                        // the end of an earlier scene never reaches the GameNPCs index.
                        cutSceneNPC = 0;
                        // The player is brought to 10 pixels left of NPC 0 and then faces up
                        // (Up). After the chat, the player backs off to 100 pixels left
                        // of it.
                        if (player.X + player.Speed < GameNPCs[cutSceneNPC].X - 10) {
                            player.Direction = GamePlayer.RIGHT;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.X += player.Speed;
                        } else {
                            player.State = (int)GameCharacter.Sta.Standing;
                            player.Direction = GamePlayer.UP;
                            player.X = GameNPCs[cutSceneNPC].X - 10;
                            cutSceneCounter = 1;
                        }
                        break;
                    case 1:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 2;
                        cutSceneNPC = 0;
                        break;
                    case 2:
                        // After the chat, the player walks left until one more step would no
                        // longer exceed NPC X - 100, then snaps there. With NPC X 300, Speed 4 and
                        // a start at 290: ..., 206, 202, then 198 would not exceed 200, so X is
                        // set to 200.
                        if (player.X - player.Speed > GameNPCs[cutSceneNPC].X - 100) {
                            player.Direction = GamePlayer.LEFT;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.X -= player.Speed;
                        } else {
                            player.State = (int)GameCharacter.Sta.Standing;
                            player.X = GameNPCs[cutSceneNPC].X - 100;
                            cutSceneCounter = 3;
                        }
                        break;
                    case 3:
                        cutSceneCounter = 0;
                        cutSceneNo = -1;
                        cutSceneNPC = -1;
                        break;
                }
            } else if (cutSceneNo == 4) {
                // Scene 4 runs the same steps as scene 3: approach to 10 pixels left of NPC 0 and
                // face up, chat, then back off to 100 pixels left of it.
                switch (cutSceneCounter) {
                    case 0:
                        cutSceneNPC = 0;
                        if (player.X + player.Speed < GameNPCs[cutSceneNPC].X - 10) {
                            player.Direction = GamePlayer.RIGHT;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.X += player.Speed;
                        } else {
                            player.State = (int)GameCharacter.Sta.Standing;
                            player.Direction = GamePlayer.UP;
                            player.X = GameNPCs[cutSceneNPC].X - 10;
                            cutSceneCounter = 1;
                        }
                        break;
                    case 1:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 2;
                        cutSceneNPC = 0;
                        break;
                    case 2:
                        if (player.X - player.Speed > GameNPCs[cutSceneNPC].X - 100) {
                            player.Direction = GamePlayer.LEFT;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.X -= player.Speed;
                        } else {
                            player.State = (int)GameCharacter.Sta.Standing;
                            player.X = GameNPCs[cutSceneNPC].X - 100;
                            cutSceneCounter = 3;
                        }
                        break;
                    case 3:
                        cutSceneCounter = 0;
                        cutSceneNo = -1;
                        cutSceneNPC = -1;
                        break;
                }
            } else if (cutSceneNo == 5) {
                // Scene 5 shares steps 0, 1 and 3 with scenes 3 and 4.
                switch (cutSceneCounter) {
                    case 0:
                        cutSceneNPC = 0;
                        if (player.X + player.Speed < GameNPCs[cutSceneNPC].X - 10) {
                            player.Direction = GamePlayer.RIGHT;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.X += player.Speed;
                        } else {
                            player.State = (int)GameCharacter.Sta.Standing;
                            player.Direction = GamePlayer.UP;
                            player.X = GameNPCs[cutSceneNPC].X - 10;
                            cutSceneCounter = 1;
                        }
                        break;
                    case 1:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 2;
                        cutSceneNPC = 0;
                        break;
                    case 2:
                        // Scene 5 differs only here: after the chat the player walks right, past
                        // the NPC, and snaps to NPC X + 100.
                        if (player.X + player.Speed < GameNPCs[cutSceneNPC].X + 100) {
                            player.Direction = GamePlayer.RIGHT;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.X += player.Speed;
                        } else {
                            player.State = (int)GameCharacter.Sta.Standing;
                            player.X = GameNPCs[cutSceneNPC].X + 100;
                            cutSceneCounter = 3;
                        }
                        break;
                    case 3:
                        cutSceneCounter = 0;
                        cutSceneNo = -1;
                        cutSceneNPC = -1;
                        break;
                }
            } else if (cutSceneNo == 6) {
                switch (cutSceneCounter) {
                    case 0:
                        // Scene 6 opens a chat at once with the player facing left. Unlike scene
                        // 0, the two are not lined up vertically by walking first.
                        player.State = (int)GameCharacter.Sta.Standing;
                        player.Direction = GamePlayer.LEFT;
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 1;
                        cutSceneNPC = 0;
                        break;
                    case 1:
                        if (player.X - GameNPCs[cutSceneNPC].X > 85) {
                            // Instead, the NPC's Y is copied from the player's on every step, so
                            // the two share a row while they close to 85 pixels or less apart.
                            GameNPCs[cutSceneNPC].Y = player.Y;
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.RIGHT;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                            GameNPCs[cutSceneNPC].MovementString = "W";
                            player.Direction = GamePlayer.LEFT;
                            player.X -= player.Speed;
                            player.State = (int)GameCharacter.Sta.Walking;
                        } else {
                            cutSceneCounter = 2;
                            player.State = (int)GameCharacter.Sta.Standing;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Standing;
                            GameNPCs[cutSceneNPC].MovementString = "S";
                        }
                        break;
                    case 2:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 3;
                        break;
                    case 3:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 4;
                        break;
                    case 4:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 5;
                        break;
                    case 5:
                        // The NPC walks left until it is 256 pixels past the player, then is
                        // made Invisible.
                        if (GameNPCs[cutSceneNPC].X > player.X - 256) {
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.LEFT;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                            GameNPCs[cutSceneNPC].MovementString = "W";
                        } else {
                            cutSceneCounter = 6;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Invisible;
                        }
                        break;
                    case 6:
                        // Last chat after the NPC has gone; the next call ends the scene.
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 7;
                        break;
                    case 7:
                        cutSceneCounter = 0;
                        cutSceneNo = -1;
                        cutSceneNPC = -1;
                        break;
                }
            } else if (cutSceneNo == 7) {
                switch (cutSceneCounter) {
                    case 0:
                        cutSceneNPC = 0;
                        // Lines the player up with NPC 0's Y from either side. The player moves up
                        // while a step keeps Y greater than the NPC's, otherwise down while a step
                        // keeps it smaller, otherwise Y snaps. With player Y 100, NPC Y 103 and
                        // Speed 4, neither 96 > 103 nor 104 < 103 holds, so Y becomes 103
                        // directly.
                        if (player.Y - player.Speed > GameNPCs[cutSceneNPC].Y) {
                            player.Direction = GamePlayer.UP;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.Y -= player.Speed;
                        } else if (player.Y + player.Speed < GameNPCs[cutSceneNPC].Y) {
                            player.Direction = GamePlayer.DOWN;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.Y += player.Speed;
                        } else {
                            player.Y = GameNPCs[cutSceneNPC].Y;
                            cutSceneCounter = 1;
                        }
                        break;
                    case 1:
                        // The NPC is set walking right while the player walks left until they are
                        // 85 pixels or less apart. Both are then stopped.
                        if (player.X - GameNPCs[cutSceneNPC].X > 85) {
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.RIGHT;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                            GameNPCs[cutSceneNPC].MovementString = "W";
                            player.Direction = GamePlayer.LEFT;
                            player.X -= player.Speed;
                            player.State = (int)GameCharacter.Sta.Walking;
                        } else {
                            cutSceneCounter = 2;
                            player.State = (int)GameCharacter.Sta.Standing;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Standing;
                            GameNPCs[cutSceneNPC].MovementString = "S";
                        }
                        break;
                    case 2:
                        // Three chats in a row follow, and the scene then ends without a walk-off,
                        // leaving the NPC Standing.
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 3;
                        break;
                    case 3:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 4;
                        break;
                    case 4:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 5;
                        break;
                    case 5:
                        cutSceneCounter = 0;
                        cutSceneNo = -1;
                        cutSceneNPC = -1;
                        break;
                }
            } else if (cutSceneNo == 8) {
                switch (cutSceneCounter) {
                    case 0:
                        // Scene 8 is a single chat with the player facing right. No NPC is
                        // involved, so cutSceneNPC stays -1 throughout.
                        player.State = (int)GameCharacter.Sta.Standing;
                        player.Direction = GamePlayer.RIGHT;
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 1;
                        cutSceneNPC = -1;
                        break;
                    case 1:
                        cutSceneCounter = 0;
                        cutSceneNo = -1;
                        cutSceneNPC = -1;
                        break;
                }
            } else if (cutSceneNo == 9) {
                switch (cutSceneCounter) {
                    case 0:
                        // Scene 9 brings NPC 61 in from below, so GameNPCs must hold at least 62
                        // entries. The NPC is placed at the player's X and 224 pixels lower, and
                        // step 1 waits for it to come within 35 pixels below the player.
                        player.State = (int)GameCharacter.Sta.Standing;
                        player.Direction = GamePlayer.DOWN;
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 1;
                        cutSceneNPC = 61;
                        GameNPCs[cutSceneNPC].X = player.X;
                        GameNPCs[cutSceneNPC].Y = player.Y + 224;
                        break;
                    case 1:
                        // The Y gap shrinks only as the NPC moves under its MovementString "W".
                        // This step re-checks the gap each call and stops the NPC once the gap is
                        // 35 or less.
                        if (GameNPCs[cutSceneNPC].Y - player.Y > 35) {
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.UP;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                            GameNPCs[cutSceneNPC].MovementString = "W";
                        } else {
                            cutSceneCounter = 2;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Standing;
                            GameNPCs[cutSceneNPC].MovementString = "S";
                        }
                        break;
                    case 2:
                        // Steps 2 to 8 are seven chats in a row.
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 3;
                        break;
                    case 3:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 4;
                        break;
                    case 4:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 5;
                        break;
                    case 5:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 6;
                        break;
                    case 6:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 7;
                        break;
                    case 7:
                        // cutSceneNPC is cleared before the sixth of these chats. NPC 61 keeps its
                        // Standing state where it stopped and is not made Invisible.
                        cutSceneNPC = -1;
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 8;
                        break;
                    case 8:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 9;
                        break;
                    case 9:
                        cutSceneCounter = 0;
                        cutSceneNo = -1;
                        cutSceneNPC = -1;
                        break;
                }
            } else if (cutSceneNo == 10) {
                switch (cutSceneCounter) {
                    case 0:
                        // Scene 10 uses NPCs 54 and 55, so GameNPCs needs at least 56 entries.
                        // Step 0 sets cutSceneNPC on every call, walks the player down to NPC 54's
                        // Y and stops them there.
                        cutSceneNPC = 54;
                        if (player.Y + player.Speed < GameNPCs[cutSceneNPC].Y) {
                            player.Direction = GamePlayer.DOWN;
                            player.State = (int)GameCharacter.Sta.Walking;
                            player.Y += player.Speed;
                        } else {
                            player.State = (int)GameCharacter.Sta.Standing;
                            player.Y = GameNPCs[cutSceneNPC].Y;
                            cutSceneCounter = 1;
                        }
                        break;
                    case 1:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 2;
                        break;
                    case 2:
                        // The player walks right until within 55 pixels of NPC 54, and the NPC is
                        // then set Standing with MovementString "S".
                        if (GameNPCs[cutSceneNPC].X - player.X > 55) {
                            player.Direction = GamePlayer.RIGHT;
                            player.X += player.Speed;
                            player.State = (int)GameCharacter.Sta.Walking;
                        } else {
                            cutSceneCounter = 3;
                            player.State = (int)GameCharacter.Sta.Standing;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Standing;
                            GameNPCs[cutSceneNPC].MovementString = "S";
                        }
                        break;
                    case 3:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 4;
                        break;
                    case 4:
                        // This walk has no snap: the player steps right while X is still less than
                        // NPC 54's X, so it can end up to Speed - 1 pixels past it. With X 97, NPC
                        // X 100 and Speed 4, the player moves to 101 and stops.
                        if (player.X < GameNPCs[cutSceneNPC].X) {
                            player.Direction = GamePlayer.RIGHT;
                            player.X += player.Speed;
                            player.State = (int)GameCharacter.Sta.Walking;
                        } else {
                            cutSceneCounter = 5;
                            player.State = (int)GameCharacter.Sta.Standing;
                        }
                        break;
                    case 5:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 6;
                        // NPC 55 is placed 2 pixels right of the player and 224 pixels below,
                        // ready for its approach in step 6.
                        cutSceneNPC = 55;
                        GameNPCs[cutSceneNPC].X = player.X + 2;
                        GameNPCs[cutSceneNPC].Y = player.Y + 224;
                        break;
                    case 6:
                        // gameFlags[0] picks the outcome. When it is true, NPC 55 walks up until
                        // within 35 pixels of the player, as NPC 61 does in scene 9. When it is
                        // false, the game state becomes TheEnd and beganEnd is cleared so DoTheEnd
                        // draws its screen; the counter is not advanced, so this step stays
                        // current.
                        if (gameFlags[0]) {
                            if (GameNPCs[cutSceneNPC].Y - player.Y > 35) {
                                GameNPCs[cutSceneNPC].Direction = GamePlayer.UP;
                                GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                                GameNPCs[cutSceneNPC].MovementString = "W";
                            } else {
                                cutSceneCounter = 7;
                                GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Standing;
                                GameNPCs[cutSceneNPC].MovementString = "S";
                            }
                        } else {
                            state = GameState.TheEnd;
                            beganEnd = false;
                        }
                        break;
                    case 7:
                        // The player turns down before the chat with NPC 55.
                        player.Direction = GamePlayer.DOWN;
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 8;
                        break;
                    case 8:
                        // After the chat, NPC 55 walks back down until it is 224 pixels below the
                        // player again, then is made Invisible.
                        if (GameNPCs[cutSceneNPC].Y - player.Y < 224) {
                            GameNPCs[cutSceneNPC].Direction = GamePlayer.DOWN;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Walking;
                            GameNPCs[cutSceneNPC].MovementString = "W";
                        } else {
                            cutSceneCounter = 9;
                            GameNPCs[cutSceneNPC].State = (int)GameCharacter.Sta.Invisible;
                        }
                        break;
                    case 9:
                        worldState = WorldSta.Chatting;
                        player.ChattingWith = -1;
                        chatPage = 0;
                        chatSelection = -1;
                        noChatSelections = 0;
                        cutSceneCounter = 10;
                        break;
                    case 10:
                        // Ends scene 10 when gameFlags[0] was true; the TheEnd path never reaches
                        // this step.
                        cutSceneCounter = 0;
                        cutSceneNo = -1;
                        cutSceneNPC = -1;
                        break;
                }
            }
        }

        /// <summary>
        /// On maps 19, 42, 47, 64 and 66 only, toggles random interior tiles between -1 and 5 on
        /// each call. A tile of -1 always becomes 5, while a 5 becomes -1 only under the position
        /// rule below. Tiles with any other value are left alone, so a try that hits one changes
        /// nothing. The same tile can be picked twice in one call and flip back.
        /// </summary>
        private void DoMisc() {
            if (mapNo == 19 || mapNo == 42 || mapNo == 47 || mapNo == 64 || mapNo == 66) {
                // These are the tile coordinates of the player.
                int x = player.X / TILE_WIDTH;
                // Integer division truncates toward zero, so with a tile height of 32 a Y of 100
                // gives row 3. The result is compared with the random tile's row below.
                int y = player.Y / TILE_HEIGHT;
                int tX, tY, tries, i;

                switch (mapNo) {
                    case 42:
                    case 64:
                    case 66:
                        // Maps 42, 64 and 66 get 70 tries per call and map 47 gets 45.
                        tries = 70;
                        break;
                    case 47:
                        tries = 45;
                        break;
                    // Given the outer check, only map 19 reaches the default and gets 35 tries.
                    default:
                        tries = 35;
                        break;
                }

                for (i = 0; i < tries; i++) {
                    // Next(n - 2) returns 0 to n - 3, so after + 1 the column is 1 to n - 2, and
                    // the border columns are never picked. For a 20-column map that means columns
                    // 1 to 18. The same holds for rows. Each dimension must be at least 2, since
                    // Next throws ArgumentOutOfRangeException for a negative bound.
                    tX = Rnd.Next(map.Map.GetLength(1) - 2) + 1;
                    tY = Rnd.Next(map.Map.GetLength(0) - 2) + 1;

                    // map.Map is indexed [row, column], so tY comes first.
                    switch (map.Map[tY, tX]) {
                        case -1:
                            map.Map[tY, tX] = 5;
                            break;
                        case 5:
                            // Both the row and the column must differ from the player's. A 5
                            // anywhere in the player's row or column therefore stays 5 on this
                            // try.
                            if (tX != x && tY != y) {
                                map.Map[tY, tX] = -1;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The form stays hidden while it initialises. DoAll blocks until the form is closed or
        /// hidden, so Close runs only after the main loop ends.
        /// </summary>
        private void Game_Load(object sender, System.EventArgs e) {
            // Initialise runs while the form is hidden.
            Visible = false;
            Initialise();

            // Only a new game goes through SelectLanguage before the loop starts; a game in any
            // other world state skips it.
            if (worldState == WorldSta.NewGame) {
                SelectLanguage();
            }

            // The loop starts once the form is up, so its window is shown first.
            BeginInvoke(new MethodInvoker(delegate { DoAll(); Close(); }));
        }

        /// <summary>
        /// Each pass renders once, then runs delay sub-iterations that each pump window events with
        /// Application.DoEvents and sleep SLEEP milliseconds. The first sub-iteration also copies
        /// the frame to the window. One pass therefore takes about delay × SLEEP ms, for example 3
        /// × 10 = 30 ms. With delay 0, nothing is shown and no events are pumped in that pass.
        /// </summary>
        private void DoAll() {
            do {
                // If the form loses focus after the first pass, the window is minimised and the
                // pass is skipped. In a do-while, continue jumps to the loop condition, so closing
                // the form still ends the loop while minimised. On the first pass, Focus is
                // requested instead and the frame is drawn.
                if (!Focused) {
                    if (firstTime) Focus();
                    else {
                        WindowState = FormWindowState.Minimized;
                        System.Threading.Thread.Sleep(SLEEP);
                        Application.DoEvents();
                        continue;
                    }
                }

                // Every drawn pass maximises the window again, undoing the minimise from an
                // unfocused pass once focus returns.
                WindowState = FormWindowState.Maximized;

                Render();

                if (firstTime) {
                    // Runs on the first drawn pass only, because firstTime is cleared right after.
                    Cursor.Hide();

                    firstTime = false;
                }

                // The handler is created after the first Render call and reused on later passes.
                // restore replaces it after a resize.
                if (graphics == null) {
                    graphics = new GraphicsHandler(this);
                }

                for (int i = 0; i < delay; i++) {
                    Application.DoEvents();

                    if (i == 0) {
                        // In the player menu, the window is updated only when menuChanged is set.
                        // screen is stretched to trueScreen's width plus 20 and drawn from x -10,
                        // so 10 pixels of the stretched image on each side fall outside
                        // trueScreen.
                        if (state == GameState.PlayerMenu) {
                            if (menuChanged == true) {
                                using (Graphics g = Graphics.FromImage(trueScreen)) {
                                    g.DrawImage(screen, -10, 0, trueScreen.Width + 20, trueScreen.Height);
                                }
                                // Flips the temporary (larger) image, not the screen image
                                graphics.Flip(trueScreen);
                            }
                        }
                        else {
                            // Every state other than the player menu flips screen directly on each
                            // pass.
                            graphics.Flip(screen);
                        }
                    }
                    System.Threading.Thread.Sleep(SLEEP);
                }
            }
            // A modal game form is only hidden when it closes.
            while (Created == true && Visible);
        }

        /// <summary>
        /// Resizes the form to the bounds of the screen it is on and builds a new GraphicsHandler
        /// for the new size. In the player menu, menuChanged is set so the next flip redraws the
        /// menu, because the menu is flipped only while that flag is set.
        /// </summary>
        protected void restore(Object sender, System.EventArgs e) {
            Screen resolution = Screen.FromControl(this);

            Height = resolution.Bounds.Height;
            Width = resolution.Bounds.Width;

            graphics = new GraphicsHandler(this);
            if (state == GameState.PlayerMenu) {
                menuChanged = true;
            }
        }


        /// <summary>
        /// Only minimises the window. On DoAll's next pass, a focused form is maximised again and
        /// an unfocused one stays minimised.
        /// </summary>
        public void DisplayChanged(object sender, System.EventArgs e) {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Repaints using the same choice DoAll makes on its first sub-iteration: in the player
        /// menu, trueScreen is rebuilt from screen and flipped only when menuChanged is set; in
        /// every other state, screen is flipped.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            if (state == GameState.PlayerMenu) {
                if (menuChanged == true) {
                    using (Graphics g = Graphics.FromImage(trueScreen)) {
                        g.DrawImage(screen, -10, 0, trueScreen.Width + 20, trueScreen.Height);
                    }
                    // Flips the temporary (larger) image, not the screen image
                    graphics.Flip(trueScreen);
                }
            }
            else {
                graphics.Flip(screen);
            }
        }

        /// <summary>
        /// Calls Teleport on maps 34 to 39 only; on any other map it does nothing.
        /// </summary>
        private void CheckTeleport() {
            switch (mapNo) {
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                    Teleport();
                    break;
            }
        }

        /// <summary>
        /// Widens each interior -1 tile into a run of three 2 tiles, covering the cell and its left
        /// and right neighbours. The scan goes left to right, so a converted right neighbour is no
        /// longer -1 when the scan reaches it. A row 0, -1, -1, -1, 0 becomes 2, 2, 2, -1, 0 at x
        /// 1, skips x 2, then becomes 2, 2, 2, 2, 2 at x 3. The first and last rows and columns are
        /// never scanned, but neighbours can still write 2 into the border columns.
        /// </summary>
        private void CreatePlatforms() {
            int tile;

            for (int y = 1; y < map.Map.GetLength(0) - 1; y++) {
                for (int x = 1; x < map.Map.GetLength(1) - 1; x++) {
                    tile = map.Map[y, x];
                    switch (tile) {
                        case -1:
                            map.Map[y, x - 1] = 2;
                            map.Map[y, x] = 2;
                            map.Map[y, x + 1] = 2;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the border and sizes the form to the bounds of the screen holding it. restore
        /// repeats the sizing but leaves the border style unchanged.
        /// </summary>
        private void MakeFullScreen() {
            FormBorderStyle = FormBorderStyle.None;

            Screen resolution = Screen.FromControl(this);

            Height = resolution.Bounds.Height;
            Width = resolution.Bounds.Width;
        }

        /// <summary>
        /// While beganEnd is false, each call clears screen to black and draws "The End" at Y 96.
        /// The text is measured with the same font and centred with x = (SCREEN_WIDTH - width) / 2,
        /// for example (640 - 70) / 2 = 285. The font is created and disposed within each call.
        /// </summary>
        public void DoTheEnd() {
            if (!beganEnd) {
                Font theFont = new Font("Lucida Console", 16, GraphicsUnit.Pixel);

                using (Graphics g = Graphics.FromImage(screen)) {
                    g.Clear(Color.Black);
                    g.DrawString("The End", theFont, Brushes.White,
                        (SCREEN_WIDTH - (int)g.MeasureString("The End", theFont).Width) / 2, 96);
                }
                theFont.Dispose();
            }

            // forcedClose is set before Close, so it is already true when Close raises the form's
            // closing events.
            if (KeyPressed.Escape) {
                forcedClose = true;
                Close();
            }
        }
    }
}
