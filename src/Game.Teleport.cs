/*
 * Moves the player between numbered maps when they stand on an exit. Teleport turns the player's
 * pixel position into tile coordinates, looks up the current mapNo in one large switch, and for a
 * matching exit rewrites mapNo, the player's pixel position and usually their facing. It shares
 * state with the rest of the Game form through the fields mapNo, player, map and gameValues, and
 * the constants TILE_WIDTH, TILE_HEIGHT, SCREEN_WIDTH and SCREEN_HEIGHT. Only after the switch has
 * settled on a destination does it build a new GameMap and call SetUpMap with the new number. Some
 * exits depend on gameValues entries 3 and 7, so the same door can lead to different maps.
 */
using System;
using System.Windows.Forms;

namespace Knuckles
{
	public partial class Game : System.Windows.Forms.Form
	{

        /// <summary>
        /// Reads the current tile once, and every branch of the switch then works from those two
        /// cached values, so changes to player.X and player.Y inside a branch never feed back into
        /// the choice of exit. A call that matches nothing leaves mapNo, the position and the
        /// facing as they were. Nothing here checks what kind of tile the player is on, so a map
        /// with an unconditional case moves the player whatever tile triggered the call.
        /// </summary>
        private void Teleport(){//teleport player to various maps
            // Integer division gives the tile column. C# truncates toward zero, so with a tile
            // width of 32, X = 70 gives column 2, and any X from -31 to 31 gives column 0. A
            // negative column only appears once X reaches -TILE_WIDTH or below.
            int playerX = player.X / TILE_WIDTH;
            // The row is derived the same way from player.Y and TILE_HEIGHT. Width and height use
            // separate constants, so tiles that are not square still give the right row and
            // column.
            int playerY = player.Y / TILE_HEIGHT;
            // Starts true and is cleared only in the else branches where a conditional map finds
            // no matching exit. The unconditional cases never touch it, so they always lead to a
            // rebuild after the switch.
            bool teleported = true;
            // Writes the computed tile to the console on every call, before any branch runs,
            // showing the exact coordinates the exit tests below compare against.
            Console.WriteLine("X: "+ playerX + "   Y: "+ playerY);
            // Each case handles one source map. Exits inside a case are tested in source order and
            // the first match wins, so overlapping conditions resolve to the earlier branch. A
            // mapNo with no case reaches default and returns at once.
            switch(mapNo){
                case 1:
                    // Doors on map 1 are two tiles wide: a hit on either of the two listed columns
                    // in the given row counts. All five exits here need both the column and the
                    // row to match, so a player elsewhere on rows 22, 29, 31, 25 or 2 is not
                    // moved.
                    if((playerX == 26 || playerX == 27) && playerY == 22){
                        mapNo = 2;
                        // The destination is written in pixels, and the second term centres the
                        // sprite inside that tile. With a tile width of 32 and a sprite 20 wide,
                        // 128 + (32 - 20) / 2 = 134. Integer division drops half pixels, and a
                        // sprite wider than the tile makes the term negative, shifting it left of
                        // the tile's edge. Most destinations below reuse this formula.
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        // Facing is replaced on arrival, whatever direction the player held before
                        // the call.
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 24 || playerX == 25) && playerY == 29){
                        mapNo = 3;
                        player.X = 192 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 30 || playerX == 31) && playerY == 31){
                        mapNo = 4;
                        // With no base offset the player lands in tile column 0, placed only by
                        // the centring term.
                        player.X = (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 6 || playerX == 7) && playerY == 25){
                        mapNo = 5;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 416 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        // Unlike the other four exits from map 1, this one faces the player LEFT
                        // on arrival in map 5.
                        player.Direction = GamePlayer.LEFT;
                    } else if((playerX == 35 || playerX == 36) && playerY == 2){
                        // Map 9 is entered on its top row, with Y reduced to the centring term
                        // alone.
                        mapNo = 9;
                        player.X = 832 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else {
                        // No exit matched on map 1, so clearing the flag keeps the current GameMap
                        // and leaves the player's position untouched.
                        teleported = false;
                    }
                    break;
                case 2:
                        // Map 2 has only one exit, so any exit tile found here returns to map 1
                        // without checking the position. teleported stays true and the map is
                        // always rebuilt.
                        mapNo = 1;
                        // Maps 2, 3 and 4 each return to a different point on map 1, so the
                        // arrival position depends on which map the player left, not on where they
                        // stood in it.
                        player.X = 864 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 736 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                // Map 3 follows the same single-exit pattern as map 2: an unconditional return to
                // map 1, with teleported left true.
                case 3:
                        mapNo = 1;
                        player.X = 800 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 960 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                // Map 4 also returns unconditionally to map 1; as for maps 2 and 3, the player
                // faces RIGHT on arrival.
                case 4:
                        mapNo = 1;
                        player.X = 992 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1024 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 5:
                    // Map 5 tells its two exits apart by row alone, so any column in row 13
                    // returns to map 1 and any column in row 7 goes on to map 6.
                    if(playerY == 13){
                        mapNo = 1;
                        player.X = 192 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 800 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 7){
                        mapNo = 6;
                        player.X = 640 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else {
                        // Any other row on map 5 leaves the player where they are and skips the
                        // rebuild.
                        teleported = false;
                    }
                    break;
                case 6:
                    // Map 6 has four exits, each picked by row only: 8, 34, 1 and 4. The rows are
                    // all different, so the order of the tests does not change which branch runs.
                    if(playerY == 8){
                        mapNo = 5;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 34){
                        mapNo = 7;
                        player.X = 416 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 416 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 1){
                        // Row 1 here and row 11 on map 9 form a pair of links: each sends the
                        // player into the other map.
                        mapNo = 9;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 352 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 4){
                        // Map 10 is entered on its top row, since the Y base is zero.
                        mapNo = 10;
                        player.X = 640 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else {
                        teleported = false;
                    }
                    break;
                case 7:
                    // Map 7 links back to map 6 through row 13 and forward to map 8 through row 0.
                    if(playerY == 13){
                        mapNo = 6;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1088 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 0){
                        mapNo = 8;
                        player.X = 480 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 320 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else {
                        teleported = false;
                    }
                    break;
                // Map 8's exits sit in the adjacent rows 10 and 9, which lead to different maps (7
                // and 11), plus row 1 leading to map 12. Because the tests compare whole rows, a
                // single row step changes which exit would fire.
                case 8:
                    if(playerY == 10){
                        mapNo = 7;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 9){
                        mapNo = 11;
                        player.X = 416 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 384 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 1){
                        mapNo = 12;
                        player.X = 960 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1024 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else {
                        teleported = false;
                    }
                    break;
                case 9:
                    // Map 9 connects back to map 1 through row 0 and to map 6 through row 11.
                    if(playerY == 0){
                        mapNo = 1;
                        player.X = 1184 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 64 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 11){
                        mapNo = 6;
                        player.X = 640 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else {
                        teleported = false;
                    }
                    break;
                // Map 10 sits between map 6, reached through row 0, and map 11, reached through
                // row 21.
                case 10:
                    if(playerY == 0){
                        mapNo = 6;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 128 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 21){
                        mapNo = 11;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    } else {
                        teleported = false;
                    }
                    break;
                // Map 11 can be entered from both map 8 and map 10 and has an exit back to each:
                // row 0 to map 10 and row 12 to map 8.
                case 11:
                    if(playerY == 0){
                        mapNo = 10;
                        player.X = 160 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 640 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if(playerY == 12){
                        mapNo = 8;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else {
                        teleported = false;
                    }
                    break;
                case 12:
                    // Map 12 has nine exits, each a two-column door in one row. No two branches
                    // share both a column and a row, so the first-match order does not matter
                    // here. Maps 13 to 16, 21 and 22 return unconditionally, while maps 8, 17 and
                    // 23 check their own rows.
                    if((playerX == 30 || playerX == 31) && playerY == 32){
                        mapNo = 8;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if((playerX == 24 || playerX == 25) && playerY == 24){
                        mapNo = 16;
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 29 || playerX == 30) && playerY == 15){
                        mapNo = 15;
                        player.X = 64 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 20 || playerX == 21) && playerY == 16){
                        mapNo = 14;
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 24 || playerX == 25) && playerY == 7){
                        mapNo = 13;
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 32 || playerX == 33) && playerY == 6){
                        mapNo = 17;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 416 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if((playerX == 77 || playerX == 78) && playerY == 30){
                        // The three doors at columns 73 to 79 lead to maps 21, 22 and 23; the
                        // returns in cases 21 to 23 use the largest X bases found for map 12.
                        mapNo = 21;
                        player.X = 64 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 78 || playerX == 79) && playerY == 17){
                        mapNo = 22;
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 73 || playerX == 74) && playerY == 9){
                        mapNo = 23;
                        player.X = 64 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else {
                        teleported = false;
                    }
                    break;
                // Maps 13 to 16 each have one unconditional exit back to map 12, each arriving at
                // its own point and facing RIGHT.
                case 13:
                        mapNo = 12;
                        player.X = 800 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 14:
                        mapNo = 12;
                        player.X = 672 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 544 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 15:
                        mapNo = 12;
                        player.X = 960 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 512 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 16:
                        mapNo = 12;
                        player.X = 800 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 800 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 17:
                    // Map 17 returns to map 12 through row 13 and continues to map 18 through row
                    // 0, where the player arrives in column 0 facing UP.
                    if(playerY == 13){
                        mapNo = 12;
                        player.X = 1024 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 192 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 0){
                        mapNo = 18;
                        player.X = (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 640 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else {
                        teleported = false;
                    }
                    break;
                case 18:
                    // Map 18 returns to map 17 through row 21 and continues to map 19 through row
                    // 9.
                    if(playerY == 21){
                        mapNo = 17;
                        player.X = 160 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    } else if(playerY == 9){
                        mapNo = 19;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else {
                        teleported = false;
                    }
                    break;
                case 19:
                    // playerX < 1 holds for every X below TILE_WIDTH: those give column 0 or, from
                    // -TILE_WIDTH downward, a negative column. So a player at or past the left
                    // edge in row 1 goes back to map 18.
                    if(playerX < 1 && playerY == 1){
                        mapNo = 18;
                        player.X = 832 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerX > 28 && playerY == 9){
                        mapNo = 20;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 160 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else {
                        teleported = false;
                    }
                    break;
                case 20:
                    // Map 20 has one exit, in row 5, back to map 19; any other row leaves the
                    // player in place.
                    if(playerY == 5){
                        mapNo = 19;
                        player.X = 896 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 21:
                        // Maps 21 and 22 each return unconditionally to map 12, at the X bases
                        // 2496 and 2528.
                        mapNo = 12;
                        player.X = 2496 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 992 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 22:
                        mapNo = 12;
                        player.X = 2528 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 576 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 23:
                    // Map 23 returns to map 12 through row 9 whatever the state of gameValues.
                    if(playerY == 9){
                        mapNo = 12;
                        player.X = 2368 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 320 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    } else if(playerY == 3 && gameValues[3] > 0){
                        mapNo = 24;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else {
                        teleported = false;
                    }
                    break;
                case 24:
                    // Maps 24, 25 and 26 share one layout of exits: row 7 with a column below 2,
                    // row 8 with a column above 11, row 0, and row 15. The row 7 and row 8 tests
                    // also check the column, so a player elsewhere in those rows falls through to
                    // the later tests and then stays put.
                    if(playerY == 7 && playerX < 2){
                        mapNo = 23;
                        player.X = 64 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 96 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 8 && playerX > 11){
                        // This exit keeps mapNo at 24, so the flag stays true and the same map is
                        // rebuilt with the player moved to the new point, facing LEFT.
                        mapNo = 24;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 0){
                        // Rows 0 and 15 on map 24 both lead to map 25 at different points, and the
                        // matching exits on map 25 lead back to map 24 at the same coordinates:
                        // (224, 448) facing UP and (192, 32) facing RIGHT.
                        mapNo = 25;
                        player.X = 224 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 448 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if(playerY == 15){
                        mapNo = 25;
                        player.X = 192 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    } else
                        teleported = false;
                    break;
                case 25:
                    // Map 25's two side exits both go on to map 26, while its top and bottom rows
                    // go back to map 24.
                    if(playerY == 7 && playerX < 2){
                        mapNo = 26;
                        player.X = 384 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 8 && playerX > 11){
                        mapNo = 26;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 0){
                        mapNo = 24;
                        player.X = 224 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 448 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if(playerY == 15){
                        mapNo = 24;
                        player.X = 192 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    } else
                        teleported = false;
                    break;
                case 26:
                    // Map 26 mirrors map 25: its side exits go back to map 25 using the same
                    // arrival points map 25 uses on map 26, and rows 0 and 15 move on to map 27.
                    if(playerY == 7 && playerX < 2){
                        mapNo = 25;
                        player.X = 384 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 8 && playerX > 11){
                        mapNo = 25;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 0){
                        mapNo = 27;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 448 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if(playerY == 15){
                        mapNo = 27;
                        // Arrival is in column 0 of map 27, placed by the centring term alone.
                        player.X = (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    } else
                        teleported = false;
                    break;
                case 27:
                    // Map 27 goes on to map 28 through row 8 and back to map 26 through rows 0 and
                    // 15, reusing the arrival points (224, 448) and (192, 32) seen on the other
                    // vertical links among maps 24 to 26.
                    if(playerY == 8){
                        mapNo = 28;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 0){
                        mapNo = 26;
                        player.X = 224 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 448 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if(playerY == 15){
                        mapNo = 26;
                        player.X = 192 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    } else
                        teleported = false;
                    break;
                case 28:
                    // Map 28 leads on to map 29 through row 3 and back to map 27 through row 1.
                    if(playerY == 3){
                        mapNo = 29;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 192 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 1){
                        mapNo = 27;
                        player.X = 192 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 29:
                    // Map 29 has six exits. The four two-column doors are tested before the
                    // whole-row exits in rows 6 and 31; none of the doors sit in those rows, so
                    // the ordering does not change which branch runs.
                    if((playerX == 37 || playerX == 38) && playerY == 25){
                        mapNo = 30;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 39 || playerX == 40) && playerY == 18){
                        mapNo = 31;
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 30 || playerX == 31) && playerY == 4){
                        mapNo = 33;
                        player.X = 64 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 40 || playerX == 41) && playerY == 7){
                        mapNo = 32;
                        player.X = 64 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if(playerY == 6){
                        // Any column in row 6 returns to map 28.
                        mapNo = 28;
                        player.X = 576 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 96 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 31){
                        // Any column in row 31 enters map 34 on its top row.
                        mapNo = 34;
                        player.X = 544 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 30:
                    // Maps 30 to 33 each return unconditionally to map 29 at a different point,
                    // facing RIGHT.
                    mapNo = 29;
                    player.X = 1216 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                    player.Y = 832 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                    player.Direction = GamePlayer.RIGHT;
                    break;
                case 31:
                    mapNo = 29;
                    player.X = 1280 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                    player.Y = 608 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                    player.Direction = GamePlayer.RIGHT;
                    break;
                case 32:
                    mapNo = 29;
                    player.X = 1312 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                    player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                    player.Direction = GamePlayer.RIGHT;
                    break;
                case 33:
                    mapNo = 29;
                    player.X = 992 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                    player.Y = 160 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                    player.Direction = GamePlayer.RIGHT;
                    break;
                case 34:
                    // Map 34's way back to map 29 needs the exact tile (18, 0), a single column
                    // rather than the two-column doors used elsewhere.
                    if(playerY == 0 && playerX == 18){
                        mapNo = 29;
                        player.X = 352 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 992 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerX < 9){
                        // Every other tile with a column below 9 leads into map 35, in any row.
                        // Since 18 is not below 9, this test and the (18, 0) test never overlap.
                        mapNo = 35;
                        // X keeps the player's offset within the tile instead of centring them:
                        // player.X minus playerX * TILE_WIDTH is that offset for a non-negative X.
                        // With a tile width of 32 and X = 70, playerX is 2, the offset is 6 and
                        // the new X is 870.
                        player.X = 864 + (player.X - (playerX) * TILE_WIDTH);
                        // Y is shifted by a fixed 544 rather than replaced, so the vertical
                        // position carries over. Facing is left unchanged in this branch and in
                        // the edge branches of maps 35 to 39.
                        player.Y += 544;
                    } else
                        teleported = false;
                    break;
                case 35:
                    // Maps 35 to 38 share the same edge bands: columns below 8 or above 27, rows
                    // below 10 or above 26. Column tests come first, so a player in a corner, such
                    // as column 5 and row 3, is handled as a horizontal crossing and only X
                    // changes.
                    if(playerX < 8){
                        mapNo = 35;
                        // Horizontal crossings on map 35 stay on map 35 and only shift X by 608
                        // toward the far side. For the move not to fire again on the next call,
                        // the shifted column has to land between 8 and 27.
                        player.X += 608;
                    } else if(playerX > 27){
                        mapNo = 35;
                        player.X -= 608;
                    } else if(playerY < 10){
                        // Vertical crossings change to map 36 and shift Y by 512 away from the
                        // edge reached, adding for the top band and subtracting for the bottom
                        // one, so the column and sub-tile offsets carry over.
                        mapNo = 36;
                        player.Y += 512;
                    } else if(playerY > 26){
                        mapNo = 36;
                        player.Y -= 512;
                    } else
                        teleported = false;
                    break;
                case 36:
                    // Map 36 sends horizontal crossings on to map 37 and vertical ones back to map
                    // 35, with the same thresholds and shifts.
                    if(playerX < 8){
                        mapNo = 37;
                        player.X += 608;
                    } else if(playerX > 27){
                        mapNo = 37;
                        player.X -= 608;
                    } else if(playerY < 10){
                        mapNo = 35;
                        player.Y += 512;
                    } else if(playerY > 26){
                        mapNo = 35;
                        player.Y -= 512;
                    } else
                        teleported = false;
                    break;
                case 37:
                    // Map 37 sends horizontal crossings back to map 36 and vertical ones on to map
                    // 38.
                    if(playerX < 8){
                        mapNo = 36;
                        player.X += 608;
                    } else if(playerX > 27){
                        mapNo = 36;
                        player.X -= 608;
                    } else if(playerY < 10){
                        mapNo = 38;
                        player.Y += 512;
                    } else if(playerY > 26){
                        mapNo = 38;
                        player.Y -= 512;
                    } else
                        teleported = false;
                    break;
                case 38:
                    // Map 38's horizontal crossings enter map 39 and also subtract 544 from Y,
                    // reversing the 544 added on entry from map 34; its vertical crossings lead
                    // back to map 37.
                    if(playerX < 8){
                        mapNo = 39;
                        player.X += 608;
                        player.Y -= 544;
                    } else if(playerX > 27){
                        mapNo = 39;
                        player.X -= 608;
                        player.Y -= 544;
                    } else if(playerY < 10){
                        mapNo = 37;
                        player.Y += 512;
                    } else if(playerY > 26){
                        mapNo = 37;
                        player.Y -= 512;
                    } else
                        teleported = false;
                    break;
                case 39:
                    // On map 39 the horizontal crossings add the 544 back on the way into map 35.
                    // Its top and bottom bands have no exit; after the column checks, only the
                    // tile (23, 16) is tested.
                    if(playerX < 8){
                        mapNo = 35;
                        player.X += 608;
                        player.Y += 544;
                    } else if(playerX > 27){
                        mapNo = 35;
                        player.X -= 608;
                        player.Y += 544;
                    } else if(playerY == 16 && playerX == 23){
                        // Tile (23, 16) leads into map 73 when gameValues[7] is 5 or more,
                        // otherwise into map 40. Both share the arrival point (320, 224), and maps
                        // 41 and 42 apply the same test when returning.
                        if(gameValues[7] >= 5)
                            mapNo = 73;
                        else
                            mapNo = 40;
                        player.X = 320 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else
                        teleported = false;
                    break;
                case 40:
                    // Map 40 has four two-column doors: two lead to map 41 at different points,
                    // one goes back to map 39 and one goes on to map 42. Case 73 repeats these
                    // four branches with the same coordinates.
                    if((playerX == 27 || playerX == 28) && playerY == 22){
                        mapNo = 41;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 32 || playerX == 33) && playerY == 22){
                        mapNo = 41;
                        player.X = 352 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 8 || playerX == 9) && playerY == 7){
                        mapNo = 39;
                        player.X = 704 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 512 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if((playerX == 11 || playerX == 12) && playerY == 28){
                        mapNo = 42;
                        player.X = 320 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 41:
                    if((playerX == 2 || playerX == 3) && playerY == 10){
                        // Both doors out of map 41 choose between map 73 and map 40 with the same
                        // gameValues[7] >= 5 test used on map 39, so the player comes back to the
                        // version they entered as long as that value has not changed in between.
                        if(gameValues[7] >= 5)
                            mapNo = 73;
                        else
                            mapNo = 40;
                        player.X = 896 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 736 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    } else if((playerX == 10 || playerX == 11) && playerY == 10){
                        if(gameValues[7] >= 5)
                            mapNo = 73;
                        else
                            mapNo = 40;
                        player.X = 1056 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 736 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    } else
                        teleported = false;
                    break;
                case 42:
                    // Row 0 returns to map 40 or 73 by the same test, row 1 enters map 43 and row
                    // 8 enters map 45.
                    if(playerY == 0){
                        if(gameValues[7] >= 5)
                            mapNo = 73;
                        else
                            mapNo = 40;
                        player.X = 416 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 896 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 1){
                        mapNo = 43;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 8){
                        mapNo = 45;
                        player.X = 576 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 43:
                    // Map 43 links back to map 42 through row 0 and on to map 44 through row 46.
                    if(playerY == 0){
                        mapNo = 42;
                        player.X = 1184 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 46){
                        mapNo = 44;
                        player.X = 480 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 672 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 44:
                    // Map 44 has three exits chosen by row: 21 back to map 43, 6 to map 49 and 14
                    // to map 45.
                    if(playerY == 21){
                        mapNo = 43;
                        player.X = 224 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1472 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 6){
                        mapNo = 49;
                        player.X = 960 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 14){
                        mapNo = 45;
                        player.X = 576 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 640 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 45:
                    // Map 45 links to map 44 through row 20, to map 42 through row 1 and to map 46
                    // through row 12.
                    if(playerY == 20){
                        mapNo = 44;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 448 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 1){
                        mapNo = 42;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 12){
                        mapNo = 46;
                        player.X = 2080 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 160 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 46:
                    // Map 46 leads back to map 45 through row 5 and to maps 48 and 47 through rows
                    // 1 and 7.
                    if(playerY == 5){
                        mapNo = 45;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 384 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 1){
                        mapNo = 48;
                        player.X = 576 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 320 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 7){
                        mapNo = 47;
                        player.X = 576 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 47:
                    // Maps 47 and 48 each have one exit back to map 46 and keep the player in
                    // place on any other row.
                    if(playerY == 0){
                        mapNo = 46;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else
                        teleported = false;
                    break;
                case 48:
                    if(playerY == 10){
                        mapNo = 46;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else
                        teleported = false;
                    break;
                case 49:
                    // Map 49's two exits are both in row 7 and are told apart by column alone:
                    // columns 30 and 31 go back to map 44, columns 7 and 8 go on to map 50.
                    if((playerX == 30 || playerX == 31) && playerY == 7){
                        mapNo = 44;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 192 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if((playerX == 7 || playerX == 8) && playerY == 7){
                        mapNo = 50;
                        player.X = 640 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 64 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 50:
                    // Map 50 uses the adjacent rows 2 and 1 for its two exits, back to map 49 and
                    // on to map 51.
                    if(playerY == 2){
                        mapNo = 49;
                        player.X = 288 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 1){
                        mapNo = 51;
                        player.X = 1408 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 2304 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 51:
                    // Map 51 has sixteen two-column doors. Twelve lead to maps 52 to 63, which
                    // return here unconditionally; the other four go to maps 64, 65 and 68 and
                    // back to map 50.
                    if((playerX == 16 || playerX == 17) && playerY == 10){
                        mapNo = 52;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 6 || playerX == 7) && playerY == 16){
                        mapNo = 55;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 25 || playerX == 26) && playerY == 30){
                        mapNo = 54;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 5 || playerX == 6) && playerY == 37){
                        mapNo = 59;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 16 || playerX == 17) && playerY == 37){
                        mapNo = 60;
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 22 || playerX == 23) && playerY == 40){
                        mapNo = 61;
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 19 || playerX == 20) && playerY == 21){
                        mapNo = 58;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 16 || playerX == 17) && playerY == 50){
                        mapNo = 62;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 25 || playerX == 26) && playerY == 49){
                        mapNo = 56;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 8 || playerX == 9) && playerY == 56){
                        mapNo = 57;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 256 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 12 || playerX == 13) && playerY == 47){
                        mapNo = 53;
                        player.X = 256 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 5 || playerX == 6) && playerY == 6){
                        mapNo = 63;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 41 || playerX == 42) && playerY == 35){
                        // The doors to maps 64, 65 and 68 are repeated with identical coordinates
                        // in case 72.
                        mapNo = 64;
                        player.X = 1664 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 704 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if((playerX == 44 || playerX == 45) && playerY == 72){
                        mapNo = 50;
                        // This door in row 72 returns to map 50, arriving at pixel (32, 32) plus
                        // the centring term.
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if((playerX == 34 || playerX == 35) && playerY == 49){
                        mapNo = 65;
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 736 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if((playerX == 7 || playerX == 8) && playerY == 75){
                        mapNo = 68;
                        player.X = 800 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 64 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 52:
                        // Maps 52 to 63 each return unconditionally to map 51 at their own arrival
                        // point, facing RIGHT. With no row check, teleported stays true whatever
                        // tile started the call.
                        mapNo = 51;
                        player.X = 544 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 352 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 53:
                        mapNo = 51;
                        player.X = 416 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1536 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 54:
                        mapNo = 51;
                        player.X = 832 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 992 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 55:
                        mapNo = 51;
                        player.X = 224 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 544 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 56:
                        mapNo = 51;
                        player.X = 832 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1600 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 57:
                        mapNo = 51;
                        player.X = 288 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1824 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 58:
                        mapNo = 51;
                        player.X = 640 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 704 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 59:
                        mapNo = 51;
                        player.X = 192 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1216 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 60:
                        mapNo = 51;
                        player.X = 544 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1216 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 61:
                        mapNo = 51;
                        player.X = 736 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1312 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 62:
                        mapNo = 51;
                        player.X = 544 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1632 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 63:
                        mapNo = 51;
                        player.X = 192 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 64:
                    if(playerY == 22){
                        // Leaving map 64 goes to map 72 only while gameValues[7] is between 1 and
                        // 4 inclusive; zero, negative values and 5 or more all go to map 51. The
                        // arrival point is the same for both.
                        if(gameValues[7] >= 1 && gameValues[7] <= 4)
                            mapNo = 72;
                        else
                            mapNo = 51;
                        player.X = 1376 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1120 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else
                        teleported = false;
                    break;
                case 65:
                    if(playerY == 23){
                        // Map 65 applies the same 1 to 4 test on its row 23 exit, while row 0
                        // leads on to map 66.
                        if(gameValues[7] >= 1 && gameValues[7] <= 4)
                            mapNo = 72;
                        else
                            mapNo = 51;
                        player.X = 1152 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1568 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else if(playerY == 0){
                        mapNo = 66;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else
                        teleported = false;
                    break;
                case 66:
                    // On map 66, row 1 goes back to map 65 and row 0 goes on; the rows differ, so
                    // checking row 1 first does not change the outcome.
                    if(playerY == 1){
                        mapNo = 65;
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if(playerY == 0){
                        // Unlike the exits from maps 64 and 65, the two outcomes here use
                        // different arrival points: map 72 at (1408, 448) or map 67 at (128, 96).
                        // Map 67's row 3 exit and map 72's door at (44, 14) both bring the player
                        // back to map 66 at (544, 0).
                        if(gameValues[7] >= 1 && gameValues[7] <= 4){
                            mapNo = 72;
                            player.X = 1408 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                            player.Y = 448 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                            player.Direction = GamePlayer.DOWN;
                        } else {
                            mapNo = 67;
                            player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                            player.Y = 96 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                            player.Direction = GamePlayer.DOWN;
                        }
                    } else
                        teleported = false;
                    break;
                case 67:
                    // Row 3 is the only exit handled here, and teleported is not cleared when it
                    // fails.
                    if(playerY == 3){
                        mapNo = 66;
                        player.X = 544 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    }
                    break;
                case 68:
                    if(playerY == 2){
                        // Row 2 applies the 1 to 4 test; both branches set the same position and
                        // facing and differ only in mapNo.
                        if(gameValues[7] >= 1 && gameValues[7] <= 4){
                            mapNo = 72;
                            player.X = 288 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                            player.Y = 2400 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                            player.Direction = GamePlayer.LEFT;
                        } else {
                            mapNo = 51;
                            player.X = 288 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                            player.Y = 2400 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                            player.Direction = GamePlayer.LEFT;
                        }
                    } else if((playerX == 13 || playerX == 14) && playerY == 20){
                        // The doors to maps 70 and 71 sit in rows 20 and 19, away from the
                        // whole-row exits in rows 2 and 1, so they never compete with them.
                        mapNo = 70;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 22 || playerX == 23) && playerY == 19){
                        mapNo = 71;
                        player.X = 160 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if(playerY == 1){
                        // Any column in row 1 enters map 69, while row 2 next to it leads out to
                        // map 72 or 51, so one row step decides the destination.
                        mapNo = 69;
                        player.X = 992 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 64 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else
                        teleported = false;
                    break;
                case 69:
                    // Map 69 has one exit, in row 2, back to map 68.
                    if(playerY == 2){
                        mapNo = 68;
                        player.X = 32 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 32 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else
                        teleported = false;
                    break;
                case 70:
                        // Maps 70 and 71 return unconditionally to map 68, each to its own point,
                        // facing RIGHT.
                        mapNo = 68;
                        player.X = 448 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 672 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 71:
                        mapNo = 68;
                        player.X = 736 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 640 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 72:
                    // The gameValues[7] >= 5 test comes before any position check, so while it
                    // holds every call on map 72 moves the player to map 63, whatever tile they
                    // are on. The door tests below are reached only when the value is under 5.
                    if(gameValues[7] >= 5){
                        mapNo = 63;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 96 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    } else if((playerX == 7 || playerX == 8) && playerY == 75){
                        // These three doors copy map 51's exits to maps 68, 64 and 65 with the
                        // same coordinates, and those maps return to the same points on map 72 and
                        // on map 51.
                        mapNo = 68;
                        player.X = 800 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 64 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if((playerX == 41 || playerX == 42) && playerY == 35){
                        mapNo = 64;
                        player.X = 1664 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 704 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if((playerX == 34 || playerX == 35) && playerY == 49){
                        mapNo = 65;
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 736 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if((playerX == 44 || playerX == 45) && playerY == 14){
                        // This door has no counterpart on map 51; it enters map 66 at (544, 0),
                        // the same point map 67 uses.
                        mapNo = 66;
                        player.X = 544 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.LEFT;
                    } else
                        teleported = false;
                    break;
                case 73:
                // Map 73 repeats map 40's four doors with the same coordinates, so maps 41, 39 and
                // 42 are reached the same way from either map. It adds two doors far to the right,
                // in rows 28 and 35, leading to maps 74 and 75.
                if((playerX == 27 || playerX == 28) && playerY == 22){
                        mapNo = 41;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 32 || playerX == 33) && playerY == 22){
                        mapNo = 41;
                        player.X = 352 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 8 || playerX == 9) && playerY == 7){
                        mapNo = 39;
                        player.X = 704 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 512 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if((playerX == 11 || playerX == 12) && playerY == 28){
                        mapNo = 42;
                        player.X = 320 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.DOWN;
                    } else if((playerX == 92 || playerX == 93) && playerY == 28){
                        // The doors to maps 74 and 75 share column 92 but lie in different rows,
                        // so the two tests never both match.
                        mapNo = 74;
                        player.X = 96 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 224 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else if((playerX == 91 || playerX == 92) && playerY == 35){
                        mapNo = 75;
                        player.X = 128 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 288 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.UP;
                    } else
                        teleported = false;
                    break;
                case 74:
                        // Maps 74 and 75 each return unconditionally to map 73 at their own point,
                        // facing RIGHT.
                        mapNo = 73;
                        player.X = 2976 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 928 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                case 75:
                        mapNo = 73;
                        player.X = 2944 + (TILE_WIDTH - player.Rectangle.Width) / 2;
                        player.Y = 1152 + (TILE_HEIGHT - player.Rectangle.Height) / 2;
                        player.Direction = GamePlayer.RIGHT;
                    break;
                default:
                    // A mapNo with no case leaves without touching the player or the map, skipping
                    // the code after the switch entirely.
                    return;
            }

            // A new GameMap is built only when an exit matched. Unmatched tiles on conditional
            // maps set teleported to false and keep the current map in place.
            if(teleported){
                // Replaces the current map with a fresh GameMap for the new mapNo and the screen
                // size. This also runs when mapNo is unchanged, as for map 24's row 8 exit and the
                // sideways crossings on map 35, so those maps are rebuilt too.
                map = new GameMap(mapNo, SCREEN_WIDTH, SCREEN_HEIGHT);
                // SetUpMap runs after map already holds the new GameMap and receives the same map
                // number.
                SetUpMap(mapNo);
            }
        }
	}
}
