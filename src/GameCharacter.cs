/*
 * Holds one sprite's position, collision rectangle, speed, facing and current animation frame, and
 * reads its bitmaps from a static table shared by every instance. InitialiseCharacters has to run
 * before any Show or Animate call, because both index the static frames array, which stays null
 * until then. Setting X or Y rebuilds the rectangle from per-type sizes, setting State resets the
 * frame and recomputes speed, and Direction filters the value by type. Show picks a bitmap by
 * type, state, direction and frame, and Animate advances the frame, wrapping at the end of the
 * array or at the first empty slot.
 */
using System.Drawing;

namespace Knuckles
{
	public class GameCharacter
	{
		/// <summary>
		/// Sized 31 x 2 x 4 x 4, so only Standing and Walking have slots; Invisible (index 2) has
		/// none, which is why Show and Animate test for Invisible before indexing.
		/// </summary>
		private static Bitmap[,,,] frames; // type, state, direction, frame


		/// <summary>
		/// Top-left is (x, y) and the size comes from InitialRectangle; it is only rebuilt in the
		/// constructor and when X or Y actually changes.
		/// </summary>
		protected Rectangle rectangle;
		protected int x;
		protected int y;
		protected int speed;
		protected int direction;
		protected int state;
		protected int type;
		protected int curFrame; // frame currently being shown
		protected int screenX;
		protected int screenY;

		public enum Typ { Knuckles, ChinaKnuckles, Sonic, Chao, HeroChao, ChinaHat,
						  ObjectFlower01, ObjectFlower02, ObjectPlant01, ObjectRock01, ObjectRock02, ObjectRock03, ObjectRock04, ObjectTree01,
						  LeftRightChaoOrange, LeftRightChaoBlue, LeftRightChaoPink, LeftRightChaoRed,
						  ObjectSavePoint, ObjectDream,
						  ObjectBonus01, ObjectBonus02, ObjectBonus03, ObjectBonus04, ObjectBonus05, ObjectBonus06, ObjectBonus07,
						  ObjectCityBarrel01, ObjectCityPlant01, ObjectCityPlant02, ObjectRemoved };

		public enum Sta { Standing, Walking, Invisible };
		
		public enum Dir { Up, Down, Left, Right };
		
		/// <summary>
		/// type is stored before Direction, speed and rectangle are set, because all three switch
		/// on type.
		/// </summary>
		public GameCharacter(int x, int y, Typ type, Sta state, Dir direction)
		{
			curFrame = 0;
			this.x = x;
			this.y = y;
			this.type = (int)type;
			this.state = (int)state;
			// Goes through the property so the per-type rules apply; a left/right chao given Up or
			// Down keeps the default 0, which is Dir.Up.
			Direction = (int)direction;
			screenX = 0;
			screenY = 0;
			// Depends on both type and state, so it must follow their assignment.
			speed = InitialSpeed();
			rectangle = InitialRectangle();
		}


		public Rectangle Rectangle
		{
			get { return rectangle; }
		}

		public int X
		{
			get { return x; }
			// The field is assigned before InitialRectangle runs because that method reads x and
			// y; an unchanged value skips the rebuild.
			set { if (x != value)
				  {
					  x = value;
					  rectangle = InitialRectangle();
				  }
			}
		}

		public int Y
		{
			get { return y; }
			set { if (y != value)
				  {
					  y = value;
					  rectangle = InitialRectangle();
				  }
			}
		}

		public int Speed
		{
			get { return speed; }
			set { speed = value; }
		}

		public int Direction
		{
			get { return direction; }
			set
			{
				// Left/right chao ignore Up and Down and keep their previous direction, since only
				// their Left and Right slots hold frames.
				if (value == (int)Dir.Up || value == (int)Dir.Down)
				{
					switch (type)
					{
						case (int)Typ.LeftRightChaoOrange:
						case (int)Typ.LeftRightChaoBlue:
						case (int)Typ.LeftRightChaoPink:
						case (int)Typ.LeftRightChaoRed:
						{
							return;
						}
					}
				}

				// Animated objects are pinned to Up because SetFrames stores all of their frames
				// under Dir.Up; any value given is discarded.
				switch (type)
				{
					case (int)Typ.ObjectDream:
					case (int)Typ.ObjectBonus01:
					case (int)Typ.ObjectBonus02:
					case (int)Typ.ObjectBonus03:
					case (int)Typ.ObjectBonus04:
					case (int)Typ.ObjectBonus05:
					case (int)Typ.ObjectBonus06:
					case (int)Typ.ObjectBonus07:
					case (int)Typ.ObjectRemoved:
					{
						direction = (int)Dir.Up;
						break;
					}
					default:
					{
						direction = value;
						break;
					}
				}
			}
		}

