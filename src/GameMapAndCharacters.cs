/*
 * Builds the tile grids and backgrounds of numbered maps, draws the part of a map around a pixel
 * position onto a canvas, and classifies the tile under a pixel position. OriginalMap builds
 * almost every grid through Room, which lays a ring of wall tile 1 around a floor and then places
 * openings and exit tiles. TileType reads any grid as [row, column] and treats positions off the
 * grid as tile 0, which is a Block. The map number can change what a tile means. GameNPC and
 * GamePlayer add screen placement to GameCharacter, and an NPC is placed relative to the player's
 * screen position. The player also keeps counts of the words, kana and kanji met so far, plus one
 * progress array per kind, which the Learnt and GetUnlearnt methods read together.
 */
using System.Drawing;
using System.Reflection;

namespace Knuckles
{
	public partial class GameMap
	{
		/// <summary>
		/// The kinds of tile TileType can report. Several tile numbers map to the same kind, and
		/// the kind for a tile number can differ from map to map.
		/// </summary>
		public enum TileTyp
		{
			/// <summary>
			/// Returned for unlisted tiles, and for frame-dependent tiles in their harmless frame,
			/// except on maps 19, 42, 47, 64, 66 and 72. Also returned for the battle tile group on
			/// maps 8, 28, 29, 68 and 69.
			/// </summary>
			Nothing,
			/// <summary>
			/// Returned for walls, for any position off the grid or at a negative coordinate, and
			/// for exit tiles that are not on the outer ring on maps 19, 42, 47, 64 and 66.
			/// </summary>
			Block,
			GameOver,
			GameStartEnd,
			Teleport,
			Battle
		}

