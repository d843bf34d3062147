/*
 * Keeps a view matrix that Update recomputes from the player position so the player is drawn at
 * the centre of the viewport.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AltaTro
{
    class Camera
    {
        public Matrix camera = Matrix.Identity;
        float Positionx;
        float positiony;

        public void Update(Game1 game1)
        {
            // A player at X 1000 in an 800-wide viewport gives a shift of -600, which places the
            // player at 400.
            camera =
                Matrix.CreateTranslation(new Vector3(-game1.Player.Position.X + game1.GraphicsDevice.Viewport.Width / 2, -game1.Player.Position.Y + game1.GraphicsDevice.Viewport.Height /2, 0)) *
                Matrix.CreateScale(new Vector3(1, 1, 0));
        }

    }
}