		public int State
		{
			get { return state; }
			// Only a real change resets the frame and speed, so setting the same state again
			// leaves the animation where it is.
			set { if (state != value)
				  {
					  state = value;
					  curFrame = 0;
					  // Example: a Sonic switching to Walking gets speed 10, and switching back to
					  // Standing gets 0.
					  speed = InitialSpeed();
				  }
			}
		}

		public int Type
		{
			get { return type; }
			// Only stores the value; rectangle and speed keep the earlier type's values until X, Y
			// or State changes.
			set { type = value; }
		}



		// Static method to load all the sprite images
		public static void InitialiseCharacters()
		{
			// The first dimension matches the 31 Typ members, so each enum value indexes its own
			// row.
			Bitmap[,,,] loaded = new Bitmap[31, 2, 4, 4];

			LoadCharacter(loaded, Typ.Knuckles, "charKnuckles");
			LoadCharacter(loaded, Typ.ChinaKnuckles, "charChinaKnuckles");
			LoadCharacter(loaded, Typ.Sonic, "charSonic");
			LoadCharacter(loaded, Typ.Chao, "charChao");
			LoadCharacter(loaded, Typ.HeroChao, "charHeroChao");

			SetFrames(loaded, Typ.ChinaHat, "objectChinaHat");
			SetFrames(loaded, Typ.ObjectFlower01, "objectFlower01");
			SetFrames(loaded, Typ.ObjectFlower02, "objectFlower02");
			SetFrames(loaded, Typ.ObjectPlant01, "objectPlant01");
			SetFrames(loaded, Typ.ObjectRock01, "objectRock01");
			SetFrames(loaded, Typ.ObjectRock02, "objectRock02");
			SetFrames(loaded, Typ.ObjectRock03, "objectRock03");
			SetFrames(loaded, Typ.ObjectRock04, "objectRock04");
			SetFrames(loaded, Typ.ObjectTree01, "objectTree01");

			LoadLeftRightChao(loaded, Typ.LeftRightChaoOrange, "charLRChao01");
			LoadLeftRightChao(loaded, Typ.LeftRightChaoBlue, "charLRChao02");
			LoadLeftRightChao(loaded, Typ.LeftRightChaoPink, "charLRChao03");
			LoadLeftRightChao(loaded, Typ.LeftRightChaoRed, "charLRChao04");

			SetFrames(loaded, Typ.ObjectSavePoint, "objectSavePoint");
			SetFrames(loaded, Typ.ObjectDream, "objectDream01", "objectDream02", "objectDream03", "objectDream04");
			// Frames run 01, 02, 03, 02, so looping 0 to 3 plays the images forward and back; the
			// two 02 slots load separate Bitmap objects.
			SetFrames(loaded, Typ.ObjectBonus01, "objectBonus01-01", "objectBonus01-02", "objectBonus01-03", "objectBonus01-02");
			SetFrames(loaded, Typ.ObjectBonus02, "objectBonus02-01", "objectBonus02-02", "objectBonus02-03", "objectBonus02-02");
			SetFrames(loaded, Typ.ObjectBonus03, "objectBonus03-01", "objectBonus03-02", "objectBonus03-03", "objectBonus03-02");
			SetFrames(loaded, Typ.ObjectBonus04, "objectBonus04-01", "objectBonus04-02", "objectBonus04-03", "objectBonus04-02");
			SetFrames(loaded, Typ.ObjectBonus05, "objectBonus05-01", "objectBonus05-02", "objectBonus05-03", "objectBonus05-02");
			SetFrames(loaded, Typ.ObjectBonus06, "objectBonus06-01", "objectBonus06-02", "objectBonus06-03", "objectBonus06-02");
			SetFrames(loaded, Typ.ObjectBonus07, "objectBonus07-01", "objectBonus07-02", "objectBonus07-03", "objectBonus07-02");
			SetFrames(loaded, Typ.ObjectCityBarrel01, "objectCityBarrel01");
			SetFrames(loaded, Typ.ObjectCityPlant01, "objectCityPlant01");
			SetFrames(loaded, Typ.ObjectCityPlant02, "objectCityPlant02");
			SetFrames(loaded, Typ.ObjectRemoved, "battleSpriteDeath10", "battleSpriteDeath11", "battleSpriteDeath12", "battleSpriteDeath13");

			// The transparency pass below then edits these same bitmaps in place.
			frames = loaded;

			// make the colour of each sprite's top-left pixel transparent
			for (int i = 0; i < frames.GetLength(0); i++)
			{
				for (int j = 0; j < frames.GetLength(1); j++)
				{
					for (int k = 0; k < frames.GetLength(2); k++)
					{
						for (int l = 0; l < frames.GetLength(3); l++)
						{
							// Many slots are never filled, for example standing frames 1 to 3 of
							// characters and frames 1 to 3 of single-image objects.
							if (frames[i, j, k, l] != null)
							{
								// Each bitmap uses its own top-left pixel as the background colour
								// to remove.
								frames[i, j, k, l].MakeTransparent(frames[i, j, k, l].GetPixel(0, 0));
							}
						}
					}
				}
			}
		}

