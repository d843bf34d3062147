/*
 * Builds the shared ore table that Building_AI reads through game.crystalore: 50000 rows of four
 * ints, of which only rows 0 to 21 are filled here, and only in columns 0 to 2. Building_AI treats
 * column 0 as a state, counting rows in state 0 and 1 and writing 4 for consumed rows, and treats
 * column 3 as the tile index a row belongs to.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace AltaTro
{
    public class Cristal_Ore
    {
        public int orecount = 0;
        public int Cristalcount = 0;
        public int[,] CrystalOres;
        public void CrystalOresPos()
        {
            // Each call allocates a new table, so any rows Building_AI changed are replaced;
            // column 3 and rows 22 onward keep the default value 0.
            CrystalOres = new int[50000, 4];   
CrystalOres[0, 0] = 2; 
CrystalOres[0, 1] = 200;
CrystalOres[0, 2] = 200;
CrystalOres[1, 0] = 1; 
CrystalOres[1, 1] = 625;
CrystalOres[1, 2] = 578;
CrystalOres[2, 0] = 1; 
CrystalOres[2, 1] = 159;
CrystalOres[2, 2] = 147;
CrystalOres[3, 0] = 1; 
CrystalOres[3, 1] = 18;
CrystalOres[3, 2] = 165;
CrystalOres[4, 0] = 2; 
CrystalOres[4, 1] = 952;
CrystalOres[4, 2] = 425;
CrystalOres[5, 0] = 1; 
CrystalOres[5, 1] = 658;
CrystalOres[5, 2] = 675;
CrystalOres[6, 0] = 1; 
CrystalOres[6, 1] = 684;
CrystalOres[6, 2] = 258;
CrystalOres[7, 0] = 2; 
CrystalOres[7, 1] = 489;
CrystalOres[7, 2] = 487;
CrystalOres[8, 0] = 2; 
CrystalOres[8, 1] = 198;
CrystalOres[8, 2] = 168;
CrystalOres[9, 0] = 2; 
CrystalOres[9, 1] = 168;
CrystalOres[9, 2] = 168;
CrystalOres[10, 0] = 1; 
CrystalOres[10, 1] = 168;
CrystalOres[10, 2] = 197;
CrystalOres[11, 0] = 1; 
CrystalOres[11, 1] = 200;
CrystalOres[11, 2] = 100;
CrystalOres[12, 0] = 2; 
CrystalOres[12, 1] = 168;
CrystalOres[12, 2] = 168;
CrystalOres[13, 0] = 3; 
CrystalOres[13, 1] = 168;
CrystalOres[13, 2] = 151;
CrystalOres[14, 0] = 3; 
CrystalOres[14, 1] = 658;
CrystalOres[14, 2] = 165;
CrystalOres[15, 0] = 3; 
CrystalOres[15, 1] = 168;
CrystalOres[15, 2] = 159;
CrystalOres[16, 0] = 3; 
CrystalOres[16, 1] = 158;
CrystalOres[16, 2] = 157;
CrystalOres[17, 0] = 3; 
CrystalOres[17, 1] = 157;
CrystalOres[17, 2] = 167;
CrystalOres[18, 0] = 3; 
CrystalOres[18, 1] = 159;
CrystalOres[18, 2] = 157;
CrystalOres[19, 0] = 3; 
CrystalOres[19, 1] = 157;
CrystalOres[19, 2] = 147;
CrystalOres[20, 0] = 3; 
CrystalOres[20, 1] = 147;
CrystalOres[20, 2] = 158;
CrystalOres[21, 0] = 3; 
CrystalOres[21, 1] = 123;
CrystalOres[21, 2] = 168;
        }
    }
}
