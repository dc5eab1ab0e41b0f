/*
 * Runs the inn rest effect, writes the game state to a line-based text save file and reads it
 * back, and chooses which cut-scene to trigger, all through the Game form's shared fields (screen,
 * state, mapNo, player, gameFlags, gameValues, language, delay, defaultFileName). DoSave writes
 * one value per line in a fixed order, and DoContinue reads the values back by position in exactly
 * that order, so a field added to one must be added at the same spot in the other. Whether a
 * vocabulary block or per-script Japanese progress appears in the file depends on the language
 * code recorded near its top. DoInn is called repeatedly and hands control back to the world state
 * after enough calls. CheckForCutScene returns at most one cut-scene number per call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;

namespace Knuckles
{
	/// <summary>
	/// Knuckles in China Land game class. Contains all variables needed to run the game.
	/// </summary>
	public partial class Game : System.Windows.Forms.Form
    {
                #region Private Methods
                /// <summary>
                /// Plays one step of the inn rest effect: each call shrinks the current frame to
                /// 90% and centres it on black, so repeated calls collapse the picture towards the
                /// middle (0.9 compounded 41 times leaves roughly 1.3% of the size). On the 41st
                /// call, when innFlag passes 40, the counter is cleared, the state returns to World
                /// and the player is placed back outside the inn for the current map.
                /// </summary>
                private void DoInn()
                {
                        // Built fresh at full screen size on each call; the scaled copy of screen
                        // is drawn into it before the old bitmap is released.
                        Bitmap temp = new Bitmap(SCREEN_WIDTH, SCREEN_HEIGHT, PixelFormat.Format32bppPArgb);
                        double size = 0.9;
                        // The casts truncate. For a 640 by 480 screen, tX is 576 and tY is 432,
                        // and the offsets below come to 32 and 24, which centres the shrunk image.
                        int tX = (int)(SCREEN_WIDTH * size);
                        int tY = (int)(SCREEN_HEIGHT * size);
                        int x = (temp.Width - tX) / 2;
                        int y = (temp.Height - tY) / 2;
                        using (Graphics g = Graphics.FromImage(temp))
                        {
                                // Fills the whole frame first, so the border left around the
                                // smaller image is black.
                                g.FillRectangle(Brushes.Black, 0, 0, temp.Width, temp.Height);
                                g.DrawImage(screen, x, y, tX, tY);
                        }
                        // The previous frame is disposed to free its GDI+ memory, and the field
                        // takes ownership of temp, so the old bitmap must not be used after this
                        // point.
                        screen.Dispose();
                        screen = temp;

                        // innFlag counts calls across frames and alone ends the effect. It is
                        // reset to 0 below, so the next stay starts counting again.
                        innFlag++;
                        if (innFlag > 40)
                        {
                                innFlag = 0;
                                state = GameState.World;
                                // Each case puts the player on a tile given by its top-left pixel,
                                // centred within it. With a 32-pixel tile and a 20-pixel-wide
                                // sprite, map 41 gives X = 256 + 6 = 262. Maps 41 and 53 have
                                // their own column, and every other map uses x=32. The row y=160
                                // and the upward facing are the same in all cases.
                                switch (mapNo)
                                {
                                        case 41:
                                                player.X = 256 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                                                player.Y = 160 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                                                player.Direction = (int)GameCharacter.Dir.Up;
                                                break;
                                        case 53:
                                                player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                                                player.Y = 160 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                                                player.Direction = (int)GameCharacter.Dir.Up;
                                                break;
                                        default:
                                                player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                                                player.Y = 160 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                                                player.Direction = (int)GameCharacter.Dir.Up;
                                                break;
                                }
                        }
                }

                /// <summary>
                /// Asks for a file name and writes the whole game state as text, one value per
                /// line. There are no keys: DoContinue reads the values back by position, so the
                /// two methods must change together. An error while writing is shown in a message
                /// box and the game carries on. Cancelling the dialog writes nothing.
                /// </summary>
                private void DoSave()
                {
                        // The cursor is shown for the dialog and hidden again at the end, on both
                        // the saved and the cancelled paths.
                        Cursor.Show();
    
                        //Open box to open file with save data
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.InitialDirectory = ".";
                        saveFileDialog.Filter = "China Land files (*.kicl)|*.kicl|All files (*.*)|*.*";
                        saveFileDialog.FilterIndex = 1;
                        saveFileDialog.RestoreDirectory = true;
                        // Proposes the name from the last save or load, so repeated saves default
                        // to overwriting the same file.
                        saveFileDialog.FileName = defaultFileName;
    
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                                // Stored before writing, so the name is remembered even if the
                                // write then fails.
                                defaultFileName = saveFileDialog.FileName;
                                try
                                {
                                        TextWriter writer;
                                        using (writer = new StreamWriter(saveFileDialog.OpenFile()))
                                        {

                                                // The header line is SAVE_TEXT followed by optional
                                                // markers. DoContinue only searches it for
                                                // "(Cards)", "(Sprites)" and "(Kanji)": a marker
                                                // means the matching animation was switched off, and
                                                // the kanji difficulty must be the last character of
                                                // the line.
                                                string header = SAVE_TEXT;
                                                if (!CardAnimations)
                                                        header = header + " (Cards)";
                                                if (!SpriteAnimations)
                                                        header = header + " (Sprites)";
                                                // The difficulty goes at the very end because the
                                                // loader reads only the final character. A header
                                                // ending "(Kanji) ~ 3" loads back as difficulty 3,
                                                // so only a single-digit difficulty is restored as
                                                // written.
                                                if (language == Lang.Japanese && GameContent.JapaneseType == GameContent.JapaneseTyp.KnowAllKana)
                                                        header = header + " (Kanji) ~ " + GameContent.KanjiDifficulty;
                                                writer.WriteLine(header);
                                        
                                                // Numeric language code; DoContinue parses it with
                                                // int.Parse and maps it back through
                                                // GameContent.Language.
                                                writer.WriteLine(GameContent.Language(language));
    
                                                // Only custom games embed their vocabulary: the
                                                // language name, the word count, and then, for each
                                                // word, its first-language text, its type name and a
                                                // counted list of second-language meanings.
                                                if (language == Lang.Custom)
                                                {
                                                        writer.WriteLine(GameContent.LanguageName(language));
                                                        writer.WriteLine(GameContent.NoWords);
                                                        for (int i=0; i<GameContent.NoWords; i++)
                                                        {
                                                                // An image-card word is marked by a leading "|" on
                                                                // its text line; the loader passes that line to the
                                                                // Word constructor unchanged.
                                                                if (GameContent.Words[i].ImageCard)
                                                                        writer.WriteLine("|" + GameContent.Words[i].Lang1);
                                                                else
                                                                        writer.WriteLine(GameContent.Words[i].Lang1);
                                                                // Written as the enum name, which DoContinue parses
                                                                // case-insensitively with Enum.Parse.
                                                                writer.WriteLine(GameContent.Words[i].Type.ToString());
                                                                writer.WriteLine(GameContent.Words[i].Lang2.Length);
                                                                for (int j=0; j<GameContent.Words[i].Lang2.Length; j++)
                                                                        writer.WriteLine(GameContent.Words[i].Lang2[j]);
                                                        }
                                                }
    
                                                writer.WriteLine(mapNo);
    
                                                // Flags and values are each prefixed with their
                                                // count, so the loader knows how many lines follow.
                                                // Flags are written as bool text, "True" or "False".
                                                writer.WriteLine(gameFlags.Length);
                                                for (int i=0; i<gameFlags.Length; i++)
                                                        writer.WriteLine(gameFlags[i]);
                                                writer.WriteLine(gameValues.Length);
                                                for (int i=0; i<gameValues.Length; i++)
                                                        writer.WriteLine(gameValues[i]);
    
                                                writer.WriteLine(player.X);
                                                writer.WriteLine(player.Y);
                                                writer.WriteLine(player.Direction);
                                                // Life and money are stored offset by 500 and
                                                // restored with +500: a life of 620 is written as
                                                // 120 and reads back as 620. A value below 500 is
                                                // written as a negative number, which int.Parse also
                                                // accepts.
                                                writer.WriteLine(player.Life - 500);
                                                writer.WriteLine(player.Money - 500);
                                                // Japanese games record progress for each script
                                                // separately, each as a count followed by that many
                                                // entries, and each kanji entry takes three lines
                                                // (core, on, kun). Other languages store one level
                                                // per encountered word.
                                                if (language == Lang.Japanese)
                                                {
                                                        writer.WriteLine(player.NoKatakanaEncountered);
                                                        for (int k=0; k<player.NoKatakanaEncountered; k++)
                                                                writer.WriteLine(player.InfoKatakana[k]);
                                                        writer.WriteLine(player.NoHiraganaEncountered);
                                                        for (int k=0; k<player.NoHiraganaEncountered; k++)
                                                                writer.WriteLine(player.InfoHiragana[k]);
                                                        writer.WriteLine(player.NoKatakanaCombEncountered);
                                                        for (int k=0; k<player.NoKatakanaCombEncountered; k++)
                                                                writer.WriteLine(player.InfoKatakanaComb[k]);
                                                        writer.WriteLine(player.NoHiraganaCombEncountered);
                                                        for (int k=0; k<player.NoHiraganaCombEncountered; k++)
                                                                writer.WriteLine(player.InfoHiraganaComb[k]);
                                                        writer.WriteLine(player.NoKanjiEncountered);
                                                        for (int k=0; k<player.NoKanjiEncountered; k++)
                                                        {
                                                                writer.WriteLine(player.InfoKanjiCore[k]);
                                                                writer.WriteLine(player.InfoKanjiOn[k]);
                                                                writer.WriteLine(player.InfoKanjiKun[k]);
                                                        }
                                                }
                                                else
                                                {
                                                        writer.WriteLine(player.NoWordsEncountered);
                                                        for (int k=0; k<player.NoWordsEncountered; k++)
                                                                writer.WriteLine(player.InfoWords[k]);
                                                }
    
                                                // Items are count-prefixed like flags. The Japanese
                                                // learner type is written only for Japanese games,
                                                // matching the conditional read in DoContinue, and
                                                // delay is always the final line.
                                                writer.WriteLine(player.Items.Length);
                                                for (int k=0; k<player.Items.Length; k++)
                                                        writer.WriteLine(player.Items[k]);
                                                if (language == Lang.Japanese)
                                                        writer.WriteLine((int)GameContent.JapaneseType);
                                                writer.WriteLine(delay);
    
                                                writer.Close();
                                        }
                                }
                                catch (Exception e)
                                {
                                        // Any I/O error, including one from opening the chosen
                                        // file, lands here; the game continues without a save.
                                        MessageBox.Show("Save was unsuccessful. An error occurred:\n" + e.Message, "Error!");
                                }
                        }

                        Cursor.Hide();
                }

                /// <summary>
                /// Asks for a save file and rebuilds the game state from it, reading lines in
                /// exactly the order DoSave writes them. Returns true when a game was loaded.
                /// Returns false after setting forcedClose and closing the form if the dialog is
                /// cancelled, the custom-vocabulary question is cancelled, or reloading the custom
                /// content fails. Any read or parse failure is turned into a single "Not a valid
                /// China Land file." exception for the caller.
                /// </summary>
                private bool DoContinue()
                {
                        //Open Dialog box to select save file
                        OpenFileDialog openFileDialog = new OpenFileDialog();
                        openFileDialog.InitialDirectory = ".";
                        openFileDialog.Filter = "China Land files (*.kicl)|*.kicl|All files (*.*)|*.*";
                        openFileDialog.FilterIndex = 1;
                        openFileDialog.RestoreDirectory = true;
                        // Unlike DoSave, this proposes a fixed file name rather than the last one
                        // used.
                        openFileDialog.FileName = "ChinaSave01";

                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                                defaultFileName = openFileDialog.FileName;
                                //Try to load the file for loading game save
                                TextReader reader = null;
                                try
                                {
        				reader = new StreamReader(openFileDialog.OpenFile());

                                        string firstLine = reader.ReadLine();
                                        // IndexOf returns -1 when a marker is absent, which leaves
                                        // the animation on. Testing <= 0 rather than < 0 also
                                        // treats a marker at the very start of the line as absent.
                                        CardAnimations = firstLine.IndexOf("(Cards)") <= 0;
                                        SpriteAnimations = firstLine.IndexOf("(Sprites)") <= 0;
                                        // The difficulty is the last character of the header,
                                        // parsed as one digit: a header ending "~ 2" sets
                                        // difficulty 2.
                                        if (firstLine.IndexOf("(Kanji)") > 0)
                                                GameContent.KanjiDifficulty = int.Parse(firstLine[firstLine.Length-1].ToString());

                                        // This language decides the rest of the layout: whether a
                                        // vocabulary block follows and which progress lists are
                                        // read further down.
                                        language = GameContent.Language(int.Parse(reader.ReadLine()));

                                        // A custom save may carry its own vocabulary. Yes builds
                                        // the word list from the file, No reloads content with
                                        // GameContent.InitialiseContent(Lang.CustomReload) and
                                        // skips the embedded block, and Cancel closes the form. In
                                        // both accepted branches the reader ends up just past the
                                        // vocabulary block.
                                        if (language == Lang.Custom)
                                        {
                                                DialogResult result = MessageBox.Show("Do you wish to use this file's built-in vocabulary list?", "Custom Game", MessageBoxButtons.YesNoCancel);
                                                if (result == DialogResult.Yes)
                                                {
                                                        // language is CustomContinue while InitialiseContent
                                                        // runs and is set back to Custom at the end of this
                                                        // block.
                                                        language = Lang.CustomContinue;
                                                        GameContent.SetLanguageName(reader.ReadLine());
                                                        int noOfVocab = int.Parse(reader.ReadLine());
                                                        Word[] words;
                                                        // The array is never smaller than MIN_VOCABULARY,
                                                        // and short lists are padded below. With
                                                        // MIN_VOCABULARY 20 and 12 saved words, slots 12 to
                                                        // 19 become "???" entries of type Other.
                                                        if (noOfVocab < MIN_VOCABULARY)
                                                                words = new Word[MIN_VOCABULARY];
                                                        else
                                                                words = new Word[noOfVocab];

                                                        for (int i = 0; i < noOfVocab; i++)
                                                        {
                                                                string line1 = reader.ReadLine();
                                                                // Type names are matched case-insensitively. An
                                                                // unknown name makes Enum.Parse throw, which
                                                                // surfaces as the invalid-file error.
                                                                WordTyp type = (WordTyp)Enum.Parse(typeof(WordTyp), reader.ReadLine(), true);
                                                                // A meaning-count line, then that many meaning
                                                                // lines.
                                                                string[] line2 = new string[int.Parse(reader.ReadLine())];
                                                                for (int j = 0; j < line2.Length; j++)
                                                                        line2[j] = reader.ReadLine();
                                                                words[i] = new Word(line1, line2, type);
                                                        }
                                                        for (int i = noOfVocab; i < MIN_VOCABULARY; i++)
                                                                words[i] = new Word("???", new string[]{"???"}, WordTyp.Other);

                                                        GameContent.Words = words;
                                                        GameContent.InitialiseContent(language);
                                                }
                                                else if (result == DialogResult.No)
                                                {
                                                        language = Lang.CustomReload;
                                                        // If the reload fails the game cannot continue, so
                                                        // the reader is closed and the form shuts with
                                                        // forcedClose set.
                                                        if (!GameContent.InitialiseContent(language))
                                                        {
                                                                reader.Close();
        
                                                                forcedClose = true;
                                                                base.Close();
                                                                return false;
                                                        }
                                                        language = Lang.CustomContinue;

                                                        // The embedded vocabulary is still in the stream.
                                                        // Its lines are read and discarded (name, count,
                                                        // then per word the text, type, meaning count and
                                                        // meanings) to reach the map number.
                                                        reader.ReadLine();
                                                        int noOfVocab =int.Parse(reader.ReadLine());
                                                        for (int i = 0; i < noOfVocab; i++)
                                                        {
                                                                reader.ReadLine();
                                                                reader.ReadLine();
                                                                int noOfMeanings = int.Parse(reader.ReadLine());
                                                                for (int j = 0; j < noOfMeanings; j++)
                                                                        reader.ReadLine();
                                                        }
                                                }
                                                else
                                                {
                                                        reader.Close();
    
                                                        forcedClose = true;
                                                        base.Close();
                                                        return false;
                                                }
                                                // Whichever branch ran, the rest of the load and the
                                                // game treat this as a plain custom game.
                                                language = Lang.Custom;
                                        }
                                        else
                                        {
                                                GameContent.InitialiseContent(language);
                                        }
                                        
                                        // A fresh player replaces the old one. The starting
                                        // coordinates and facing passed here are overwritten from
                                        // the file a few lines below.
                                        player = new GamePlayer(960, 1024, GameCharacter.Typ.Knuckles, GameCharacter.Sta.Standing, GameCharacter.Dir.Down, language);
                                        mapNo = int.Parse(reader.ReadLine());

                                        // Entries go into the existing arrays using the count read
                                        // from the file. A count larger than the array throws,
                                        // which becomes the invalid-file error. A smaller count
                                        // leaves the remaining entries as they were before
                                        // loading.
                                        int count = int.Parse(reader.ReadLine());
                                        for (int i=0; i<count; i++)
                                                gameFlags[i] = (reader.ReadLine() == bool.TrueString);
                                        count = int.Parse(reader.ReadLine());
                                        for (int i=0; i<count; i++)
                                                gameValues[i] = int.Parse(reader.ReadLine());

                                        player.X = int.Parse(reader.ReadLine());
                                        player.Y = int.Parse(reader.ReadLine());
                                        player.Direction = int.Parse(reader.ReadLine());
                                        // Undoes the 500 offset applied by DoSave.
                                        player.Life = int.Parse(reader.ReadLine()) + 500;
                                        player.Money = int.Parse(reader.ReadLine()) + 500;
                                        if (language == Lang.Japanese)
                                        {
                                                player.NoKatakanaEncountered = int.Parse(reader.ReadLine());
                                                for (int i=0; i<player.NoKatakanaEncountered; i++)
                                                        player.InfoKatakana[i] = int.Parse(reader.ReadLine());
                                                player.NoHiraganaEncountered = int.Parse(reader.ReadLine());
                                                for (int i=0; i<player.NoHiraganaEncountered; i++)
                                                        player.InfoHiragana[i] = int.Parse(reader.ReadLine());
                                                player.NoKatakanaCombEncountered = int.Parse(reader.ReadLine());
                                                for (int i=0; i<player.NoKatakanaCombEncountered; i++)
                                                        player.InfoKatakanaComb[i] = int.Parse(reader.ReadLine());
                                                player.NoHiraganaCombEncountered = int.Parse(reader.ReadLine());
                                                for (int i=0; i<player.NoHiraganaCombEncountered; i++)
                                                        player.InfoHiraganaComb[i] = int.Parse(reader.ReadLine());
                                                player.NoKanjiEncountered = int.Parse(reader.ReadLine());
                                                for (int i=0; i<player.NoKanjiEncountered; i++)
                                                {
                                                        player.InfoKanjiCore[i] = int.Parse(reader.ReadLine());
                                                        player.InfoKanjiOn[i] = int.Parse(reader.ReadLine());
                                                        player.InfoKanjiKun[i] = int.Parse(reader.ReadLine());
                                                }
                                        }
                                        else
                                        {
                                                player.NoWordsEncountered = int.Parse(reader.ReadLine());
                                                for (int i=0; i<player.NoWordsEncountered; i++)
                                                {
                                                        // Each level line is always read to keep the reader
                                                        // aligned, but kept only when its index fits within
                                                        // the current vocabulary, since a reloaded or padded
                                                        // list may be shorter than the one saved.
                                                        int level = int.Parse(reader.ReadLine());
                                                        if (i < GameContent.NoWords)
                                                                player.InfoWords[i] = level;
                                                }
                                        }

                                        // Items are restored into the new player's array using the
                                        // file's count, like flags and values.
                                        count = int.Parse(reader.ReadLine());
                                        for (int i=0; i<count; i++)
                                                player.Items[i] = int.Parse(reader.ReadLine());

                                        if (language == Lang.Japanese)
                                        {
                                                // 0 means Clueless and every other value means
                                                // KnowAllKana, read back from the (int) cast that
                                                // DoSave writes.
                                                if (int.Parse(reader.ReadLine()) == 0)
                                                        GameContent.JapaneseType = GameContent.JapaneseTyp.Clueless;
                                                else
                                                        GameContent.JapaneseType = GameContent.JapaneseTyp.KnowAllKana;
                                        }

                                        delay = int.Parse(reader.ReadLine());
        				reader.Close();
                                }
                                catch
                                {
                                        if (reader != null)
                                                reader.Close();
        				// Whatever failed (a missing line handing null to int.Parse, a malformed
        				// number, an index past an array), the reader is closed and one generic
        				// exception replaces the original.
        				throw new Exception("Not a valid China Land file.");
                                }
                        }
                        else
                        {
                                // Cancelling the file dialog closes the form the same way as a
                                // failed custom reload.
                                forcedClose = true;
                                base.Close();
                                return false;
                        }
                        return true;
                }

                /// <summary>
                /// Returns the number of the first cut-scene whose trigger matches the current map,
                /// player position and story state, or -1 if none does. Checks run in a fixed order
                /// and the first match wins. Most triggers also update a flag or value so they fire
                /// only once; cut-scene 4 changes nothing and repeats on every call while its
                /// condition holds.
                /// </summary>
                private int CheckForCutScene()
                {
                        //Cut-scene 0
                        if (mapNo == (int)Maps.Map08 && !gameFlags[1] && player.Y < 224)
                        {
                                // gameFlags[1] stops cut-scene 0 from repeating. It is saved with
                                // the other flags, so a reload does not replay it.
                                gameFlags[1] = true;
                                return 0;
                        }
                                
                        //Cut-scene 2
                        if (mapNo == (int)Maps.Map28 && gameValues[3] < 2 && player.Y > 256)
                        {
                                // Raising gameValues[3] to 2 closes this trigger; a value already
                                // at 2 or more skips it.
                                gameValues[3] = 2;
                                return 2;
                        }
                                
                        //Cut-scene 3
                        if (mapNo == (int)Maps.Map29 && gameValues[2] < 3 && !gameFlags[2] && player.X > GameNPCs[0].X - 80)
                        {
                                // Cut-scenes 3 and 4 share one trigger: on Map29, with
                                // gameValues[2] below 3, the player's X is more than 80 to the
                                // left of the first NPC's X. The first time, gameFlags[2] is unset
                                // and cut-scene 3 plays; after that, 4 plays each time. GameNPCs
                                // must hold at least one NPC on this map.
                                gameFlags[2] = true;
                                return 3;
                        }
                        else if (mapNo == (int)Maps.Map29 && gameValues[2] < 3 && gameFlags[2] && player.X > GameNPCs[0].X - 80)
                        //Cut-scene 4 (re-showing if player leaves and enters area)
                                return 4;

                        //Cut-scene 5
                        if (mapNo == (int)Maps.Map29 && gameValues[2] > 2 && !gameFlags[3] && player.X > GameNPCs[0].X - 80)
                        {
                                // Uses the same distance test once gameValues[2] exceeds 2, and
                                // gameFlags[3] limits it to one showing.
                                gameFlags[3] = true;
                                return 5;
                        }

                        //Cut-scene 6
                        if (mapNo == (int)Maps.Map49 && !gameFlags[10] && player.X < 864)
                        {
                                gameFlags[10] = true;
                                // Each cut-scene here that sets the player's state sets it to
                                // Standing, except 7, which makes the player Invisible.
                                player.State = (int)GameCharacter.Sta.Standing;
                                return 6;
                        }
                                
                        //Cut-scenes 7 to 10
                        if (mapNo == (int)Maps.Map69 && gameValues[7] == 0 && player.X < 896)
                        {
                                // gameValues[7] is a stage counter for cut-scenes 7 to 10: 0 to 1
                                // on Map69 (player hidden), 1 to 2 on Map72, 4 to 5 on Map72 with
                                // Y below 160, and 5 to 6 on Map51 with Y above 896. Nothing here
                                // moves it from 2 to 4, so stages 2 and 3 trigger nothing in this
                                // method.
                                gameValues[7] = 1;
                                player.State = (int)GameCharacter.Sta.Invisible;
                                return 7;
                        }
                        if (mapNo == (int)Maps.Map72 && gameValues[7] == 1)
                        {
                                gameValues[7] = 2;
                                player.State = (int)GameCharacter.Sta.Standing;
                                // Has no position test, so it plays on any call while on Map72 at
                                // stage 1, and makes the hidden player visible again.
                                return 8;
                        }
                        if (mapNo == (int)Maps.Map72 && gameValues[7] == 4 && player.Y < 160)
                        {
                                gameValues[7] = 5;
                                player.State = (int)GameCharacter.Sta.Standing;
                                return 9;
                        }
                        if (mapNo == (int)Maps.Map51 && gameValues[7] == 5 && player.Y > 896)
                        {
                                gameValues[7] = 6;
                                player.State = (int)GameCharacter.Sta.Standing;
                                return 10;
                        }
                        
                        // No trigger matched.
                        return -1;
                }
                #endregion
    }
}
