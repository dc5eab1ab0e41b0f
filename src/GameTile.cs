/*
 * Loads every map tile's frames from embedded bitmap resources, scales each frame to 32x32 and
 * stores the tiles in one static table, where tile number n sits at index n-1. InitialiseTiles
 * must run first, because ShowTile, AnimateTiles and TileFrame all read that static array and fail
 * while it is still null. AnimateTiles is called once per tick and moves each tile's frame index
 * forward on its own countdown. ShowTile and TileFrame then report the current frame for drawing.
 * The tile numbers written into the constructor and MaxFrameTime depend on the order of entries in
 * the file table.
 */
using System.IO;
using System.Drawing;

namespace Knuckles
{
	/// <summary>
	/// One instance holds the scaled frames of one tile, together with the animation state that
	/// AnimateTiles moves forward.
	/// </summary>
	public class GameTile
	{
		/// <summary>
		/// Shared table filled by InitialiseTiles. Index is tile number minus one.
		/// </summary>
		private static GameTile[] tiles;

		/// <summary>
		/// Equals the number of file names given for the tile. Every entry in the table lists at
		/// least one.
		/// </summary>
		private int noFrames;
		/// <summary>
		/// Kept in the range 0 to noFrames-1 by the wrap in AnimateTiles. ShowTile and TileFrame
		/// read it.
		/// </summary>
		private int curFrame;
		/// <summary>
		/// Ticks left before the next frame change. It counts down in AnimateTiles and is reloaded
		/// from MaxFrameTime.
		/// </summary>
		private int frameTime;
		private Bitmap[] frames;

		/// <summary>
		/// tileNo is the 1-based tile number. It picks the frame duration and the transparency
		/// rule, so it must match the tile's position in the table.
		/// </summary>
		public GameTile(int tileNo, string[] tileFiles)
		{
			// The first countdown uses the same length as every later one, so the first frame is
			// not shown for a shorter time.
			this.frameTime = MaxFrameTime(tileNo);
			this.noFrames = tileFiles.Length;
			this.frames = new Bitmap[noFrames];
			this.curFrame = 0;

			for(int i=0; i<noFrames; i++)
			{
				this.frames[i] = LoadFrame(tileFiles[i]);
			    // Every frame is stretched onto a fresh 32x32 canvas, whatever the size of the
			    // source bitmap, so all tiles share one cell size.
			    Bitmap newImage = new Bitmap(32, 32);
				using(Graphics gfx = Graphics.FromImage(newImage))
					gfx.DrawImage(this.frames[i], 0, 0, 32, 32);
				// The loaded bitmap is released once it has been copied, and the array slot is
				// then pointed at the scaled copy.
				this.frames[i].Dispose();
				this.frames[i] = newImage;

				// Tiles 24 to 35 are the twelve tileBorder01 files, and tile 140 is
				// tileIndoors01-10. These key out white. Tiles 114, 115, 119 and 124
				// (tileBuild01-25, -26, -30, -35) key out the colour of their top-left pixel. Tile
				// 125 (tileBuild01-36) keys out its top-right pixel. The colour is read after
				// scaling, so it comes from the 32x32 copy.
				if((tileNo >= 24 && tileNo <= 35) || tileNo == 140)
					this.frames[i].MakeTransparent(Color.White);
				else if(tileNo == 114 || tileNo == 115 || tileNo == 119 || tileNo == 124)
					this.frames[i].MakeTransparent(this.frames[i].GetPixel(0, 0));
				else if(tileNo == 125)
					this.frames[i].MakeTransparent(this.frames[i].GetPixel(this.frames[i].Width - 1, 0));
			}
		}

