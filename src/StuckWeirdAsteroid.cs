/*
 * A weird asteroid stuck in orbit. Draw places it on a circle of radius distance around the given
 * position, at angle revolution. Its opacity is TimeLeft as a fraction of 200.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Meteor
{
    public class StuckWeirdAsteroid : StuckCollectibles
    {
        private const int MAX_TIME = 200;

        public StuckWeirdAsteroid(float newRevolution)
            : base(newRevolution, 0)
        {
            // TimeLeft starts full, so the asteroid first draws fully opaque.
            TimeLeft = MAX_TIME;
        }
    
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, float distance)
        {
            // Opacity is TimeLeft/200, so 100 left gives 50%. The sprite turns by its own rotation
            // plus its orbit angle.
            spriteBatch.Draw(Textures.WeirdAsteroid, new Vector2(position.X + (float)Math.Cos(revolution) * distance, position.Y + (float)Math.Sin(revolution) * distance), null, Color.White * (TimeLeft / (float)MAX_TIME), rotation + revolution, new Vector2(Textures.WeirdAsteroid.Width / 2, Textures.WeirdAsteroid.Height / 2), 1.0f, SpriteEffects.None, 0);
        }
    }
}
