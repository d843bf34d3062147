/*
 * Moves a pair of miner rows with the player's controls. UpdateMiner reads the heading in degrees
 * and the speed from Game1's player row and advances a single shared Position with them. miners is
 * only created in Miners, so that must run before UpdateMiner.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace AltaTro
{
    public class Miner
    {

        public Vector2 Position;

        public float xspeed;
        public float yspeed;

        public float Rotation, Rotate;

        public int[,] place;

        public float[,] miners;
        public bool MinerCristal, MinerOre;

        public void Miners()
        {
            miners = new float[2, 6];

            miners[0, 0] = 0;

            miners[0, 1] = 200;
            miners[0, 2] = 200;

            miners[0, 3] = (int)miners[0, 2] / 80 * 100 + (int)miners[0, 1] / 80;
        }

        public void minerlocations()
        {
            place = new int[1, 3];
            
            place[0, 0] = 200;
            place[0, 1] = 200;
            place[0, 2] = 0;
        }


       

        public Miner(Vector2 position)
        {
            Position = position;
        }

        public void UpdateMiner(Game1 game1)
        {
            int a = 0;
            Boolean stopped = false;
            do
            {
                Rotate = game1.Player.player[0, 0];


                xspeed = game1.Player.player[0, 4];

                Rotation = MathHelper.ToRadians(Rotate);

                Position.X += xspeed * (float)Math.Cos(Rotation);
                Position.Y += xspeed * (float)Math.Sin(Rotation);

                // The loop runs twice, so Position advances twice per call. Row 0 gets the stored
                // position, and on each pass row 1 is then overwritten from row 0 with 90 added to
                // its X, so row 1 always ends 90 to the right of row 0.
                miners[a, 1] = Position.X;
                miners[a, 2] = Position.Y;


                game1.PlayerDraw();

                //updating miner location
                miners[1, 0] = miners[0, 0];
                miners[1, 1] = miners[0, 1] + 90;
                miners[1, 2] = miners[0, 2];

                a++;
                if (a == 2)
                {
                    stopped = true;
                }


            }
            while (!stopped);
        }
    }
}