		/// <summary>
		/// Builds the tile table from the file list, one GameTile per entry, and loads every bitmap
		/// up front.
		/// </summary>
		public static void InitialiseTiles()
		{
			// Each inner array is one tile, and its names are the animation frames in display
			// order. Its position plus one is the tile number. Inserting or removing an entry
			// renumbers every later tile and breaks the fixed numbers in the constructor and
			// MaxFrameTime. For example, {"tileGame02", "tileGame01"} is tile 2, which alternates
			// between those two images.
			string[][] tileFiles =
			{
			   new string[]{"tileWater01", "tileWater02", "tileWater03", "tileWater04"},
			   new string[]{"tileGame02", "tileGame01"},
			   new string[]{"tileGame03", "tileGame01"},
			   new string[]{"tileGame04", "tileGame01"},
			   new string[]{"tileGame05"},
			   new string[]{"tileGame06"},
			   new string[]{"tileGame01", "tileGame02"},
			   new string[]{"tileGame01", "tileGame03"},
			   new string[]{"tileGame01", "tileGame04"},
			   new string[]{"tileRock01"},
			   new string[]{"tileRock02"},
			   new string[]{"tileRock03"},
			   new string[]{"tileRock04"},
			   new string[]{"tileRock05"},
			   new string[]{"tileRock06"},
			   new string[]{"tileBrick01"},
			   new string[]{"tileCarpet01"},
			   new string[]{"tileCarpet02"},
			   new string[]{"tileMarble01"},
			   new string[]{"tileMarble02"},
			   new string[]{"tileMarble03"},
			   new string[]{"tileMarble04"},
			   new string[]{"tileGrass01"}, 
			   new string[]{"tileBorder01-T"},
			   new string[]{"tileBorder01-B"},
			   new string[]{"tileBorder01-L"},
			   new string[]{"tileBorder01-R"},
			   new string[]{"tileBorder01-TL"},
			   new string[]{"tileBorder01-TR"},
			   new string[]{"tileBorder01-BL"},
			   new string[]{"tileBorder01-BR"},
			   new string[]{"tileBorder01-TLs"},
			   new string[]{"tileBorder01-TRs"},
			   new string[]{"tileBorder01-BLs"},
			   new string[]{"tileBorder01-BRs"},
			   new string[]{"tileBackWall01-T"},
			   new string[]{"tileBackWall01-B"},
			   new string[]{"tileGrass01-T"},
			   new string[]{"tileGrass01-B"},
			   new string[]{"tileGrass01-L"},
			   new string[]{"tileGrass01-R"},
			   new string[]{"tileGrass01-TL"},
			   new string[]{"tileGrass01-TR"},
			   new string[]{"tileGrass01-BL"},
			   new string[]{"tileGrass01-BR"},
			   new string[]{"tileWater05", "tileWater06", "tileWater07"},
			   new string[]{"tileRock07"},
			   new string[]{"tileRock07-T"},
			   new string[]{"tileRock07-B"},
			   new string[]{"tileRock07-L"},
			   new string[]{"tileRock07-R"},
			   new string[]{"tileRock07-TL"},
			   new string[]{"tileRock07-TR"},
			   new string[]{"tileRock07-BL"},
			   new string[]{"tileRock07-BR"},
			   new string[]{"tileRock07-Border-T"},
			   new string[]{"tileRock07-Border-B"},
			   new string[]{"tileRock07-Border-L"},
			   new string[]{"tileRock07-Border-R"},
			   new string[]{"tileRock07-Border-TL"},
			   new string[]{"tileRock07-Border-TR"},
			   new string[]{"tileRock07-Border-BL"},
			   new string[]{"tileRock07-Border-BR"},
			   new string[]{"tileGrass02"},
			   new string[]{"tileGrass02-T"},
			   new string[]{"tileGrass02-B"},
			   new string[]{"tileGrass02-L"},
			   new string[]{"tileGrass02-R"},
			   new string[]{"tileGrass02-TL"},
			   new string[]{"tileGrass02-TR"},
			   new string[]{"tileGrass02-BL"},
			   new string[]{"tileGrass02-BR"},
			   new string[]{"tileGrass02-Border-T"},
			   new string[]{"tileGrass02-Border-B"},
			   new string[]{"tileGrass02-Border-L"},
			   new string[]{"tileGrass02-Border-R"},
			   new string[]{"tileGrass02-Border-TL"},
			   new string[]{"tileGrass02-Border-TR"},
			   new string[]{"tileGrass02-Border-BL"},
			   new string[]{"tileGrass02-Border-BR"},
			   new string[]{"tileSand01"},
			   new string[]{"tileSand01-Border-T"},
			   new string[]{"tileSand01-Border-B"},
			   new string[]{"tileSand01-Border-L"},
			   new string[]{"tileSand01-Border-R"},
			   new string[]{"tileSand01-Border-TL"},
			   new string[]{"tileSand01-Border-TR"},
			   new string[]{"tileSand01-Border-BL"},
			   new string[]{"tileSand01-Border-BR"},
			   new string[]{"tileBuild01-01"}, 
			   new string[]{"tileBuild01-02"}, 
			   new string[]{"tileBuild01-03"}, 
			   new string[]{"tileBuild01-04"}, 
			   new string[]{"tileBuild01-05"}, 
			   new string[]{"tileBuild01-06"}, 
			   new string[]{"tileBuild01-07"}, 
			   new string[]{"tileBuild01-08"}, 
			   new string[]{"tileBuild01-09"}, 
			   new string[]{"tileBuild01-10"}, 
			   new string[]{"tileBuild01-11"}, 
			   new string[]{"tileBuild01-12"}, 
			   new string[]{"tileBuild01-13"}, 
			   new string[]{"tileBuild01-14"}, 
			   new string[]{"tileBuild01-15"}, 
			   new string[]{"tileBuild01-16"}, 
			   new string[]{"tileBuild01-17"}, 
			   new string[]{"tileBuild01-18"}, 
			   new string[]{"tileBuild01-19"}, 
			   new string[]{"tileBuild01-20"}, 
			   new string[]{"tileBuild01-21"}, 
			   new string[]{"tileBuild01-22"}, 
			   new string[]{"tileBuild01-23"}, 
			   new string[]{"tileBuild01-24"}, 
			   new string[]{"tileBuild01-25"}, 
			   new string[]{"tileBuild01-26"}, 
			   new string[]{"tileBuild01-27"}, 
			   new string[]{"tileBuild01-28"}, 
			   new string[]{"tileBuild01-29"}, 
			   new string[]{"tileBuild01-30"}, 
			   new string[]{"tileBuild01-31"}, 
			   new string[]{"tileBuild01-32"}, 
			   new string[]{"tileBuild01-33"}, 
			   new string[]{"tileBuild01-34"}, 
			   new string[]{"tileBuild01-35"}, 
			   new string[]{"tileBuild01-36"}, 
			   new string[]{"tileBuild01-37"}, 
			   new string[]{"tileBuild01-38"}, 
			   new string[]{"tileBuild01-39"}, 
			   new string[]{"tileBuild01-40"}, 
			   new string[]{"tileBuild01-41"}, 
			   new string[]{"tileIndoors01-01"}, 
			   new string[]{"tileIndoors01-02"}, 
			   new string[]{"tileIndoors01-03"}, 
			   new string[]{"tileIndoors01-04"}, 
			   new string[]{"tileIndoors01-05"}, 
			   new string[]{"tileIndoors01-06"}, 
			   new string[]{"tileIndoors01-07"}, 
			   new string[]{"tileIndoors01-08"}, 
			   new string[]{"tileIndoors01-09"}, 
			   new string[]{"tileIndoors01-10"}, 
			   new string[]{"tileIndoors01-11"}, 
			   new string[]{"tileIndoors01-12"}, 
			   new string[]{"tileIndoors01-13"}, 
			   new string[]{"tileIndoors01-14"}, 
			   new string[]{"tileIndoors01-15"}, 
			   new string[]{"tileIndoors01-16"}, 
			   new string[]{"tileIndoors01-17"}, 
			   new string[]{"tileIndoors01-18"}, 
			   new string[]{"tileIndoors01-19"}, 
			   new string[]{"tileIndoors01-20"}, 
			   new string[]{"tileIndoors01-21"}, 
			   new string[]{"tileIndoors01-22"}, 
			   new string[]{"tileIndoors01-23"}, 
			   new string[]{"tileIndoors01-24"}, 
			   new string[]{"tileIndoors01-25"}, 
			   new string[]{"tileDungeon-01"}, 
			   new string[]{"tileDungeon-02"}, 
			   new string[]{"tileDungeon-03"}, 
			   new string[]{"tileDungeon-04"}, 
			   new string[]{"tileDungeon-05"}, 
			   new string[]{"tileDungeon-06"}, 
			   new string[]{"tileDungeon-07", "tileDungeon-08"}, 
			   new string[]{"tileDungeon01-01"}, 
			   new string[]{"tileDungeon01-02"}, 
			   new string[]{"tileDungeon01-03"}, 
			   new string[]{"tileDungeon01"}, 
			   new string[]{"tileDungeon01-T"}, 
			   new string[]{"tileDungeon01-B"}, 
			   new string[]{"tileDungeon01-L"}, 
			   new string[]{"tileDungeon01-R"}, 
			   new string[]{"tileDungeon01-TL"}, 
			   new string[]{"tileDungeon01-TR"}, 
			   new string[]{"tileDungeon01-BL"}, 
			   new string[]{"tileDungeon01-BR"}, 
			   new string[]{"tileDungeon02-01"}, 
			   new string[]{"tileDungeon02-02"}, 
			   new string[]{"tileDungeon02-03"}, 
			   new string[]{"tileDungeon02"}, 
			   new string[]{"tileDungeon02-T"}, 
			   new string[]{"tileDungeon02-B"}, 
			   new string[]{"tileDungeon02-L"}, 
			   new string[]{"tileDungeon02-R"}, 
			   new string[]{"tileDungeon02-TL"}, 
			   new string[]{"tileDungeon02-TR"}, 
			   new string[]{"tileDungeon02-BL"}, 
			   new string[]{"tileDungeon02-BR"}, 
			   new string[]{"tileDungeon03-01"}, 
			   new string[]{"tileDungeon03-02"}, 
			   new string[]{"tileDungeon03"}, 
			   new string[]{"tileDungeon03-T"}, 
			   new string[]{"tileDungeon03-B"}, 
			   new string[]{"tileDungeon03-L"}, 
			   new string[]{"tileDungeon03-R"}, 
			   new string[]{"tileDungeon03-TL"}, 
			   new string[]{"tileDungeon03-TR"}, 
			   new string[]{"tileDungeon03-BL"}, 
			   new string[]{"tileDungeon03-BR"}, 
			   new string[]{"tileDungeon03-Border-T"}, 
			   new string[]{"tileDungeon03-Border-B"}, 
			   new string[]{"tileDungeon03-Border-L"}, 
			   new string[]{"tileDungeon03-Border-R"}, 
			   new string[]{"tileDungeon03-Border-TL"}, 
			   new string[]{"tileDungeon03-Border-TR"}, 
			   new string[]{"tileDungeon03-Border-BL"}, 
			   new string[]{"tileDungeon03-Border-BR"}, 
			   new string[]{"tileDungeon03-Border-TLC"}, 
			   new string[]{"tileDungeon03-Border-TRC"}, 
			   new string[]{"tileDungeon03-Border-BLC"}, 
			   new string[]{"tileDungeon03-Border-BRC"}, 
			   new string[]{"city-path01"}, 
			   new string[]{"city-path01-01"}, 
			   new string[]{"city-path01-02"}, 
			   new string[]{"city-path01-03"}, 
			   new string[]{"city-path01-04"}, 
			   new string[]{"city-path01-05"}, 
			   new string[]{"city-path01-06"}, 
			   new string[]{"city-path01-07"}, 
			   new string[]{"city-path01-08"}, 
			   new string[]{"city-path01-09"}, 
			   new string[]{"city-path01-10"}, 
			   new string[]{"city-path01-11"}, 
			   new string[]{"city-path01-12"}, 
			   new string[]{"city-roof01-01"}, 
			   new string[]{"city-roof01-02"}, 
			   new string[]{"city-roof01-03"}, 
			   new string[]{"city-roof01-04"}, 
			   new string[]{"city-roof01-05"}, 
			   new string[]{"city-roof01-06"}, 
			   new string[]{"city-roof01-07"}, 
			   new string[]{"city-roof01-08"}, 
			   new string[]{"city-roof01-09"}, 
			   new string[]{"city-roof01-10"}, 
			   new string[]{"city-roof01-11"}, 
			   new string[]{"city-roof01-12"}, 
			   new string[]{"city-roof01-13"}, 
			   new string[]{"city-roof01-14"}, 
			   new string[]{"city-roof01-15"}, 
			   new string[]{"city-roof01-16"}, 
			   new string[]{"city-roof01-17"}, 
			   new string[]{"city-roof01-18"}, 
			   new string[]{"city-roof01-19"}, 
			   new string[]{"city-roof01-20"}, 
			   new string[]{"city-roof01-21"}, 
			   new string[]{"city-roof01-22"}, 
			   new string[]{"city-roof01-23"}, 
			   new string[]{"city-roof01-24"}, 
			   new string[]{"city-house01-01"}, 
			   new string[]{"city-house01-02"}, 
			   new string[]{"city-house01-03"}, 
			   new string[]{"city-house01-04"}, 
			   new string[]{"city-house01-05"}, 
			   new string[]{"city-house01-06"}, 
			   new string[]{"city-house01-07"}, 
			   new string[]{"city-house01-08"}, 
			   new string[]{"city-house01-09"}, 
			   new string[]{"city-house01-10"}, 
			   new string[]{"city-house01-11"}, 
			   new string[]{"city-house01-12"}, 
			   new string[]{"city-roof02-01"}, 
			   new string[]{"city-roof02-02"}, 
			   new string[]{"city-roof02-03"}, 
			   new string[]{"city-roof02-04"}, 
			   new string[]{"city-roof02-05"}, 
			   new string[]{"city-roof02-06"}, 
			   new string[]{"city-roof02-07"}, 
			   new string[]{"city-roof02-08"}, 
			   new string[]{"city-roof03-01"}, 
			   new string[]{"city-roof03-02"}, 
			   new string[]{"city-roof03-03"}, 
			   new string[]{"city-steps01"}, 
			   new string[]{"city-steps02"}
			};

			int noTiles, i;
			noTiles = tileFiles.Length;
			// The array is sized from the file table, so the number of valid tiles is set only by
			// that list.
			tiles = new GameTile[noTiles];
			for(i=0; i<noTiles; i++)
			{
				// i+1 turns the array index into the 1-based tile number that the constructor
				// expects.
				tiles[i] = new GameTile(i+1, tileFiles[i]);
			}
		}

