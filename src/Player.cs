/*
 * Keeps the player's state in a single float row: heading in degrees in column 0, position in
 * columns 1 and 2, tile index in column 3, and speed in column 4, which Miner also reads.
 * UpdatePlayer moves Position along the heading, copies it into the row and recomputes the tile,
 * then calls Game1 to draw and to run its collision check, in that order.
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
    public class Player
    {

        public Vector2 Position;

        public float xspeed;
        public float yspeed;

        public float Rotation, Rotate;

        public float[,] place;

        public float[,] player;
        public bool MinerCristal, MinerOre;

        public void players()
        {
            player = new float[1, 9];

            player[0, 0] = 0;

            player[0, 1] = 200;
            player[0, 2] = 200;

            // Row from Y and column from X, truncated to whole tiles as in UpdatePlayer.
            player[0, 3] = (int)player[0, 2] / 80 * 100 + (int)player[0, 1] / 80;


            player[0, 5] = -1;
            player[0, 6] = -1;

        }


        public void playerlocations()
        {
            place = new float[1, 10];

            place[0, 0] = 200;
            place[0, 1] = 200;
            place[0, 2] = 0;
            place[0, 3] = 200;
            place[0, 4] = 200;
            place[0, 5] = 0;
            place[0, 6] = 200;
            place[0, 7] = 200;
            place[0, 8] = 200;
            place[0, 9] = 200;

        }


        public Player(Vector2 position)
        {
            Position = position;
        }

        public void UpdatePlayer(Game1 game1)
        {




            Rotate = player[0,0];


            xspeed = player[0, 4];

            Rotation = MathHelper.ToRadians(Rotate);

            // Position comes from the constructor, not from the 200, 200 set in players, and each
            // update overwrites the row from it. Example: a heading of 90 gives a cosine close to
            // 0 and a sine of 1, so the player moves speed units along +Y.
            Position.X += xspeed * (float)Math.Cos(Rotation);
            Position.Y += xspeed * (float)Math.Sin(Rotation);
   
                player[0, 1] = Position.X;
                player[0, 2] = Position.Y;
                player[0, 3] = (int)player[0, 2] / 80 * 100;
                player[0, 3] = player[0, 3] + (int)player[0, 1] / 80;

                game1.PlayerDraw();
        
            game1.collisions();
        }
    }
}