		/// <summary>
		/// The tile grid of a map, indexed [row, column]: its size, floor tile and exit cells.
		/// </summary>
		public static int[,] OriginalMap(int mapNo)
		{
			// Any map number without a case gets an 8 by 8 walled room with tile 23 inside, no
			// exits and no openings.
			switch (mapNo)
			{
				// Pairs are column, row. Here the grid has 35 rows of 40 columns, and the first
				// pair (6, 25) puts exit tile 113 at row 25, column 6.
				case 1: return Room(40, 35, 23, new int[] {6, 25, 7, 25, 24, 29, 25, 29, 26, 22, 27, 22, 30, 31, 31, 31, 35, 2, 36, 2});
				case 2: return Room(8, 9, 23, new int[] {4, 8});
				case 3: return Room(8, 11, 23, new int[] {6, 10});
				// The opening pair (0, 8) turns the wall cell at column 0, row 8 into floor, next
				// to the exit at column 0, row 9.
				case 4: return Room(8, 11, 23, new int[] {0, 9}, 0, 8);
				case 5: return Room(8, 14, 15, new int[] {2, 7, 4, 13}, 3, 13);
				case 6: return Room(22, 35, 15, new int[] {2, 4, 2, 34, 21, 1, 21, 8}, 1, 34);
				case 7: return Room(16, 14, 15, new int[] {2, 0, 14, 13}, 1, 0, 13, 13);
				case 8: return Room(18, 11, 15, new int[] {2, 1, 2, 9, 16, 10}, 15, 10);
				case 9: return Room(29, 12, 15, new int[] {2, 11, 27, 0}, 1, 11, 26, 0);
				case 10: return Room(23, 22, 15, new int[] {5, 21, 21, 0}, 20, 0);
				case 11: return Room(16, 13, 15, new int[] {1, 0, 14, 12}, 13, 12);
				case 12: return Room(85, 40, 23, new int[] {20, 16, 21, 16, 24, 7, 24, 24, 25, 7, 25, 24, 29, 15, 30, 15, 30, 32, 31, 32, 32, 6, 33, 6, 73, 9, 74, 9, 77, 30, 78, 17, 78, 30, 79, 17});
				case 13: return Room(8, 9, 23, new int[] {4, 8});
				case 14: return Room(8, 11, 23, new int[] {4, 10});
				case 15: return Room(8, 10, 23, new int[] {2, 9});
				case 16: return Room(8, 10, 23, new int[] {4, 9});
				case 17: return Room(8, 14, 15, new int[] {2, 13, 5, 0}, 1, 13);
				case 18: return Room(28, 23, 15, new int[] {0, 21, 27, 9}, 0, 20);
				// The openings put floor into the top wall at columns 1 to 3 and into the bottom
				// wall (row 9 of 10) at column 28, beside the exits at column 0 and column 29.
				case 19: return Room(31, 10, 5, new int[] {0, 1, 29, 9}, 1, 0, 2, 0, 3, 0, 28, 9);
				case 20: return Room(8, 9, 15, new int[] {2, 5}, 1, 0, 2, 0, 3, 0);
				case 21: return Room(8, 9, 23, new int[] {2, 8});
				case 22: return Room(8, 11, 23, new int[] {4, 10});
				case 23: return Room(8, 10, 23, new int[] {2, 9, 3, 3});
				case 24: return Room(13, 16, 15, new int[] {0, 7, 1, 7, 7, 0, 7, 15, 12, 8});
				case 25: return Room(13, 16, 15, new int[] {0, 7, 1, 7, 7, 0, 7, 15, 12, 8});
				case 26: return Room(13, 16, 15, new int[] {0, 7, 1, 7, 7, 0, 7, 15, 12, 8});
				case 27: return Room(8, 16, 15, new int[] {1, 0, 1, 15, 7, 8}, 0, 1);
				case 28: return Room(20, 14, 15, new int[] {2, 1, 19, 3});
				case 29: return Room(45, 32, 15, new int[] {12, 31, 2, 6, 30, 4, 31, 4, 37, 25, 38, 25, 39, 18, 40, 7, 40, 18, 41, 7}, 11, 31);
				case 30: return Room(8, 9, 23, new int[] {3, 8});
				case 31: return Room(8, 11, 23, new int[] {4, 10});
				case 32: return Room(8, 10, 23, new int[] {2, 9});
				case 33: return Room(8, 10, 23, new int[] {2, 9});
				case 34: return Room(20, 17, 15, new int[] {18, 0}, 17, 0);
				// An empty exit array and no openings give a closed room with only wall and floor.
				case 35: return Room(30, 34, 15, new int[0]);
				case 36: return Room(30, 29, 15, new int[0]);
				case 37: return Room(30, 29, 15, new int[0]);
				case 38:
					// The side strips reach only the rows that the shifts into map 39 land on.
					int[,] map38 = Room(30, 29, 15, new int[0]);
					// Rows 1 to 17 turn columns 1 to 7 into wall tile 1, so floor in those rows
					// runs only from column 8 to column 27. Row 18 and the rows below keep the
					// full floor width.
					for (int row = 1; row < 18; row++)
					{
						for (int column = 1; column < 8; column++)
							map38[row, column] = 1;
						map38[row, 28] = 1;
					}
					return map38;
				case 39: return Room(30, 17, 15, new int[] {23, 16}, 22, 16);
				case 40: return Room(58, 44, 23, new int[] {8, 7, 9, 7, 11, 28, 12, 28, 27, 22, 28, 22, 32, 22, 33, 22});
				case 41: return Room(15, 11, 23, new int[] {2, 10, 3, 10, 10, 10, 11, 10});
				case 42: return Room(39, 9, 5, new int[] {2, 8, 11, 0, 38, 1}, 1, 8, 10, 0);
				case 43: return Room(18, 47, 15, new int[] {2, 0, 8, 46}, 1, 0, 7, 46);
				case 44: return Room(18, 22, 15, new int[] {2, 6, 2, 14, 16, 21}, 15, 21);
				case 45: return Room(21, 21, 15, new int[] {2, 12, 19, 1, 19, 20}, 18, 20);
				case 46: return Room(67, 8, 15, new int[] {2, 1, 2, 7, 66, 5}, 1, 7);
				case 47: return Room(21, 11, 5, new int[] {19, 0}, 18, 0);
				case 48: return Room(21, 11, 15, new int[] {19, 10}, 18, 10);
				case 49: return Room(34, 8, 23, new int[] {7, 7, 8, 7, 30, 7, 31, 7}, 9, 7, 10, 0, 11, 0, 12, 0, 13, 0);
				case 50: return Room(22, 8, 15, new int[] {2, 1, 21, 2});
				// The openings (0, 0), (1, 0) and (9, 75) put floor into the top-left corner and
				// the bottom wall. Map 72 reuses the same size and openings with a different set
				// of exits.
				case 51: return Room(51, 76, 23, new int[] {5, 6, 5, 37, 6, 6, 6, 16, 6, 37, 7, 16, 7, 75, 8, 56, 8, 75, 9, 56, 12, 47, 13, 47, 16, 10, 16, 37, 16, 50, 17, 10, 17, 37, 17, 50, 19, 21, 20, 21, 22, 40, 23, 40, 25, 30, 25, 49, 26, 30, 26, 49, 34, 49, 35, 49, 41, 35, 42, 35, 44, 72, 45, 72}, 0, 0, 1, 0, 9, 75);
				case 52: return Room(8, 9, 23, new int[] {3, 8});
				case 53: return Room(12, 11, 23, new int[] {8, 10});
				case 54: return Room(8, 10, 23, new int[] {3, 9});
				case 55: return Room(8, 10, 23, new int[] {3, 9});
				case 56: return Room(8, 10, 23, new int[] {3, 9});
				case 57: return Room(8, 10, 23, new int[] {3, 9});
				case 58: return Room(8, 10, 23, new int[] {3, 9});
				case 59: return Room(8, 10, 23, new int[] {1, 9});
				case 60: return Room(8, 10, 23, new int[] {4, 9});
				case 61: return Room(8, 10, 23, new int[] {4, 9});
				case 62: return Room(8, 10, 23, new int[] {1, 9});
				case 63: return Room(8, 9, 23, new int[] {3, 8});
				case 64: return Room(55, 23, 5, new int[] {53, 22}, 52, 22);
				case 65: return Room(8, 24, 15, new int[] {5, 0, 5, 23}, 4, 0, 4, 23);
				case 66: return Room(54, 23, 5, new int[] {0, 1, 18, 0}, 17, 0, 20, 0, 21, 0, 22, 0);
				case 67: return Room(8, 8, 23, new int[] {5, 3});
				case 68: return Room(27, 22, 15, new int[] {2, 1, 13, 20, 14, 20, 22, 19, 23, 19, 26, 2}, 14, 21);
				case 69: return Room(33, 8, 15, new int[] {32, 2});
				case 70: return Room(8, 9, 23, new int[] {3, 8});
				case 71: return Room(8, 11, 23, new int[] {5, 10});
				case 72: return Room(51, 76, 23, new int[] {7, 75, 8, 75, 34, 49, 35, 49, 41, 35, 42, 35, 43, 36, 44, 14, 45, 14}, 0, 0, 1, 0, 9, 75);
				case 73: return Room(100, 45, 23, new int[] {8, 7, 9, 7, 11, 28, 12, 28, 27, 22, 28, 22, 32, 22, 33, 22, 91, 35, 92, 28, 92, 35, 93, 28});
				case 74: return Room(8, 9, 23, new int[] {3, 8});
				case 75: return Room(8, 11, 23, new int[] {4, 10});
				default: return Room(8, 8, 23, new int[0]);
			}
		}