		/// <summary>
		/// Returns the stored frame object itself, so every caller shares one Bitmap per frame and
		/// none should dispose it. A tile number of 0 or below, or above the count, gives null
		/// rather than an exception.
		/// </summary>
		public static Bitmap ShowTile(int tileNo)
		{
			int noTiles = tiles.Length;
			if(tileNo > 0 && tileNo <= noTiles)
			{
				// Converts the 1-based tile number to the array index.
				tileNo--;
				return tiles[tileNo].frames[tiles[tileNo].curFrame];
			}

            return null;
		}

		/// <summary>
		/// Moves every tile one tick forward, static tiles included. A one-frame tile wraps from 1
		/// back to 0 and so always shows frame 0. For example, tile 1 has four frames held 7 ticks
		/// each, so a full cycle takes 28 calls.
		/// </summary>
		public static void AnimateTiles()
		{
			int noTiles = tiles.Length;

			for(int i=0; i<noTiles; i++)
			{
				tiles[i].frameTime--;
				// The check is for exact equality. This works because every countdown starts at 7
				// or more and is reloaded right after it reaches zero.
				if(tiles[i].frameTime == 0)
				{
					tiles[i].curFrame++;

					// Wraps back to the first frame once the index passes the last one.
					if(tiles[i].curFrame == tiles[i].noFrames)
						tiles[i].curFrame = 0;

					// i+1 turns the index back into the tile number, so the tile gets its own
					// frame duration.
					tiles[i].frameTime = MaxFrameTime(i + 1);
				}
			}
		}