		// loads a standing frame and four walking frames for each of the four directions
		private static void LoadCharacter(Bitmap[,,,] target, Typ type, string name)
		{
			string[] directions = { "Up", "Down", "Left", "Right" };

			for (int d = 0; d < directions.Length; d++)
			{
				// Only frame 0 is filled for standing, so Animate finds slot 1 empty and stays on
				// frame 0.
				target[(int)type, (int)Sta.Standing, d, 0] = LoadFrame(name + "Standing" + directions[d] + "01");
			}

			for (int d = 0; d < directions.Length; d++)
			{
				for (int f = 0; f < 4; f++)
				{
					// Example: "charKnuckles" walking Left with f = 2 loads
					// "charKnucklesWalkingLeft03"; the single "0" works because f + 1 is at most
					// 4.
					target[(int)type, (int)Sta.Walking, d, f] = LoadFrame(name + "Walking" + directions[d] + "0" + (f + 1));
				}
			}
		}

		// loads three walking frames to the left and right, used both when standing and when walking
		private static void LoadLeftRightChao(Bitmap[,,,] target, Typ type, string name)
		{
			// Both states get the same walking images, and slot 3 stays empty, so Animate cycles
			// 0, 1, 2, 0; the Up and Down slots stay null.
			int[] states = { (int)Sta.Standing, (int)Sta.Walking };
			int[] directions = { (int)Dir.Left, (int)Dir.Right };
			string[] directionNames = { "Left", "Right" };

			foreach (int s in states)
			{
				for (int d = 0; d < directions.Length; d++)
				{
					for (int f = 0; f < 3; f++)
					{
						target[(int)type, s, directions[d], f] = LoadFrame(name + "Walking" + directionNames[d] + "0" + (f + 1));
					}
				}
			}
		}

		// loads the frames of an object, which only has one state and direction
		private static void SetFrames(Bitmap[,,,] target, Typ type, params string[] filenames)
		{
			// All frames go under Standing/Up, and more than four names would exceed the last
			// dimension and throw IndexOutOfRangeException.
			for (int f = 0; f < filenames.Length; f++)
			{
				target[(int)type, (int)Sta.Standing, (int)Dir.Up, f] = LoadFrame(filenames[f]);
			}
		}

		private static Bitmap LoadFrame(string filename)
		{
			// GetManifestResourceStream returns null when no embedded resource has the name
			// "Knuckles." + filename + ".bmp".
			return new Bitmap(typeof(GameCharacter).Assembly.GetManifestResourceStream("Knuckles." + filename + ".bmp"));
		}

		private int InitialSpeed()
		{
			// Walking speeds are 10 for Knuckles, ChinaKnuckles and Sonic, 8 for HeroChao and 5
			// for Chao and left/right chao; every other type or state gets 0.
			switch (type)
			{
				case (int)Typ.Knuckles:
				case (int)Typ.ChinaKnuckles:
				case (int)Typ.Sonic:
				{
					switch (state)
					{
						case (int)Sta.Walking:
						{
							return 10;
						}
						default:
						{
							return 0;
						}
					}
				}
				case (int)Typ.Chao:
				{
					switch (state)
					{
						case (int)Sta.Walking:
						{
							return 5;
						}
						default:
						{
							return 0;
						}
					}
				}
				case (int)Typ.HeroChao:
				{
					switch (state)
					{
						case (int)Sta.Walking:
						{
							return 8;
						}
						default:
						{
							return 0;
						}
					}
				}
				case (int)Typ.LeftRightChaoOrange:
				case (int)Typ.LeftRightChaoBlue:
				case (int)Typ.LeftRightChaoPink:
				case (int)Typ.LeftRightChaoRed:
				{
					switch (state)
					{
						case (int)Sta.Walking:
						{
							return 5;
						}
						default:
						{
							return 0;
						}
					}
				}
				default:
				{
					return 0;
				}
			}
		}