		/// <summary>
		/// A map of width by height tiles: a ring of wall (tile 1) round the edge and floor inside,
		/// with exit tiles (113) at the exits' column, row pairs and floor at the openings' ones.
		/// </summary>
		private static int[,] Room(int width, int height, int floor, int[] exits, params int[] openings)
		{
			// The array is sized [height, width], so every pair from exits and openings is written
			// with its second value as the row.
			int[,] map = new int[height, width];
			for (int row = 0; row < height; row++)
				for (int column = 0; column < width; column++)
					map[row, column] = (row == 0 || column == 0 || row == height - 1 || column == width - 1) ? 1 : floor;
			// Both arrays must hold whole column, row pairs that lie inside the grid, or the
			// indexing throws IndexOutOfRangeException.
			for (int i = 0; i < openings.Length; i += 2)
				map[openings[i + 1], openings[i]] = floor;
			// Exits are written after openings, so a cell named in both ends up as exit tile 113.
			for (int i = 0; i < exits.Length; i += 2)
				map[exits[i + 1], exits[i]] = 113;
			return map;
		}

		/// <summary>
		/// Gives the background image name for a map, or null for maps that have none.
		/// </summary>
		public static string OriginalBG(int mapNo)
		{
			switch (mapNo)
			{
				case 1:
				case 12:
				case 40:
				case 49:
				case 51:
				case 72:
				case 73:
					// Next(6) yields 0 to 5, so the name is one of six, such as "bgSky03.png". A
					// new pick is made on every call.
					return "bgSky0" + Game.Rnd.Next(6) + ".png";
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
				case 17:
				case 18:
				case 19:
				case 20:
					return "tileDungeon-07.bmp";
				case 24:
				case 25:
				case 26:
				case 27:
				case 28:
				case 29:
				case 34:
				case 35:
				case 36:
				case 37:
				case 38:
				case 39:
				case 42:
				case 43:
				case 44:
				case 45:
				case 46:
				case 47:
				case 48:
				case 50:
					return "tileDungeon02.bmp";
				case 64:
				case 65:
				case 66:
				case 68:
				case 69:
					return "tileDungeon03.bmp";
				default:
					// All other maps, including every map number without a case, have no
					// background name.
					return null;
			}
		}

		public int MapNo
		{
			get { return mapNo; }
		}

		public Bitmap Background
		{
			get { return background; }
		}