		/// <summary>
		/// Reads the resource "Knuckles.&lt;filename&gt;.bmp" from this assembly. A GDI+ bitmap
		/// made from a stream needs that stream kept open, so the loaded image is copied into a new
		/// Bitmap. The copy is returned, and both the stream and the first bitmap are disposed.
		/// </summary>
		private static Bitmap LoadFrame(string filename)
		{
			using (Stream stream = typeof(GameTile).Assembly.GetManifestResourceStream("Knuckles." + filename + ".bmp"))
			using (Bitmap loaded = new Bitmap(stream))
				return new Bitmap(loaded);
		}

		/// <summary>
		/// Gives the number of AnimateTiles calls that each frame of a tile stays visible. Tile 3
		/// holds each frame for 30 ticks, tile 46 (tileWater05 to 07) for 8, and any unlisted tile
		/// for 10.
		/// </summary>
		private static int MaxFrameTime(int tileNo)
		{
			switch(tileNo)
			{
				case 1:
					return 7;
				case 2:
					return 15;
				case 3:
					return 30;
				case 4:
					return 10;
				case 7:
					return 15;
				case 8:
					return 30;
				case 9:
					return 10;
				case 46:
					return 8;
				default:
					return 10;
			}
		}

		/// <summary>
		/// Gives the same frame index that ShowTile uses. There is no range check here, so a tile
		/// number outside 1 to the tile count throws IndexOutOfRangeException.
		/// </summary>
		public static int TileFrame(int tileNo)
		{
			return tiles[tileNo - 1].curFrame;
		}
	}
}