		private Rectangle InitialRectangle()
		{
			// Sizes are fixed per type; any type without a case gets an empty 0 x 0 rectangle at
			// (x, y).
			switch (type)
			{
				case (int)Typ.Knuckles:
				case (int)Typ.ChinaKnuckles:
				case (int)Typ.Sonic:
				{
					return new Rectangle(x, y, 28, 6);
				}
				case (int)Typ.Chao:
				{
					return new Rectangle(x, y, 19, 6);
				}
				case (int)Typ.HeroChao:
				{
					return new Rectangle(x, y, 19, 6);
				}
				case (int)Typ.ChinaHat:
				{
					return new Rectangle(x, y, 39, 4);
				}
				case (int)Typ.ObjectFlower01:
				{
					return new Rectangle(x, y, 24, 2);
				}
				case (int)Typ.ObjectFlower02:
				{
					return new Rectangle(x, y, 30, 2);
				}
				case (int)Typ.ObjectPlant01:
				{
					return new Rectangle(x, y, 47, 2);
				}
				case (int)Typ.ObjectRock01:
				{
					return new Rectangle(x, y, 46, 5);
				}
				case (int)Typ.ObjectRock02:
				{
					return new Rectangle(x, y, 46, 5);
				}
				case (int)Typ.ObjectRock03:
				{
					return new Rectangle(x, y, 46, 10);
				}
				case (int)Typ.ObjectRock04:
				{
					return new Rectangle(x, y, 48, 20);
				}
				case (int)Typ.ObjectTree01:
				{
					return new Rectangle(x, y, 8, 2);
				}
				case (int)Typ.LeftRightChaoOrange:
				case (int)Typ.LeftRightChaoBlue:
				case (int)Typ.LeftRightChaoPink:
				case (int)Typ.LeftRightChaoRed:
				{
					return new Rectangle(x, y, 14, 5);
				}
				case (int)Typ.ObjectSavePoint:
				{
					return new Rectangle(x, y, 16, 5);
				}
				case (int)Typ.ObjectDream:
				{
					return new Rectangle(x, y, 18, 2);
				}
				case (int)Typ.ObjectBonus01:
				case (int)Typ.ObjectBonus02:
				case (int)Typ.ObjectBonus03:
				case (int)Typ.ObjectBonus04:
				case (int)Typ.ObjectBonus05:
				case (int)Typ.ObjectBonus06:
				case (int)Typ.ObjectBonus07:
				{
					return new Rectangle(x, y, 24, 2);
				}
				case (int)Typ.ObjectCityBarrel01:
				{
					return new Rectangle(x, y, 24, 10);
				}
				case (int)Typ.ObjectCityPlant01:
				{
					return new Rectangle(x, y, 16, 5);
				}
				case (int)Typ.ObjectCityPlant02:
				{
					return new Rectangle(x, y, 21, 5);
				}
				case (int)Typ.ObjectRemoved:
				{
					return new Rectangle(x, y, 32, 8);
				}
				default:
				{
					return new Rectangle(x, y, 0, 0);
				}
			}
		}

		public Bitmap Show()
		{
			if (state != (int)Sta.Invisible)
			{
				// Objects always read the Standing/Up slot whatever their state and direction,
				// matching where SetFrames stored them.
				if (type == (int)Typ.ChinaHat || type == (int)Typ.ObjectFlower01 || type == (int)Typ.ObjectFlower02 || type == (int)Typ.ObjectPlant01 || type == (int)Typ.ObjectRock01 || type == (int)Typ.ObjectRock02 || type == (int)Typ.ObjectRock03 || type == (int)Typ.ObjectRock04 || type == (int)Typ.ObjectTree01 || type == (int)Typ.ObjectSavePoint || type == (int)Typ.ObjectDream || type == (int)Typ.ObjectBonus01 || type == (int)Typ.ObjectBonus02 || type == (int)Typ.ObjectBonus03 || type == (int)Typ.ObjectBonus04 || type == (int)Typ.ObjectBonus05 || type == (int)Typ.ObjectBonus06 || type == (int)Typ.ObjectBonus07 || type == (int)Typ.ObjectCityBarrel01 || type == (int)Typ.ObjectCityPlant01 || type == (int)Typ.ObjectCityPlant02 || type == (int)Typ.ObjectRemoved)
				{
					return frames[type, (int)Sta.Standing, (int)Dir.Up, curFrame];
				}
				else
				{
					// Characters index state and direction directly, so a direction whose slots
					// were never filled returns null.
					return frames[type, state, direction, curFrame];
				}
			}
			else
			{
				// Callers get null for Invisible sprites and must handle it.
				return null;
			}
		}

		public void Animate()
		{
			if (state != (int)Sta.Invisible)
			{
				// The frame dimension is 4, so curFrame reaches at most 3 before wrapping.
				int noFrames = frames.GetLength(3);
				curFrame++;
				// if shows an empty frame, move back to the first frame
				if ((curFrame == noFrames) || (frames[type, state, direction, curFrame] == null))
				{
					curFrame = 0;
				}
			}
		}

		public int ScreenX // the difference between the x/y point of the game character and the x/y point of the surface the sprite will be displayed onto
		{
			get { return screenX; }
		}

		public int ScreenY
		{
			get { return screenY; }
		}
	}
}
