/*
 * Builds the characters and objects for one numbered area and stores them in GameNPCs. SetUpMap
 * chooses a branch by area number, replaces GameNPCs with a new array sized for that area, and
 * fills every slot with a GameNPC. It then sets some entries' State to Invisible, based on boolean
 * gameFlags and on threshold tests against numeric gameValues counters. A few branches also call
 * CreatePlatforms when a counter passes a threshold, area 46 raises gameValues[5] from 3 to 4, and
 * area 69 clears one cell of map.Map. The outcome depends on gameFlags and gameValues at the
 * moment of the call, so both need to hold their current values before it runs.
 */
namespace Knuckles
{
    public partial class Game : System.Windows.Forms.Form
    {
        #region I n i t i a l i z e 
		/// <summary>
		/// The result is left in the GameNPCs field, and no value is returned. Each branch assigns
		/// a fresh array, so a caller still holding the previous array keeps the old entries. In
		/// every branch each index from 0 to length minus 1 gets a GameNPC before the branch ends,
		/// so readers meet no null slots. Any new entry must either take a free index or come with
		/// a larger array size. The reads go up to gameFlags[25] and gameValues[8], so those arrays
		/// need at least 26 and 9 elements, or C# throws IndexOutOfRangeException.
		/// </summary>
		private void SetUpMap( int mapNo )
		{
			// Area numbers with no case of their own fall through to default and get an empty
			// array. The numbers handled here are not contiguous.
			switch( mapNo ) 
			{
				// Fifteen slots, 0 to 14, all filled. Slots are written out of index order, and
				// only the explicit index decides where an entry lands. Slot 2 (a Chao) and slot 6
				// (ObjectFlower01) are built with the same two leading numbers, 704 and 768.
				case 1:
					// The array size has to equal the highest index used plus one. Here that index
					// is 14, so the size is 15. Adding slot 15 without raising the size would
					// throw at run time.
					GameNPCs = new GameNPC[15];
					GameNPCs[11] = new GameNPC(962,505,GameCharacter.Typ.ObjectBonus01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					// The bonus is made Invisible once gameFlags[4] is set, so a bonus already
					// taken keeps that state when the area is rebuilt. Each bonus item in this
					// method has its own flag index. Reusing an index would tie two items together.
					if(gameFlags[4])
						GameNPCs[11].State = (int)GameCharacter.Sta.Invisible;
					// None of the entries from here to the end of this case is gated by a flag or
					// counter, so they are built the same way on every visit.
					GameNPCs[0] = new GameNPC(896,832,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[1] = new GameNPC(992,640,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[2] = new GameNPC(704,768,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					GameNPCs[3] = new GameNPC(96,384,GameCharacter.Typ.ObjectRock04,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[4] = new GameNPC(672,384,GameCharacter.Typ.ObjectRock03,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[5] = new GameNPC(448,352,GameCharacter.Typ.ObjectRock02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[6] = new GameNPC(704,768,GameCharacter.Typ.ObjectFlower01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[7] = new GameNPC(1056,640,GameCharacter.Typ.ObjectFlower02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[8] = new GameNPC(928,992,GameCharacter.Typ.ObjectPlant01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[9] = new GameNPC(128,800,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[10] =new GameNPC(1184,768,GameCharacter.Typ.ObjectRock01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[12] =new GameNPC(640,1056,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					// Slots 13 and 14 are both ObjectSavePoint entries, so this area has two of
					// them.
					GameNPCs[13] =new GameNPC(1184,32,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[14] =new GameNPC(204,768,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					break;

				// Cases 2, 3 and 4 each hold one entry and read no flag or counter, so these areas
				// look the same on every call.
				case 2:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(160,192,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					break;

				case 3:
					GameNPCs = new GameNPC[1];
					// LeftRightChaoBlue appears only here and in area 16, built with different
					// leading numbers and direction.
					GameNPCs[0] = new GameNPC(160,128,GameCharacter.Typ.LeftRightChaoBlue,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					break;

				case 4:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(96,192,GameCharacter.Typ.LeftRightChaoOrange,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					break;

				// ObjectBonus02 is gated by gameFlags[5] here. The same type in area 72, slot 55,
				// is gated by gameFlags[21], so taking one does not hide the other.
				case 6:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(194,665,GameCharacter.Typ.ObjectBonus02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameFlags[5])
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					break;

				// Areas 7, 11, 19, 27 and 42 each hold a single ObjectSavePoint and nothing else.
				// None of them is gated.
				case 7:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(104,298,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					break;

				case 8:
					// Once gameFlags[1] is set, this area gets a zero-length array instead of a
					// Sonic made Invisible. Any code reading GameNPCs has to cope with an empty
					// array here and in the default case.
					if (!gameFlags[1]) 
					{
						GameNPCs = new GameNPC[1];
						// Built only while gameFlags[1] is false. It faces Right, like the Sonic
						// in area 49, but it uses a different flag, so each is hidden on its own.
						GameNPCs[0] = new GameNPC(96,42,GameCharacter.Typ.Sonic,
							GameCharacter.Sta.Standing,GameCharacter.Dir.Right);
					}
					else
						GameNPCs = new GameNPC[0];
					break;

				// ObjectBonus03 is gated by gameFlags[6] here. The copies in area 66 (flag 14) and
				// area 72, slot 56 (flag 22), each use a separate flag.
				case 10:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(34,537,GameCharacter.Typ.ObjectBonus03,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameFlags[6])
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					break;

				case 11:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(168,74,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					break;

				case 12:
					// Thirty slots, all filled. Chao and HeroChao sit at slots 11 to 16, 18 to 21,
					// 28 and 29. Objects and save points take 0 to 10, 17 and 22 to 26, and the
					// bonus takes 27. Because the two groups are interleaved, no loop over a range
					// can touch only the characters here.
					GameNPCs = new GameNPC[30];
					// The bonus at slot 27 is built first so that the gameFlags[7] check right
					// after it can set State on an entry that already exists.
					GameNPCs[27] = new GameNPC(1890,1017,GameCharacter.Typ.ObjectBonus04,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameFlags[7])
						GameNPCs[27].State = (int)GameCharacter.Sta.Invisible;
					GameNPCs[11] = new GameNPC(136,874,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[12] = new GameNPC(172,595,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[13] = new GameNPC(1164,979,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[14] = new GameNPC(864,499,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[15] = new GameNPC(704,627,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					GameNPCs[16] = new GameNPC(684,243,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Down);
					GameNPCs[18] = new GameNPC(2412,883,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[19] = new GameNPC(2636,659,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Down);
					GameNPCs[20] = new GameNPC(2380,563,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[21] = new GameNPC(2476,339,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					GameNPCs[28] = new GameNPC(524,691,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					GameNPCs[29] = new GameNPC(2636,435,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Down);
					// Slots 0, 17 and 22 are the area's three ObjectSavePoint entries, and none of
					// them is gated.
					GameNPCs[0] = new GameNPC(968,1002,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[1] = new GameNPC(1036,979,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[2] = new GameNPC(864,787,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[3] = new GameNPC(662,787,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[4] = new GameNPC(519,623,GameCharacter.Typ.ObjectFlower01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[5] = new GameNPC(683,209,GameCharacter.Typ.ObjectPlant01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[6] = new GameNPC(842,467,GameCharacter.Typ.ObjectFlower02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[7] = new GameNPC(716,595,GameCharacter.Typ.ObjectRock01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[8] = new GameNPC(1196,1011,GameCharacter.Typ.ObjectFlower02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[9] = new GameNPC(492,1203,GameCharacter.Typ.ObjectRock04,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[10] =new GameNPC(391,1166,GameCharacter.Typ.ObjectRock03,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[17] =new GameNPC(1032,170,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[22] =new GameNPC(2312,202,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[23] =new GameNPC(2472,1034,GameCharacter.Typ.ObjectFlower01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[24] =new GameNPC(2632,650,GameCharacter.Typ.ObjectRock01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[25] =new GameNPC(2351,554,GameCharacter.Typ.ObjectFlower02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[26] =new GameNPC(2472,330,GameCharacter.Typ.ObjectPlant01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					break;

				// Built with the same type, numbers, state and direction as areas 74 and 52. Area
				// 52 differs only by its gameValues[7] >= 5 test. Area 21 uses the same numbers
				// but faces Up.
				case 13:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(160,64,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Down);
					break;

				// Identical to area 75: a LeftRightChaoRed at 192,128 facing Right. Area 22 uses
				// the same numbers with the pink type.
				case 14:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(192,128,GameCharacter.Typ.LeftRightChaoRed,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					break;

				// One of the few single-Chao areas whose Chao starts Standing rather than Walking,
				// along with area 62.
				case 15:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(32,96,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Left);
					break;

				case 16:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(64,192,GameCharacter.Typ.LeftRightChaoBlue,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					break;

				// ObjectBonus05 is gated by gameFlags[8] here. The copy in area 72, slot 57, is
				// gated by gameFlags[23].
				case 18:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(130,185,GameCharacter.Typ.ObjectBonus05,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameFlags[8])
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					break;

				case 19:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(72,10,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					break;

				// Two slots. The save point is built with the same numbers as the one in area 19,
				// and only the ObjectDream in slot 1 is gated.
				case 20:
					GameNPCs = new GameNPC[2];
					GameNPCs[0] = new GameNPC(72,10,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[1] = new GameNPC(168,234,GameCharacter.Typ.ObjectDream,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					// Hidden once gameValues[2] is 2 or more. At 1 the test 1 > 1 is false and the
					// object stays; at 2 it is hidden. Areas 45, 64 and 72 gate their own
					// ObjectDream on gameValues[5], [6] and [7].
					if(gameValues[2] > 1) GameNPCs[1].State = (int)GameCharacter.Sta.Invisible;
					break;

				case 21:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(160,64,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					break;

				case 22:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(192,128,GameCharacter.Typ.LeftRightChaoPink,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					break;

				// Both entries start Standing and get the same MovementString, but only slot 1 has
				// a visibility test.
				case 23:
					GameNPCs = new GameNPC[2];
					GameNPCs[0] = new GameNPC(64,160,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Right);
					// MovementString is set after the constructor call. Entries in other cases
					// that skip this assignment keep whatever the constructor leaves in it.
					GameNPCs[0].MovementString = "DLRSSSSS";
					GameNPCs[1] = new GameNPC(139,241,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Left);
					GameNPCs[1].MovementString = "DLRSSSSS";
					// Slot 1 is made Invisible while gameValues[3] < 2. Area 28 hides its Sonic and
					// Chao when gameValues[3] > 1. The two tests are exact complements, so at any
					// value exactly one of the two areas keeps that Chao in its starting state.
					if(gameValues[3] < 2) GameNPCs[1].State = (int)GameCharacter.Sta.Invisible;
					break;

				case 27:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(104,170,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					break;

				// Three slots. Sonic and the Chao share one counter test on gameValues[3], while
				// the bonus in slot 2 has its own flag.
				case 28:
					GameNPCs = new GameNPC[3];
					GameNPCs[0] = new GameNPC(416,394,GameCharacter.Typ.Sonic,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Left);
					GameNPCs[1] = new GameNPC(512,240,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Left);
					// The same one-letter MovementString is given to HeroChao entries in areas 29
					// and 73.
					GameNPCs[1].MovementString = "S";
					if(gameValues[3] > 1) 
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
						GameNPCs[1].State = (int)GameCharacter.Sta.Invisible;
					}
					// Slot 2 is built after the gameValues[3] test, which is safe because that
					// test only touches slots 0 and 1. ObjectBonus06 is gated by gameFlags[9]
					// here, by gameFlags[13] in area 64, and by gameFlags[24] in area 72.
					GameNPCs[2] = new GameNPC(578,377,GameCharacter.Typ.ObjectBonus06,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameFlags[9]) GameNPCs[2].State = (int)GameCharacter.Sta.Invisible;
					break;

				// Seven slots, none gated. Slot 6 is assigned before slot 5 (the save point),
				// which makes no difference because each assignment names its index.
				case 29:
					GameNPCs = new GameNPC[7];
					GameNPCs[0] = new GameNPC(293,138,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					GameNPCs[0].MovementString = "S";
					GameNPCs[1] = new GameNPC(1312,736,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Down);
					GameNPCs[2] = new GameNPC(1344,416,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Left);
					GameNPCs[3] = new GameNPC(1120,384,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Down);
					GameNPCs[4] = new GameNPC(1120,128,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Down);
					GameNPCs[6] = new GameNPC(1376,512,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[5] = new GameNPC(555,939,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					break;

				case 30:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(128,96,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					break;

				case 31:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(160,128,GameCharacter.Typ.LeftRightChaoPink,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					break;

				case 32:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(128,167,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					break;

				case 33:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(160,192,GameCharacter.Typ.LeftRightChaoOrange,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					break;

				// Ten slots. The ChinaHat in slot 8 is the only entry gated by gameFlags[0], the
				// lowest flag index read in this method. The save points and decorations built in
				// slots 2 to 6 reappear in area 73 with the same numbers but at different slots.
				case 40:
					GameNPCs = new GameNPC[10];
					GameNPCs[8] = new GameNPC(1762,1369,GameCharacter.Typ.ChinaHat,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameFlags[0])
						GameNPCs[8].State = (int)GameCharacter.Sta.Invisible;
					GameNPCs[2] = new GameNPC(360,202,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[3] = new GameNPC(840,1258,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[4] = new GameNPC(872,522,GameCharacter.Typ.ObjectFlower01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[5] = new GameNPC(1032,554,GameCharacter.Typ.ObjectFlower02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[6] = new GameNPC(424,1066,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[0] = new GameNPC(960,512,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[1] = new GameNPC(832,1024,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					// Slots 1 and 7 are the only entries here that get a MovementString, and each
					// gets a different value.
					GameNPCs[1].MovementString = "DRS";
					GameNPCs[7] = new GameNPC(448,896,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					GameNPCs[7].MovementString = "UDLRS";
					GameNPCs[9] = new GameNPC(1088,512,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					// CreatePlatforms runs only after every slot in this area is filled. It fires
					// once gameValues[4] is 3 or more: at 2 the test 2 > 2 fails, and at 3 it
					// passes. No other area tests gameValues[4].
					if(gameValues[4] > 2) 
					{
						CreatePlatforms();
					}
					break;

				case 41:
					GameNPCs = new GameNPC[2];
					GameNPCs[0] = new GameNPC(128,128,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[1] = new GameNPC(416,128,GameCharacter.Typ.LeftRightChaoPink,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					// Both entries are hidden once gameValues[7] reaches 5. The same ">= 5"
					// threshold is used in areas 51 to 63, 67 and 68, so changing it here alone
					// would leave the story state inconsistent between areas.
					if(gameValues[7] >= 5)
					{		
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
						GameNPCs[1].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				case 42:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(1128,42,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					break;

				// Two slots. The bonus goes into slot 1 before the save point fills slot 0.
				// ObjectBonus01 is gated by gameFlags[11] here, by gameFlags[4] in area 1, and by
				// gameFlags[20] in area 72.
				case 43:
					GameNPCs = new GameNPC[2];
					GameNPCs[1] = new GameNPC(493,970,GameCharacter.Typ.ObjectBonus01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameFlags[11]) 
						GameNPCs[1].State = (int)GameCharacter.Sta.Invisible;
					GameNPCs[0] = new GameNPC(456,1450,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					break;

				// An area can have a zero-length GameNPCs and still call CreatePlatforms. The test
				// here, gameValues[5] > 2, matches the one in area 46.
				case 44:
					GameNPCs = new GameNPC[0];
					if(gameValues[5] > 2)
					{
						CreatePlatforms();
					}
					break;

				case 45:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(456,202,GameCharacter.Typ.ObjectDream,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					// The dream object here is hidden once gameValues[5] passes 1. That happens
					// before area 46 can raise the counter from 3 to 4.
					if(gameValues[5] > 1) GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					break;

				// The array is empty. The code then runs the platform test and the counter step in
				// that order, both reading gameValues[5].
				case 46:
					GameNPCs = new GameNPC[0];
					if(gameValues[5] > 2)
					{
						CreatePlatforms();
					}
					// This is one of only two writes to game state in this method; the other is in
					// area 69. The step runs after the platform test. At 3, the test 3 > 2 calls
					// CreatePlatforms, and then the value becomes 4. On a later visit, 4 > 2 still
					// calls it, and 4 == 3 leaves the value alone. Values other than 3 are never
					// changed here.
					if(gameValues[5] == 3)
					{
						gameValues[5] = 4;
					}
					break;

				case 47:
					GameNPCs = new GameNPC[2];
					GameNPCs[0] = new GameNPC(360,138,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[1] = new GameNPC(392,298,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					GameNPCs[1].MovementString = "UDLRSSSS";
					// Hidden once gameValues[5] is 4 or more, which the step in area 46 produces.
					// At 3 this Chao is still in its starting state while area 45's dream object
					// is already hidden.
					if(gameValues[5] > 3) GameNPCs[1].State = (int)GameCharacter.Sta.Invisible;
					break;

				// ObjectBonus07 is gated by gameFlags[12] here. The copy in area 72, slot 59, is
				// gated by gameFlags[25].
				case 48:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(77,42,GameCharacter.Typ.ObjectBonus07,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameFlags[12]) GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					break;

				// The save point takes slot 1 and Sonic takes slot 0. Sonic is hidden by
				// gameFlags[10], which shows that flags gate characters too, not just bonus items.
				case 49:
					GameNPCs = new GameNPC[2];
					GameNPCs[1] = new GameNPC(1032,202,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[0] = new GameNPC(360,10,GameCharacter.Typ.Sonic,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Right);
					if(gameFlags[10]) GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					break;

				// Fifty-six slots. Slots 0 to 24 are the Chao and HeroChao entries, 25 to 53 are
				// save points and decorations, 54 is an ObjectRemoved entry, and 55 is a HeroChao
				// created Invisible. Area 72 reuses indexes 0 to 53 with the same leading numbers,
				// so moving an entry here breaks that match.
				case 51:
					GameNPCs = new GameNPC[56];
					GameNPCs[0] = new GameNPC(96,256,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[1] = new GameNPC(96,576,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					GameNPCs[2] = new GameNPC(128,960,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[3] = new GameNPC(352,992,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Right);
					GameNPCs[4] = new GameNPC(448,448,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[5] = new GameNPC(736,416,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					GameNPCs[6] = new GameNPC(960,320,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[7] = new GameNPC(1248,224,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Right);
					GameNPCs[8] = new GameNPC(1568,256,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[9] = new GameNPC(1536,640,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					GameNPCs[10] =new GameNPC(1408,672,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[11] =new GameNPC(96,1280,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Right);
					GameNPCs[12] =new GameNPC(384,1184,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[13] =new GameNPC(672,992,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					GameNPCs[14] =new GameNPC(864,1376,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[15] =new GameNPC(704,1632,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Right);
					GameNPCs[16] =new GameNPC(128,1600,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[17] =new GameNPC(640,1696,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					GameNPCs[18] =new GameNPC(160,1760,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[19] =new GameNPC(544,1376,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Right);
					GameNPCs[20] =new GameNPC(1248,768,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					GameNPCs[21] =new GameNPC(1536,736,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					GameNPCs[22] =new GameNPC(1376,128,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[23] =new GameNPC(288,2048,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Right);
					GameNPCs[24] =new GameNPC(32,896,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					// The loop bound of 25 covers exactly slots 0 to 24, the character slots, so
					// it must run after they are built and must change if characters are added or
					// moved. Slots from 25 upward are never hidden by this test.
					if(gameValues[7] >= 5)
					{
						for(int i=0;i<25;i++)
						{
							GameNPCs[i].State = (int)GameCharacter.Sta.Invisible;
						}
					}

					GameNPCs[54] =new GameNPC(374,992,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					// This ObjectRemoved entry stays in its starting state only when gameValues[7]
					// is exactly 5. Any other value, lower or higher, hides it. This differs
					// from the ">= 5" tests used for the Chao in this area.
					if(gameValues[7] != 5) GameNPCs[54].State = (int)GameCharacter.Sta.Invisible;


					// Built already Invisible at 0,0 with no flag or counter test. It sits at the
					// highest index and has no counterpart in area 72, where slot 55 holds a
					// bonus.
					GameNPCs[55] =new GameNPC(0,0,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Invisible,GameCharacter.Dir.Up);
					// Save points sit at slots 25, 49, 50 and 53. Area 72 keeps these four at the
					// same indexes with the same numbers, while its other slots from 26 to 52
					// switch to ObjectRemoved.
					GameNPCs[25] =new GameNPC(808,1642,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[26] =new GameNPC(392,2058,GameCharacter.Typ.ObjectFlower01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[27] =new GameNPC(232,1994,GameCharacter.Typ.ObjectFlower02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[28] =new GameNPC(328,1546,GameCharacter.Typ.ObjectPlant01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[29] =new GameNPC(232,1546,GameCharacter.Typ.ObjectCityBarrel01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[30] =new GameNPC(616,1642,GameCharacter.Typ.ObjectCityPlant01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[31] =new GameNPC(648,1322,GameCharacter.Typ.ObjectCityPlant02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[32] =new GameNPC(488,1226,GameCharacter.Typ.ObjectFlower01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[33] =new GameNPC(264,1226,GameCharacter.Typ.ObjectFlower02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[34] =new GameNPC(776,1002,GameCharacter.Typ.ObjectPlant01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[35] =new GameNPC(744,906,GameCharacter.Typ.ObjectCityBarrel01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[36] =new GameNPC(712,714,GameCharacter.Typ.ObjectCityPlant01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[37] =new GameNPC(136,202,GameCharacter.Typ.ObjectCityBarrel01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[38] =new GameNPC(488,362,GameCharacter.Typ.ObjectFlower01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[39] =new GameNPC(648,330,GameCharacter.Typ.ObjectRock01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[40] =new GameNPC(616,234,GameCharacter.Typ.ObjectFlower02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[41] =new GameNPC(904,234,GameCharacter.Typ.ObjectRock01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[42] =new GameNPC(840,458,GameCharacter.Typ.ObjectPlant01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[43] =new GameNPC(1160,554,GameCharacter.Typ.ObjectCityBarrel01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[44] =new GameNPC(1160,202,GameCharacter.Typ.ObjectCityPlant01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[45] =new GameNPC(1448,138,GameCharacter.Typ.ObjectCityBarrel01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[46] =new GameNPC(1448,586,GameCharacter.Typ.ObjectFlower01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[47] =new GameNPC(1320,618,GameCharacter.Typ.ObjectFlower02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[48] =new GameNPC(1384,810,GameCharacter.Typ.ObjectRock01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[49] =new GameNPC(1352,2218,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[50] =new GameNPC(1416,1098,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[51] =new GameNPC(1480,1130,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[52] =new GameNPC(904,2250,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[53] =new GameNPC(1160,1546,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					// Fires once gameValues[6] is 6 or more. Area 68 tests the same counter but
					// needs 8 or more, so at 6 or 7 only this area calls CreatePlatforms, and at 8
					// both do. Area 64 hides its ObjectDream at 2 or more on that counter.
					if(gameValues[6] > 5)
					{
						CreatePlatforms();
					}
					break;

				// Areas 52 to 63 each hide all of their entries with the same gameValues[7] >= 5
				// test and read no other state. At 4 every one of them keeps its starting state;
				// at 5 or more every one is hidden.
				case 52:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(160,64,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Down);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				case 53:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(320,128,GameCharacter.Typ.LeftRightChaoRed,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				case 54:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(32,192,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				case 55:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(96,96,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				case 56:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(64,192,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Up);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				case 57:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(128,96,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				// Both HeroChao entries start Standing and are hidden together. Neither gets a
				// MovementString, unlike the Standing entries in areas 23, 28 and 29.
				case 58:
					GameNPCs = new GameNPC[2];
					GameNPCs[0] = new GameNPC(32,192,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Left);
					GameNPCs[1] = new GameNPC(96,96,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
						GameNPCs[1].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				case 59:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(64,192,GameCharacter.Typ.LeftRightChaoPink,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				case 60:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(96,96,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Down);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				case 61:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(32,192,GameCharacter.Typ.LeftRightChaoOrange,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				case 62:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(64,96,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				// Two Walking HeroChao entries built facing opposite directions, hidden together
				// at gameValues[7] 5 or more.
				case 63:
					GameNPCs = new GameNPC[2];
					GameNPCs[0] = new GameNPC(128,192,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[1] = new GameNPC(64,160,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
						GameNPCs[1].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				// Six slots. The bonus and the ObjectDream are each gated separately, by
				// gameFlags[13] and by gameValues[6] > 1. The save points in slots 2 to 5 are
				// never gated.
				case 64:
					GameNPCs = new GameNPC[6];
					GameNPCs[0] = new GameNPC(45,394,GameCharacter.Typ.ObjectBonus06,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameFlags[13])
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					GameNPCs[1] = new GameNPC(45,42,GameCharacter.Typ.ObjectDream,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameValues[6] > 1)
					{
						GameNPCs[1].State = (int)GameCharacter.Sta.Invisible;
					}
					GameNPCs[2] = new GameNPC(1453,42,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[3] = new GameNPC(1549,394,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[4] = new GameNPC(909,234,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[5] = new GameNPC(141,650,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					break;

				// Five slots. Only the ObjectBonus03 in slot 0 is gated, by gameFlags[14]. The
				// other four are save points.
				case 66:
					GameNPCs = new GameNPC[5];
					GameNPCs[0] = new GameNPC(1581,240,GameCharacter.Typ.ObjectBonus03,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					if(gameFlags[14]) GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					GameNPCs[1] = new GameNPC(685,234,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[2] = new GameNPC(685,682,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[3] = new GameNPC(685,10,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[4] = new GameNPC(1677,682,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					break;

				// A single HeroChao under the same gameValues[7] >= 5 test used in areas 51 to 63.
				case 67:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(128,192,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Left);
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				// Four slots. Slot 3 is built before slot 0 so that both exist before the band
				// test below, which writes State on each of them.
				case 68:
					GameNPCs = new GameNPC[4];
					GameNPCs[3] = new GameNPC(352,256,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[0] = new GameNPC(352,256,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					// Three bands of gameValues[7] pick which of two entries at the same spot
					// (352,256) keep their starting state. Below 3 the Chao stays and the
					// ObjectRemoved entry is hidden. From 3 to 4 the Chao is hidden and the
					// ObjectRemoved entry stays. At 5 or more both are hidden.
					if(gameValues[7] >= 5)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
						GameNPCs[3].State = (int)GameCharacter.Sta.Invisible;
					}
					else if(gameValues[7] >= 3)
					{
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					else
						GameNPCs[3].State = (int)GameCharacter.Sta.Invisible;

					// Slots 1 and 2 are built after the band test, which touches only slots 0 and
					// 3, so these two are never gated.
					GameNPCs[1] = new GameNPC(640,608,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Down);
					GameNPCs[2] = new GameNPC(647,301,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					
					// Fires once gameValues[6] is 8 or more: at 7 the test 7 > 7 fails, and at 8
					// it passes. This is a higher bar than area 51's test on the same counter.
					if(gameValues[6] > 7) 
					{
						CreatePlatforms();
					}
					break;

				// The only area where map.Map is changed in this method. A single Sonic is built
				// and then gated by gameValues[7].
				case 69:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(256,32,GameCharacter.Typ.Sonic,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Right);
					// Sonic is hidden and the tile is changed as soon as gameValues[7] reaches 1,
					// the lowest threshold on that counter in this method.
					if(gameValues[7] >= 1)
					{
						// Writes 0 into cell [1,10] of map.Map every time this area is set up
						// while gameValues[7] is 1 or more. The change is not recorded in
						// gameFlags or gameValues here, so it depends on this call being repeated.
						// map.Map must have at least 2 rows and 11 columns.
						map.Map[1,10] = 0;
						GameNPCs[0].State = (int)GameCharacter.Sta.Invisible;
					}
					break;

				// Two slots, neither gated. The Walking Chao is built with the same numbers as the
				// single Chao in area 30.
				case 70:
					GameNPCs = new GameNPC[2];
					GameNPCs[0] = new GameNPC(128,96,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[1] = new GameNPC(71,173,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Right);
					break;

				// Same type, numbers, state and direction as area 31.
				case 71:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(160,128,GameCharacter.Typ.LeftRightChaoPink,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					break;

				// Sixty-two slots. Slots 0 to 53 match area 51's indexes and leading numbers, 54
				// to 59 are bonuses, 60 is an ObjectDream, and 61 is a Sonic created Invisible.
				case 72:
					GameNPCs = new GameNPC[62];
					GameNPCs[54] = new GameNPC(546,281,GameCharacter.Typ.ObjectBonus01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[55] = new GameNPC(834,921,GameCharacter.Typ.ObjectBonus02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[56] = new GameNPC(834,1529,GameCharacter.Typ.ObjectBonus03,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[57] = new GameNPC(290,1753,GameCharacter.Typ.ObjectBonus05,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[58] = new GameNPC(546,1145,GameCharacter.Typ.ObjectBonus06,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[59] = new GameNPC(546,1561,GameCharacter.Typ.ObjectBonus07,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					// Bonus slots 54 to 59 map in order to flags 20 to 25. Each of these flags
					// differs from the flag that gates the same bonus type elsewhere, so hiding
					// one copy does not hide another.
					if(gameFlags[20]) GameNPCs[54].State = (int)GameCharacter.Sta.Invisible;
					if(gameFlags[21]) GameNPCs[55].State = (int)GameCharacter.Sta.Invisible;
					if(gameFlags[22]) GameNPCs[56].State = (int)GameCharacter.Sta.Invisible;
					if(gameFlags[23]) GameNPCs[57].State = (int)GameCharacter.Sta.Invisible;
					if(gameFlags[24]) GameNPCs[58].State = (int)GameCharacter.Sta.Invisible;
					if(gameFlags[25]) GameNPCs[59].State = (int)GameCharacter.Sta.Invisible;
					GameNPCs[60] = new GameNPC(194,153,GameCharacter.Typ.ObjectDream,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					// Hidden once gameValues[7] is 3 or more, the same point at which area 68
					// hides its Chao and shows its ObjectRemoved entry.
					if(gameValues[7] >= 3) GameNPCs[60].State = (int)GameCharacter.Sta.Invisible;
					// Slots 0 to 24 mirror area 51's Chao and HeroChao at the same numbers but use
					// ObjectRemoved. None of these slots here has a State test.
					GameNPCs[0] = new GameNPC(96,256,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[1] = new GameNPC(96,576,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[2] = new GameNPC(128,960,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[3] = new GameNPC(352,992,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[4] = new GameNPC(448,448,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[5] = new GameNPC(736,416,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[6] = new GameNPC(960,320,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[7] = new GameNPC(1248,224,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[8] = new GameNPC(1568,256,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[9] = new GameNPC(1536,640,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[10] = new GameNPC(1408,672,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[11] = new GameNPC(96,1280,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[12] = new GameNPC(384,1184,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[13] = new GameNPC(672,992,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[14] = new GameNPC(864,1376,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[15] = new GameNPC(704,1632,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[16] = new GameNPC(128,1600,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[17] = new GameNPC(640,1696,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[18] = new GameNPC(160,1760,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[19] = new GameNPC(544,1376,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[20] = new GameNPC(1248,768,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[21] = new GameNPC(1536,736,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[22] = new GameNPC(1376,128,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[23] = new GameNPC(288,2048,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[24] = new GameNPC(32,896,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[25] = new GameNPC(808,1642,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[26] = new GameNPC(392,2058,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[27] = new GameNPC(232,1994,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[28] = new GameNPC(328,1546,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[29] = new GameNPC(232,1546,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[30] = new GameNPC(616,1642,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[31] = new GameNPC(648,1322,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[32] = new GameNPC(488,1226,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[33] = new GameNPC(264,1226,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[34] = new GameNPC(776,1002,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[35] = new GameNPC(744,906,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[36] = new GameNPC(712,714,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[37] = new GameNPC(136,202,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[38] = new GameNPC(488,362,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[39] = new GameNPC(648,330,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[40] = new GameNPC(616,234,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[41] = new GameNPC(904,234,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[42] = new GameNPC(840,458,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[43] = new GameNPC(1160,554,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[44] = new GameNPC(1160,202,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[45] = new GameNPC(1448,138,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[46] = new GameNPC(1448,586,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[47] = new GameNPC(1320,618,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[48] = new GameNPC(1384,810,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[49] = new GameNPC(1352,2218,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[50] = new GameNPC(1416,1098,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[51] = new GameNPC(1480,1130,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[52] = new GameNPC(904,2250,GameCharacter.Typ.ObjectRemoved,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[53] = new GameNPC(1160,1546,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					// Built already Invisible at 0,0 and never gated. Like area 51's slot 55, it
					// is the last index in the array.
					GameNPCs[61] = new GameNPC(0,0,GameCharacter.Typ.Sonic,
						GameCharacter.Sta.Invisible,GameCharacter.Dir.Up);
					break;

				// Sixteen slots, none gated by a flag. The save points at 360,202 and 840,1258,
				// the two flowers and the tree at 424,1066 match area 40's numbers but sit in
				// slots 14, 15, 3, 4 and 5, and there is no ChinaHat.
				case 73:
					GameNPCs = new GameNPC[16];
					GameNPCs[1] = new GameNPC(1762,1391,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Left);
					GameNPCs[1].MovementString = "S";
					GameNPCs[0] = new GameNPC(3074,985,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Left);
					GameNPCs[2] = new GameNPC(2818,793,GameCharacter.Typ.HeroChao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Down);
					GameNPCs[14] = new GameNPC(360,202,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[15] = new GameNPC(840,1258,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[3] = new GameNPC(872,522,GameCharacter.Typ.ObjectFlower01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[4] = new GameNPC(1032,554,GameCharacter.Typ.ObjectFlower02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[5] = new GameNPC(424,1066,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[6] = new GameNPC(2184,1354,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[7] = new GameNPC(3144,490,GameCharacter.Typ.ObjectSavePoint,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[8] = new GameNPC(3080,1162,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[9] = new GameNPC(2792,1162,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[10] =new GameNPC(3112,522,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[11] =new GameNPC(2760,554,GameCharacter.Typ.ObjectTree01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[12] =new GameNPC(3048,970,GameCharacter.Typ.ObjectFlower01,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					GameNPCs[13] =new GameNPC(2856,842,GameCharacter.Typ.ObjectFlower02,
						GameCharacter.Sta.Standing,GameCharacter.Dir.Up);
					// Fires once gameValues[8] reaches 3. This is the only area that reads
					// gameValues[8], and the test runs after all sixteen slots are filled.
					if(gameValues[8] >= 3) 
					{
						CreatePlatforms();
					}
					break;

				// Same type, numbers, state and direction as area 13, with no gate.
				case 74:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(160,64,GameCharacter.Typ.Chao,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Down);
					break;

				// Same type, numbers, state and direction as area 14, with no gate.
				case 75:
					GameNPCs = new GameNPC[1];
					GameNPCs[0] = new GameNPC(192,128,GameCharacter.Typ.LeftRightChaoRed,
						GameCharacter.Sta.Walking,GameCharacter.Dir.Right);
					break;

				// Numbers reaching this branch include 0, 5, 9, 17, 24 to 26, 34 to 39, 50, 65,
				// anything above 75 and any negative number. No flag or counter is read, and
				// CreatePlatforms is not called here.
				default:
					GameNPCs = new GameNPC[0];
					break;
			}
		}
        #endregion
    }
}