		public void Draw(int x, int y, int tileWidth, int tileHeight,
			int screenWidth, int screenHeight, Bitmap canvas)
		{
			// Four extra tiles are added beyond the screen's width in tiles, two on each side. For
			// example, a screen 640 wide with 32-pixel tiles gives 24 columns.
			int noVisibleColumns = screenWidth / tileWidth + 4;
			int noVisibleRows = screenHeight / tileHeight + 4;
			// This starts the range half the visible count left of the tile under x. For example,
			// x = 400 gives 12 - 12 = column 0, and columnEnd is 23.
			int column = x / tileWidth - noVisibleColumns / 2;
			int row = y / tileHeight - noVisibleRows / 2;
			int columnEnd = column + noVisibleColumns - 1;
			int rowEnd = row + noVisibleRows - 1;

			// The first row and column are clamped to 0, and the ends are clamped to the width and
			// height fields. Because the loops stop before the end values, n and m stay below
			// those limits.
			if (column < 0)
			{
				column = 0;
			}

			if (row < 0)
			{
				row = 0;
			}

			if (columnEnd > width)
			{
				columnEnd = width;
			}

			if (rowEnd > height)
			{
				rowEnd = height;
			}

			// This offset puts map pixel x at the centre of the screen. With x = 400, column 0 and
			// a screen 640 wide, the offset is 320 - 400 = -80, so pixel 400 lands at -80 + 400 =
			// 320.
			int screenXOff = screenWidth / 2 - (x - column * tileWidth);
			int screenYOff = screenHeight / 2 - (y - row * tileHeight);

			// The Graphics object is disposed when drawing ends, and the tiles are drawn straight
			// onto the caller's canvas bitmap.
			using (Graphics g = Graphics.FromImage(canvas))
			{
				for (int m = row; m < rowEnd; m++)
				{

					for (int n = column; n < columnEnd; n++)
					{
						Bitmap tile = GameTile.ShowTile(Map[m, n]);

						// A tile number for which ShowTile gives null is left undrawn, so whatever
						// is already on the canvas shows through.
						if (tile != null)
						{
							g.DrawImageUnscaled(
								tile,
								screenXOff + (n - column) * tileWidth,
								screenYOff + (m - row) * tileHeight
							);
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns a pixel position into a tile kind by integer division into a column and row of the
		/// given grid. Because the result depends on mapNo, the same grid can give different kinds
		/// on different maps.
		/// </summary>
		public static TileTyp TileType(int x, int y, int tileWidth, int tileHeight, int[,] map, int mapNo)
		{
			int column = x / tileWidth;
			int row = y / tileHeight;
			int mapElement;
			// Integer division truncates toward zero, so x = -5 with 32-pixel tiles would give
			// column 0. This check stops negative coordinates from reading a real tile and treats
			// them as tile 0.
			if ((x < 0) || (y < 0))
			{
				mapElement = 0;
			}
			else if ((row >= 0) && (row < map.GetLength(0)) && (column >= 0) && (column < map.GetLength(1)))
			{
				// Only cells inside the grid are read. Anything beyond its edges also becomes tile
				// 0, which the switch treats as a Block.
				mapElement = map[row, column];
			}
			else
			{
				mapElement = 0;
			}

			switch (mapElement)
			{
				// Wall tile 1 from Room and the off-grid value 0 are both in this group.
				case 0:
				case 1:
				case 24:
				case 25:
				case 26:
				case 27:
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
				case 33:
				case 34:
				case 35:
				case 36:
				case 46:
				case 90:
				case 91:
				case 92:
				case 93:
				case 94:
				case 95:
				case 96:
				case 97:
				case 98:
				case 99:
				case 100:
				case 101:
				case 102:
				case 103:
				case 104:
				case 105:
				case 106:
				case 107:
				case 108:
				case 109:
				case 110:
				case 111:
				case 112:
				case 114:
				case 115:
				case 116:
				case 117:
				case 118:
				case 119:
				case 120:
				case 121:
				case 122:
				case 123:
				case 124:
				case 125:
				case 126:
				case 127:
				case 128:
				case 129:
				case 130:
				case 133:
				case 134:
				case 135:
				case 136:
				case 137:
				case 138:
				case 139:
				case 140:
				case 141:
				case 142:
				case 143:
				case 144:
				case 145:
				case 146:
				case 147:
				case 148:
				case 149:
				case 150:
				case 151:
				case 152:
				case 153:
				case 154:
				case 155:
				case 162:
				case 163:
				case 164:
				case 175:
				case 176:
				case 187:
				case 188:
				case 211:
				case 212:
				case 213:
				case 214:
				case 215:
				case 216:
				case 217:
				case 218:
				case 219:
				case 220:
				case 221:
				case 222:
				case 223:
				case 224:
				case 225:
				case 226:
				case 227:
				case 228:
				case 229:
				case 230:
				case 231:
				case 232:
				case 233:
				case 234:
				case 235:
				case 236:
				case 237:
				case 238:
				case 239:
				case 240:
				case 241:
				case 242:
				case 243:
				case 244:
				case 245:
				case 246:
				case 247:
				case 248:
				case 249:
				case 250:
				case 251:
				case 252:
				case 253:
				case 254:
				case 255:
				case 256:
				case 257:
				case 258:
				case 259:
				case 260:
				case 261:
				case 262:
				case 263:
				case 264:
				case 265:
				case 266:
				case 267:
				case 268:
				case 269:
				case 270:
				case 271:
					return TileTyp.Block;
				case 2:
				case 3:
				case 4:
					// Tiles 2 to 4 end the game only while TileFrame gives 1. In any other frame,
					// the break sends them to the map-based check after the switch.
					if (GameTile.TileFrame(mapElement) == 1)
					{
						return TileTyp.GameOver;
					}
					else
					{
						break;
					}

				case 6:
					return TileTyp.GameStartEnd;
				case 7:
				case 8:
				case 9:
					// Tiles 7 to 9 work the other way round and end the game only in frame 0.
					if (GameTile.TileFrame(mapElement) == 0)
					{
						return TileTyp.GameOver;
					}
					else
					{
						break;
					}

				// Floor tile 15 from Room is in this group. So the floor of every map built with
				// 15 gives Battle, except on the five maps named below, where it gives Nothing.
				case 15:
				case 156:
				case 157:
				case 165:
				case 166:
				case 167:
				case 168:
				case 169:
				case 170:
				case 171:
				case 172:
				case 173:
				case 174:
				case 177:
				case 178:
				case 179:
				case 180:
				case 181:
				case 182:
				case 183:
				case 184:
				case 185:
				case 186:
				case 189:
				case 190:
				case 191:
				case 192:
				case 193:
				case 194:
				case 195:
				case 196:
				case 197:
				case 198:
				case 199:
				case 200:
				case 201:
				case 202:
				case 203:
				case 204:
				case 205:
				case 206:
				case 207:
				case 208:
				case 209:
					if ((mapNo == 8) || (mapNo == 28) || (mapNo == 29) || (mapNo == 68) || (mapNo == 69))
					{
						return TileTyp.Nothing;
					}
					else
					{
						return TileTyp.Battle;
					}
				case -1:
				case 113:
				case 158:
				case 159:
				case 160:
				case 161:
					// On these five maps only exit tiles on the outer ring teleport. For example,
					// map 42's exit at column 11, row 0 lies on the top row, so it gives Teleport,
					// while an exit tile inside the ring would give Block.
					if ((mapNo == 19) || (mapNo == 42) || (mapNo == 47) || (mapNo == 64) || (mapNo == 66))
					{
						if ((row > 0) && (row < map.GetLength(0) - 1) && (column > 0) && (column < map.GetLength(1) - 1))
						{
							return TileTyp.Block;
						}
					}
					return TileTyp.Teleport;
			}

			// Any tile not handled by the switch reaches this check, such as floor 5 or 23, or a
			// frame-dependent tile in its harmless frame. For example, map 72 uses floor 23, so
			// its floor gives Battle here.
			if ((mapNo == 19) || (mapNo == 42) || (mapNo == 47) || (mapNo == 64) || (mapNo == 66) ||(mapNo == 72))
			{
				return TileTyp.Battle;
			}
			else
			{
				return TileTyp.Nothing;
			}
		}

		private static Bitmap LoadFrame(string filename)
		{
			// Reads the embedded resource named "Knuckles." plus the file name from the running
			// assembly. If no resource has that name, the stream is null and the Bitmap
			// constructor throws.
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("Knuckles." + filename));
		}
	}

	/// <summary>
	/// A non-player character whose screen position follows from its map offset to the player, and
	/// which starts with a movement letter string chosen by its type.
	/// </summary>
	public class GameNPC : GameCharacter
	{
		public const int MOVEMENT_CHANGE_CHANCE = 10;

		private int flag;
		private string movementString;

		public GameNPC(int x, int y, Typ type, Sta state, Dir direction)
			: base(x, y, type, state, direction)
		{
			// The movement string depends on the type that the base constructor has already
			// stored.
			movementString = InitialMovementString();
			flag = 0;
		}

		public void CalcScreenX(int playerX, int playerScreenX, int playerRectangleWidth, int playerFrameWidth, int screenWidth)
		{
			int frameWidth;
			if (state != (int)Sta.Invisible)
			{
				frameWidth = Show().Width;
			}
			else
			{
				frameWidth = 0;
			}

			// Centres the NPC frame on its collision rectangle, measured from the player's screen
			// position. An invisible NPC uses frame width 0, so Show() is not called for it.
			screenX = playerScreenX + (x - playerX) + (playerFrameWidth - playerRectangleWidth) / 2 - (frameWidth - rectangle.Width) / 2;

			// A frame whose right edge is left of the screen, or whose left edge lies more than
			// one frame width past the right edge, gets screenX -9999. For example, a frame 32
			// wide at -40 ends at -8, so it is moved to -9999.
			if ((screenX + frameWidth < 0) || (screenX - frameWidth > screenWidth))
			{
				screenX = -9999;
			}
		}

		public void CalcScreenY(int playerY, int playerScreenY, int playerRectangleHeight, int playerFrameHeight, int screenHeight)
		{
			int frameHeight;
			if (state != (int)Sta.Invisible)
			{
				frameHeight = Show().Height;
			}
			else
			{
				frameHeight = 0;
			}

			// Vertically the whole height difference is used, not half, so the bottom of the frame
			// lines up with the bottom of the collision rectangle. For example, a player frame 48
			// high on a rectangle 16 high adds 32, and an NPC frame 40 high on a rectangle 16 high
			// subtracts 24.
			screenY = playerScreenY + (y - playerY) + (playerFrameHeight - playerRectangleHeight) - (frameHeight - rectangle.Height);

			// This uses the same off-screen test and -9999 value as CalcScreenX, with the frame
			// height as the margin.
			if ((screenY + frameHeight < 0) || (screenY - frameHeight > screenHeight))
			{
				screenY = -9999;
			}
		}

		/// <summary>
		/// Each letter appears to be one possible movement choice. Repeating a letter makes it more
		/// likely, for example 6 of a Chao's 12 letters are 'W'.
		/// </summary>
		public string InitialMovementString()
		{
			// The stored type is an int cast to Typ. Knuckles gets 3 'W' letters out of 8, and the
			// left-right Chao have no 'U' or 'D' at all.
			switch ((Typ)type)
			{
				case Typ.Chao:
				case Typ.HeroChao:
					return "UDLRSSWWWWWW";
				case Typ.Knuckles:
					return "UDLRSWWW";
				case Typ.LeftRightChaoOrange:
				case Typ.LeftRightChaoBlue:
				case Typ.LeftRightChaoPink:
				case Typ.LeftRightChaoRed:
					return "LRSSWWWWWWW";
				default:
					// Every other type gets the single letter "S".
					return "S";
			}
		}

		public string MovementString
		{
			get { return movementString; }
			set { movementString = value; }
		}

		public int Flag
		{
			get { return flag; }
			set { flag = value; }
		}
	}

	/// <summary>
	/// The player character, which holds life, money, items, chat partner and per-item study
	/// progress, and whose frame is drawn around the middle of the screen.
	/// </summary>
	public class GamePlayer : GameCharacter
	{
		public const int MAX_PLAYER_LIFE = 1000;
		/// <summary>
		/// The directions as the int values that Direction takes.
		/// </summary>
		public const int UP = (int)Dir.Up, DOWN = (int)Dir.Down, LEFT = (int)Dir.Left, RIGHT = (int)Dir.Right;

		/// <summary>
		/// Starts at -1 in the constructor.
		/// </summary>
		private int chattingWith;
		private int noWordsEncountered;
		private int noKatakanaEncountered;
		private int noHiraganaEncountered;
		private int noKatakanaCombEncountered;
		private int noHiraganaCombEncountered;
		private int noKanjiEncountered;
		/// <summary>
		/// Each Info array is indexed like the matching GameContent collection, so InfoWords[i] is
		/// the progress level of GameContent.Words[i].
		/// </summary>
		public int[] InfoWords;
		public int[] InfoKatakana;
		public int[] InfoHiragana;
		public int[] InfoKatakanaComb;
		public int[] InfoHiraganaComb;
		public int[] InfoKanjiCore;
		public int[] InfoKanjiOn;
		public int[] InfoKanjiKun;
		public int[] Items;
		private int money;
		private int life;

		public GamePlayer(int x, int y, Typ type, Sta state, Dir direction, Game.Lang language)
			: base(x, y, type, state, direction)
		{
			// The kana counts below act as prefix lengths: the Learnt and GetUnlearnt methods only
			// look at Info entries below the count for their kind.
			chattingWith = -1;
			noWordsEncountered = 0;
			// For a Clueless player every kana count starts at 0. Otherwise the whole kana sets count
			// as already encountered, and their Info entries are set to MAX_CHARACTER_LEARNT_LEVEL
			// below so they count as learnt.
			if (GameContent.JapaneseType == GameContent.JapaneseTyp.Clueless)
			{
				noKatakanaEncountered = 0;
				noHiraganaEncountered = 0;
				noKatakanaCombEncountered = 0;
				noHiraganaCombEncountered = 0;
				noKanjiEncountered = 0;
			}
			else
			{
				noKatakanaEncountered = GameContent.NoKatakana;
				noHiraganaEncountered = GameContent.NoHiragana;
				noKatakanaCombEncountered = GameContent.NoKatakanaComb;
				noHiraganaCombEncountered = GameContent.NoHiraganaComb;
				noKanjiEncountered = 0;
			}
			money = 50;
			life = MAX_PLAYER_LIFE;
			Items = new int[GameContent.NoItems];
			// These writes need GameContent.NoItems to be at least 4, or they throw
			// IndexOutOfRangeException.
			Items[0] = 0;
			Items[1] = 0;
			Items[2] = 0;
			Items[3] = 0;

			// Only the arrays for the chosen language are created. A Japanese player gets the kana
			// and kanji arrays, and any other language gets InfoWords; the other arrays stay null.
			if (language == Game.Lang.Japanese)
			{
				InfoKatakana = new int[GameContent.NoKatakana];
				for (int i = 0; i < GameContent.NoKatakana; i++)
				{
					if (GameContent.JapaneseType == GameContent.JapaneseTyp.Clueless)
					{
						InfoKatakana[i] = 0;
					}
					else
					{
						InfoKatakana[i] = Game.MAX_CHARACTER_LEARNT_LEVEL;
					}
				}
				InfoHiragana = new int[GameContent.NoHiragana];
				for (int i = 0; i < GameContent.NoHiragana; i++)
				{
					if (GameContent.JapaneseType == GameContent.JapaneseTyp.Clueless)
					{
						InfoHiragana[i] = 0;
					}
					else
					{
						InfoHiragana[i] = Game.MAX_CHARACTER_LEARNT_LEVEL;
					}
				}
				InfoKatakanaComb = new int[GameContent.NoKatakanaComb];
				for (int i = 0; i < GameContent.NoKatakanaComb; i++)
				{
					if (GameContent.JapaneseType == GameContent.JapaneseTyp.Clueless)
					{
						InfoKatakanaComb[i] = 0;
					}
					else
					{
						InfoKatakanaComb[i] = Game.MAX_CHARACTER_LEARNT_LEVEL;
					}
				}
				InfoHiraganaComb = new int[GameContent.NoHiraganaComb];
				for (int i = 0; i < GameContent.NoHiraganaComb; i++)
				{
					if (GameContent.JapaneseType == GameContent.JapaneseTyp.Clueless)
					{
						InfoHiraganaComb[i] = 0;
					}
					else
					{
						InfoHiraganaComb[i] = Game.MAX_CHARACTER_LEARNT_LEVEL;
					}
				}
				InfoKanjiCore = new int[GameContent.NoKanji];
				InfoKanjiOn = new int[GameContent.NoKanji];
				InfoKanjiKun = new int[GameContent.NoKanji];
				// Kanji always start unlearnt with a count of 0, whatever the JapaneseType.
				for (int i = 0; i < GameContent.NoKanji; i++)
				{
					InfoKanjiCore[i] = 0;
					InfoKanjiOn[i] = 0;
					InfoKanjiKun[i] = 0;
				}
			}
			else
			{
				noWordsEncountered = 0;
				InfoWords = new int[GameContent.NoWords];
				for (int i = 0; i < GameContent.NoWords; i++)
				{
					InfoWords[i] = 0;
				}
			}
		}

		public void CalcScreenX(int screenWidth)
		{
			// An invisible player keeps his last place on the screen.
			if (Show() != null)
				screenX = screenWidth / 2 - (Show().Width - rectangle.Width) / 2;
		}

		public void CalcScreenY(int screenHeight)
		{
			if (Show() != null)
				screenY = screenHeight / 2 - (Show().Height - rectangle.Height);
		}

		public int ChattingWith
		{
			get { return chattingWith; }
			set { chattingWith = value; }
		}

		public int NoWordsEncountered
		{
			get { return noWordsEncountered; }
			set { noWordsEncountered = value; }
		}

		public int NoKatakanaEncountered
		{
			get { return noKatakanaEncountered; }
			set { noKatakanaEncountered = value; }
		}

		public int NoHiraganaEncountered
		{
			get { return noHiraganaEncountered; }
			set { noHiraganaEncountered = value; }
		}

		public int NoKatakanaCombEncountered
		{
			get { return noKatakanaCombEncountered; }
			set { noKatakanaCombEncountered = value; }
		}

		public int NoHiraganaCombEncountered
		{
			get { return noHiraganaCombEncountered; }
			set { noHiraganaCombEncountered = value; }
		}

		public int NoKanjiEncountered
		{
			get { return noKanjiEncountered; }
			set { noKanjiEncountered = value; }
		}

		/// <summary>
		/// Counts the encountered words whose level has reached WORD_LEARNT_LEVEL. Only the first
		/// noWordsEncountered entries of InfoWords are read.
		/// </summary>
		public int NoWordsLearnt()
		{
			int noWordsLearnt = 0;
			for (int i = 0; i < noWordsEncountered; i++)
			{
				if (InfoWords[i] >= Game.WORD_LEARNT_LEVEL)
				{
					noWordsLearnt++;
				}
			}

			return noWordsLearnt;
		}

		/// <summary>
		/// Kana of each set use CHARACTER_LEARNT_LEVEL as the threshold, unlike words. The same
		/// prefix rule applies to the four kana methods.
		/// </summary>
		public int NoKatakanaLearnt()
		{
			int noKatakanaLearnt = 0;
			for (int i = 0; i < noKatakanaEncountered; i++)
			{
				if (InfoKatakana[i] >= Game.CHARACTER_LEARNT_LEVEL)
				{
					noKatakanaLearnt++;
				}
			}

			return noKatakanaLearnt;
		}

		public int NoHiraganaLearnt()
		{
			int noHiraganaLearnt = 0;
			for (int i = 0; i < noHiraganaEncountered; i++)
			{
				if (InfoHiragana[i] >= Game.CHARACTER_LEARNT_LEVEL)
				{
					noHiraganaLearnt++;
				}
			}

			return noHiraganaLearnt;
		}

		public int NoKatakanaCombLearnt()
		{
			int noKatakanaCombLearnt = 0;
			for (int i = 0; i < noKatakanaCombEncountered; i++)
			{
				if (InfoKatakanaComb[i] >= Game.CHARACTER_LEARNT_LEVEL)
				{
					noKatakanaCombLearnt++;
				}
			}

			return noKatakanaCombLearnt;
		}

		public int NoHiraganaCombLearnt()
		{
			int noHiraganaCombLearnt = 0;
			for (int i = 0; i < noHiraganaCombEncountered; i++)
			{
				if (InfoHiraganaComb[i] >= Game.CHARACTER_LEARNT_LEVEL)
				{
					noHiraganaCombLearnt++;
				}
			}

			return noHiraganaCombLearnt;
		}

		public int NoKanjiLearnt()
		{
			int noKanjiLearnt = 0;
			for (int i = 0; i < noKanjiEncountered; i++)
			{
				int grade = 0;
				if (InfoKanjiCore[i] >= Game.CHARACTER_LEARNT_LEVEL)
				{
					grade += 1;
				}
				if ((InfoKanjiOn[i] >= Game.CHARACTER_LEARNT_LEVEL))
				{
					grade += 1;
				}
				if ((InfoKanjiKun[i] >= Game.CHARACTER_LEARNT_LEVEL))
				{
					grade += 1;
				}

				// A kanji counts as learnt when at least two of its three levels reach the
				// threshold. For example, core and kun learnt but on not learnt gives a grade of
				// 2, which counts.
				if (grade >= 2)
				{
					noKanjiLearnt++;
				}
			}
			return noKanjiLearnt;
		}

		public int NoKanjiCoreLearnt()
		{
			int noKanjiCoreLearnt = 0;
			for (int i = 0; i < noKanjiEncountered; i++)
			{
				if ( InfoKanjiCore[i] >= Game.CHARACTER_LEARNT_LEVEL)
				{
					noKanjiCoreLearnt++;
				}
			}
			return noKanjiCoreLearnt;
		}

		public int NoKanjiOnLearnt()
		{
			int noKanjiOnLearnt = 0;
			for (int i = 0; i < noKanjiEncountered; i++)
			{
				// A kanji with no on readings counts as learnt here whatever its InfoKanjiOn
				// value. NoKanjiKunLearnt treats kun readings the same way.
				if ((!GameContent.Kanji[i].HasOnReadings) || (InfoKanjiOn[i] >= Game.CHARACTER_LEARNT_LEVEL))
				{
					noKanjiOnLearnt++;
				}
			}
			return noKanjiOnLearnt;
		}

		public int NoKanjiKunLearnt()
		{
			int noKanjiKunLearnt = 0;
			for (int i = 0; i < noKanjiEncountered; i++)
			{
				if ((!GameContent.Kanji[i].HasKunReadings) || (InfoKanjiKun[i] >= Game.CHARACTER_LEARNT_LEVEL))
				{
					noKanjiKunLearnt++;
				}
			}
			return noKanjiKunLearnt;
		}

		public Word[] GetUnlearntWords(int noRequired)
		{
			Word[] words = new Word[noRequired];
			// The pool size is the encountered count minus the learnt count, and the loop below
			// fills it with exactly the entries that fail the same test, in index order.
			Word[] unlearntWords = new Word[noWordsEncountered - NoWordsLearnt()];
			int noUnlearntWords = unlearntWords.GetLength(0);

			int counter = 0;
			for (int i = 0; i < noWordsEncountered; i++)
			{
				if (InfoWords[i] < Game.WORD_LEARNT_LEVEL)
				{
					unlearntWords[counter] = GameContent.Words[i];
					counter++;
				}
			}

			// Picks are made with replacement, so the result can repeat a word. If the pool is
			// empty and noRequired is above 0, Next(0) returns 0 and indexing the empty pool
			// throws IndexOutOfRangeException.
			for (int i = 0; i < noRequired; i++)
			{
				words[i] = unlearntWords[Game.Rnd.Next(noUnlearntWords)];
			}

			return words;
		}

		public Kana[] GetUnlearntKatakana(int noRequired)
		{
			Kana[] katakanaArray = new Kana[noRequired];
			Kana[] unlearntKatakana = new Kana[noKatakanaEncountered - NoKatakanaLearnt()];
			int noUnlearntKatakana = unlearntKatakana.GetLength(0);

			int counter = 0;
			for (int i = 0; i < noKatakanaEncountered; i++)
			{
				if (InfoKatakana[i] < Game.CHARACTER_LEARNT_LEVEL)
				{
					unlearntKatakana[counter] = GameContent.Katakana[i];
					counter++;
				}
			}

			for (int i = 0; i < noRequired; i++)
			{
				// Katakana are drawn the same way as words, with repeats possible, from the pool
				// of encountered katakana below CHARACTER_LEARNT_LEVEL.
				katakanaArray[i] = unlearntKatakana[Game.Rnd.Next(noUnlearntKatakana)];
			}

			return katakanaArray;
		}

		public Kana[] GetUnlearntHiragana(int noRequired)
		{
			Kana[] hiraganaArray = new Kana[noRequired];
			Kana[] unlearntHiragana = new Kana[noHiraganaEncountered - NoHiraganaLearnt()];
			int noUnlearntHiragana = unlearntHiragana.GetLength(0);

			int counter = 0;
			for (int i = 0; i < noHiraganaEncountered; i++)
			{
				if (InfoHiragana[i] < Game.CHARACTER_LEARNT_LEVEL)
				{
					unlearntHiragana[counter] = GameContent.Hiragana[i];
					counter++;
				}
			}

			for (int i = 0; i < noRequired; i++)
			{
				// This uses the same with-replacement pick as the other GetUnlearnt methods.
				hiraganaArray[i] = unlearntHiragana[Game.Rnd.Next(noUnlearntHiragana)];
			}

			return hiraganaArray;
		}

		public Kana[] GetUnlearntKatakanaComb(int noRequired)
		{
			Kana[] katakanaCombArray = new Kana[noRequired];
			Kana[] unlearntKatakanaComb = new Kana[noKatakanaCombEncountered - NoKatakanaCombLearnt()];
			int noUnlearntKatakanaComb = unlearntKatakanaComb.GetLength(0);

			int counter = 0;
			for (int i = 0; i < noKatakanaCombEncountered; i++)
			{
				if (InfoKatakanaComb[i] < Game.CHARACTER_LEARNT_LEVEL)
				{
					unlearntKatakanaComb[counter] = GameContent.KatakanaComb[i];
					counter++;
				}
			}

			for (int i = 0; i < noRequired; i++)
			{
				// This uses the same with-replacement pick as the other GetUnlearnt methods.
				katakanaCombArray[i] = unlearntKatakanaComb[Game.Rnd.Next(noUnlearntKatakanaComb)];
			}

			return katakanaCombArray;
		}

		public Kana[] GetUnlearntHiraganaComb(int noRequired)
		{
			Kana[] hiraganaCombArray = new Kana[noRequired];
			Kana[] unlearntHiraganaComb = new Kana[noHiraganaCombEncountered - NoHiraganaCombLearnt()];
			int noUnlearntHiraganaComb = unlearntHiraganaComb.GetLength(0);

			int counter = 0;
			for (int i = 0; i < noHiraganaCombEncountered; i++)
			{
				if (InfoHiraganaComb[i] < Game.CHARACTER_LEARNT_LEVEL)
				{
					unlearntHiraganaComb[counter] = GameContent.HiraganaComb[i];
					counter++;
				}
			}

			for (int i = 0; i < noRequired; i++)
			{
				// This uses the same with-replacement pick as the other GetUnlearnt methods.
				hiraganaCombArray[i] = unlearntHiraganaComb[Game.Rnd.Next(noUnlearntHiraganaComb)];
			}

			return hiraganaCombArray;
		}

		public Character[] GetUnlearntKanji(int noRequired)
		{
			Character[] kanjiArray = new Character[noRequired];
			Character[] unlearntKanji = new Character[noKanjiEncountered - NoKanjiLearnt()];
			int noUnlearntKanji = unlearntKanji.Length;

			int counter = 0;
			for (int i = 0; i < noKanjiEncountered; i++)
			{
				int grade = 0;
				if (InfoKanjiCore[i] >= Game.CHARACTER_LEARNT_LEVEL)
				{
					grade += 1;
				}
				if ((InfoKanjiOn[i] >= Game.CHARACTER_LEARNT_LEVEL))
				{
					grade += 1;
				}
				if ((InfoKanjiKun[i] >= Game.CHARACTER_LEARNT_LEVEL))
				{
					grade += 1;
				}

				// This must stay the complement of the test in NoKanjiLearnt, or the array size
				// above will not match the number of entries.
				if (grade < 2)
				{
					unlearntKanji[counter] = GameContent.Kanji[i];
					counter++;
				}
			}

			for (int i = 0; i < noRequired; i++)
			{
				// The pool holds each encountered kanji with fewer than two learnt levels, and
				// picks can repeat.
				kanjiArray[i] = unlearntKanji[Game.Rnd.Next(noUnlearntKanji)];
			}

			return kanjiArray;
		}

		public int Life
		{
			get { return life; }
			// The setter stores any value as given, with no clamp to MAX_PLAYER_LIFE or to zero.
			set { life = value; }
		}

		public bool HasItems()
		{
			// Returns true as soon as any entry is above 0. An all-zero or empty Items array gives
			// false.
			for (int i = 0; i < Items.Length; i++)
			{
				if (Items[i] > 0)
				{
					return true;
				}
			}

			return false;
		}

		public int Money
		{
			get { return money; }
			set
			{
				// Values of 99999 or more are stored as 99999. Smaller values, negative ones
				// included, are stored as given.
				if (value < 99999)
				{
					money = value;
				}
				else
				{
					money = 99999;
				}

				// Every set of Money also caps each Items entry at 9999. For example, setting
				// Money to 120000 stores 99999 and turns an item count of 10500 into 9999.
				for (int i = 0; i < Items.Length; i++)
				{
					if (Items[i] > 9999)
					{
						Items[i] = 9999;
					}
				}
			}
		}
	}
}
