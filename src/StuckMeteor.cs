/*
 * Draws the asteroid texture orbiting a caller-supplied centre at the full passed distance and
 * scale 1, tinted by TimeLeft / MAX_TIME.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Meteor
{
    public class StuckMeteor : StuckCollectibles
    {
        const int MAX_TIME = 200; 

        public StuckMeteor(float newRevolution)
            : base(newRevolution, 0)
        {
            TimeLeft = MAX_TIME;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, float distance)
        {
                    // The distance is not shortened here, so revolution π/2 with distance 100
                    // draws it 100 units below position, because Y grows downward.
                    spriteBatch.Draw(Textures.Asteroid,
                    new Vector2(position.X + (float)Math.Cos(revolution) * distance,
                        position.Y + (float)Math.Sin(revolution) * distance), null, Color.White * (TimeLeft / MAX_TIME), rotation + revolution,
                        new Vector2(Textures.Asteroid.Width / 2, Textures.Asteroid.Height / 2), 1.0f, SpriteEffects.None, 0.0f);
        }
    }
}
