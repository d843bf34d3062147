/*
 * Moves each of two truck rows by that row's own heading in degrees (column 0) and speed (column
 * 5), keeping the position in columns 1 and 2 and the tile index in column 3. Unlike Miner and
 * Player, Position is reloaded from the row first, so the single Vector2 carries no state from one
 * row to the next.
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
    public class Trucks
    {

        public Vector2 Position;

        public float xspeed;
        public float yspeed;

        public float Rotation, Rotate;

        public int[,] place;

        public float[,] trucks;
        public bool MinerCristal, MinerOre;

        public void truck()
        {
            trucks = new float[2, 6];

            trucks[0, 0] = 0;

            trucks[0, 1] = 200;
            trucks[0, 2] = 200;

            // Tile index is row * 100 + column for 80-pixel tiles: 200, 200 gives 202.
            trucks[0, 3] = (int)trucks[0, 2] / 80 * 100 + (int)trucks[0, 1] / 80;
            // Row 1 only gets a heading of 90 here. Column 5 is never written in this class, so
            // with a speed of 0 an update leaves both trucks in place unless the speed is set from
            // outside.
            trucks[1, 0] = 90;
            
        }


        public Trucks(Vector2 position)
        {
            Position = position;
        }

        public void UpdateTruck(Game1 game1)
        {
            int a = 0;
            Boolean stopped = false;
            do
            {
                Rotate = trucks[a, 0];

                Position.X = trucks[a, 1];
                Position.Y = trucks[a, 2];

                xspeed = trucks[a, 5];

                Rotation = MathHelper.ToRadians(Rotate);

                Position.X += xspeed * (float)Math.Cos(Rotation);
                Position.Y += xspeed * (float)Math.Sin(Rotation);

                trucks[a, 1] = Position.X;
                trucks[a, 2] = Position.Y;
                // Row is Y / 80 and column X / 80, both truncated, so X = 200, Y = 200 gives 202.
                trucks[a, 3] = (int)trucks[a, 2] / 80 * 100;
                trucks[a, 3] += (int)trucks[a, 1] / 80;





                a++;
                // TruckDraw runs after a++, once per row, so it is called twice per update.
                game1.TruckDraw();
                if (a == 2)
                {
                    stopped = true;
                }

            }
            while (!stopped);
        }
    }
}
