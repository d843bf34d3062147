/*
 * Stores a tile grid as a 10000-by-7 integer array in which a cell's row index is its grid row
 * times 100 plus its grid column, with 100 cells per row and 80 pixels per cell. Mapspace
 * allocates the array and writes a fixed pattern into columns 0 and 1 of the first 100 rows.
 * mapinitalize needs that array: it overwrites column 0 of every row with a random code from 0 to
 * 3, then stamps codes 5 and 25 at or next to the player's cell.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace AltaTro
{
    public class Map
    {
        /// <summary>
        /// Null until Mapspace runs. Column 0 holds a tile code, and mapinitalize sets column 2 to
        /// 100 for codes 1 to 3. Column 1 is written only by Mapspace, and columns 3 to 6 are not
        /// written here.
        /// </summary>
        public int[,] Maps;
        public void Mapspace()
        {
            // This allocates a new array, so each call discards all earlier values and every cell
            // is 0 before the fixed rows below are written.
            Maps = new int[10000, 7];
            // Column 0 of rows 0 to 99 gets a hand-written code sequence; rows from 100 up stay 0
            // until mapinitalize replaces them.
            Maps[0, 0] = 9;
            Maps[1, 0] = 0;
            Maps[2, 0] = 23;
            Maps[3, 0] = 23;
            Maps[4, 0] = 23;
            Maps[5, 0] = 7;
            Maps[6, 0] = 1;
            Maps[7, 0] = 1;
            Maps[8, 0] = 3;
            Maps[9, 0] = 1;
            Maps[10, 0] = 19;
            Maps[11, 0] = 2;
            Maps[12, 0] = 0;
            Maps[13, 0] = 2;
            Maps[14, 0] = 2;
            Maps[15, 0] = 0;
            Maps[16, 0] = 3;
            Maps[17, 0] = 3;
            Maps[18, 0] = 3;
            Maps[19, 0] = 3;
            Maps[20, 0] = 4;
            Maps[21, 0] = 4;
            Maps[22, 0] = 0;
            Maps[23, 0] = 4;
            Maps[24, 0] = 4;
            Maps[25, 0] = 23;
            Maps[26, 0] = 0;
            Maps[27, 0] = 0;
            Maps[28, 0] = 0;
            Maps[29, 0] = 0;
            Maps[30, 0] = 7;
            Maps[31, 0] = 1;
            Maps[32, 0] = 1;
            Maps[33, 0] = 6;
            Maps[34, 0] = 23;
            Maps[35, 0] = 23;
            Maps[36, 0] = 2;
            Maps[37, 0] = 2;
            Maps[38, 0] = 2;
            Maps[39, 0] = 2;
            Maps[40, 0] = 3;
            Maps[41, 0] = 3;
            Maps[42, 0] = 3;
            Maps[43, 0] = 3;
            Maps[44, 0] = 3;
            Maps[45, 0] = 4;
            Maps[46, 0] = 4;
            Maps[47, 0] = 3;
            Maps[48, 0] = 4;
            Maps[49, 0] = 4;
            Maps[50, 0] = 23;
            Maps[51, 0] = 0;
            Maps[52, 0] = 0;
            Maps[53, 0] = 0;
            Maps[54, 0] = 0;
            Maps[55, 0] = 7;
            Maps[56, 0] = 1;
            Maps[57, 0] = 1;
            Maps[58, 0] = 13;
            Maps[59, 0] = 1;
            Maps[60, 0] = 23;
            Maps[61, 0] = 15;
            Maps[62, 0] = 2;
            Maps[63, 0] = 2;
            Maps[64, 0] = 2;
            Maps[65, 0] = 3;
            Maps[66, 0] = 3;
            Maps[67, 0] = 3;
            Maps[68, 0] = 3;
            Maps[69, 0] = 3;
            Maps[70, 0] = 23;
            Maps[71, 0] = 23;
            Maps[72, 0] = 23;
            Maps[73, 0] = 23;
            Maps[74, 0] = 23;
            Maps[75, 0] = 23;
            Maps[76, 0] = 23;
            Maps[77, 0] = 23;
            Maps[78, 0] = 23;
            Maps[79, 0] = 0;
            Maps[80, 0] = 7;
            Maps[81, 0] = 1;
            Maps[82, 0] = 1;
            Maps[83, 0] = 13;
            Maps[84, 0] = 1;
            Maps[85, 0] = 2;
            Maps[86, 0] = 2;
            Maps[87, 0] = 2;
            Maps[88, 0] = 23;
            Maps[89, 0] = 2;
            Maps[90, 0] = 3;
            Maps[91, 0] = 3;
            Maps[92, 0] = 3;
            Maps[93, 0] = 3;
            Maps[94, 0] = 3;
            Maps[95, 0] = 4;
            Maps[96, 0] = 4;
            Maps[97, 0] = 4;
            Maps[98, 0] = 12;
            Maps[99, 0] = 4;

            // Column 1 starts at row 1, so row 0 keeps the 0 it got from allocation.
            Maps[1, 1] = 3;
            Maps[2, 1] = 0;
            Maps[3, 1] = 0;
            Maps[4, 1] = 0;
            Maps[5, 1] = 7;
            Maps[6, 1] = 1;
            Maps[7, 1] = 1;
            Maps[8, 1] = 5;
            Maps[9, 1] = 1;
            Maps[10, 1] = 2;
            Maps[11, 1] = 2;
            Maps[12, 1] = 2;
            Maps[13, 1] = 2;
            Maps[14, 1] = 2;
            Maps[15, 1] = 3;
            Maps[16, 1] = 3;
            Maps[17, 1] = 3;
            Maps[18, 1] = 3;
            Maps[19, 1] = 3;
            Maps[20, 1] = 4;
            Maps[21, 1] = 4;
            Maps[22, 1] = 4;
            Maps[23, 1] = 4;
            Maps[24, 1] = 4;
            Maps[25, 1] = 4;
            Maps[26, 1] = 0;
            Maps[27, 1] = 0;
            Maps[28, 1] = 0;
            Maps[29, 1] = 0;
            Maps[30, 1] = 7;
            Maps[31, 1] = 1;
            Maps[32, 1] = 1;
            Maps[33, 1] = 5;
            Maps[34, 1] = 1;
            Maps[35, 1] = 2;
            Maps[36, 1] = 2;
            Maps[37, 1] = 2;
            Maps[38, 1] = 2;
            Maps[39, 1] = 2;
            Maps[40, 1] = 3;
            Maps[41, 1] = 3;
            Maps[42, 1] = 3;
            Maps[43, 1] = 3;
            Maps[44, 1] = 3;
            Maps[45, 1] = 4;
            Maps[46, 1] = 4;
            Maps[47, 1] = 4;
            Maps[48, 1] = 4;
            Maps[49, 1] = 4;
            Maps[50, 1] = 4;
            Maps[51, 1] = 0;
            Maps[52, 1] = 0;
            Maps[53, 1] = 0;
            Maps[54, 1] = 0;
            Maps[55, 1] = 7;
            Maps[56, 1] = 1;
            Maps[57, 1] = 1;
            Maps[58, 1] = 5;
            Maps[59, 1] = 1;
            Maps[60, 1] = 2;
            Maps[61, 1] = 2;
            Maps[62, 1] = 2;
            Maps[63, 1] = 2;
            Maps[64, 1] = 2;
            Maps[65, 1] = 3;
            Maps[66, 1] = 3;
            Maps[67, 1] = 3;
            Maps[68, 1] = 3;
            Maps[69, 1] = 3;
            Maps[70, 1] = 4;
            Maps[71, 1] = 4;
            Maps[72, 1] = 4;
            Maps[73, 1] = 4;
            Maps[74, 1] = 4;
            Maps[75, 1] = 4;
            Maps[76, 1] = 0;
            Maps[77, 1] = 0;
            Maps[78, 1] = 0;
            Maps[79, 1] = 0;
            Maps[80, 1] = 7;
            Maps[81, 1] = 1;
            Maps[82, 1] = 1;
            Maps[83, 1] = 5;
            Maps[84, 1] = 1;
            Maps[85, 1] = 2;
            Maps[86, 1] = 2;
            Maps[87, 1] = 2;
            Maps[88, 1] = 2;
            Maps[89, 1] = 2;
            Maps[90, 1] = 3;
            Maps[91, 1] = 3;
            Maps[92, 1] = 3;
            Maps[93, 1] = 3;
            Maps[94, 1] = 3;
            Maps[95, 1] = 4;
            Maps[96, 1] = 4;
            Maps[97, 1] = 4;
            Maps[98, 1] = 4;
            Maps[99, 1] = 4;
        }
        /// <summary>
        /// Mapspace must run first, because this method indexes Maps without allocating it. The
        /// loop replaces the whole fixed column 0 pattern but leaves column 1 as it was.
        /// </summary>
        public void mapinitalize(Game1 game)
        {
            int Countermap = 0;
            int Tile;
            bool check = false;
            Random Randgen = new Random();
            do
            {
                // The upper bound is exclusive, so Tile is 0, 1, 2 or 3.
                Tile = Randgen.Next(0, 4);
                Maps[Countermap, 0] = Tile;
                // A cell that draws 0 leaves column 2 as it was, so a repeated call can keep a 100
                // from an earlier run.
                if(Tile == 1 || Tile == 2 || Tile == 3)
                {
                    Maps[Countermap, 2] = 100;
                }
                Countermap++;
                // The loop stops after row 9999, the last index of the array, so every row is
                // filled exactly once.
                if (Countermap >= 10000)
                {
                    check = true;
                }
            } while (check == false);

            // The cast applies to the position before the integer division, so fractions are
            // dropped. A player at (250, 170) gives 170 / 80 = 2, times 100 = 200, plus 250 / 80 =
            // 3, for cell 203.
            Countermap = (int)game.Player.Position.Y / 80 * 100;
            Countermap = Countermap + (int)game.Player.Position.X / 80;

            // For cell 203, index 103 (the row above) gets 5 and the player's own cell gets 25. A
            // cell in the first row, below 100, takes the next branch instead and marks the two
            // cells below it.
            if (Countermap - 100 > -1)
            {
                Maps[Countermap - 100, 0] = 5;
                Maps[Countermap, 0] = 25;
            }
           else if (Countermap + 100 < 10001)
            {
                // For cell 40 this writes 5 at 140 and 25 at 240, and the player's own cell keeps
                // its random code.
                Maps[Countermap + 100, 0] = 5;
                Maps[Countermap + 200, 0] = 25;
            }
            else if (Countermap - 1 > -1)
            {
                Maps[Countermap - 1, 0] = 5;
                Maps[Countermap - 1 + 100, 0] = 25;
            }
            else if (Countermap + 1 < 10001)
            {
                Maps[Countermap + 1, 0] = 5;
                Maps[Countermap + 1 + 100, 0] = 25;
            }
            
        }
    }
}
