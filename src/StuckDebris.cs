/*
 * Draws a piece of debris that orbits a centre point, using one of three debris textures chosen by
 * debrisType. The caller passes the centre and orbit distance on each Draw. The tint is scaled by
 * TimeLeft over a fixed maximum of 200.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Meteor
{
    public class StuckDebris : StuckCollectibles
    {
        const int MAX_TIME = 200; 
        int debrisType;
        public StuckDebris(float newRevolution, int debrisType)
            : base(newRevolution, 0)
        {
            // TimeLeft starts at MAX_TIME, so the tint factor TimeLeft / MAX_TIME starts at 1.
            TimeLeft = MAX_TIME;
            this.debrisType = debrisType;
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, float distance)
        {
            // Shrinks the orbit to 80% of the passed distance, so with distance 100 and revolution
            // 0 the debris is drawn 80 units to the right of position.
            distance *= 0.8f;
            // Types 0 to 2 pick Debris1, Debris2 or Debris3; any other value falls back to
            // Debris1.
            switch (debrisType)
            {
                case 0:
                    // Draw point is the spot at angle revolution on the circle around position.
                    // Adding revolution to rotation turns the sprite with its orbit, and the
                    // centred origin makes it spin about its own middle.
                    spriteBatch.Draw(Textures.Debris1,
                    new Vector2(position.X + (float)Math.Cos(revolution) * distance,
                        position.Y + (float)Math.Sin(revolution) * distance), null, Color.White * (TimeLeft / MAX_TIME), rotation + revolution,
                        new Vector2(Textures.Debris1.Width / 2, Textures.Debris1.Height / 2), Enemy_Config.SCALE_DEBRIS, SpriteEffects.None, 0.0f);
                    break;
                case 1:
                    spriteBatch.Draw(Textures.Debris2,
                    new Vector2(position.X + (float)Math.Cos(revolution) * distance,
                        position.Y + (float)Math.Sin(revolution) * distance), null, Color.White * (TimeLeft / MAX_TIME), rotation + revolution,
                        new Vector2(Textures.Debris2.Width / 2, Textures.Debris2.Height / 2), Enemy_Config.SCALE_DEBRIS, SpriteEffects.None, 0.0f);
                    break;
                case 2:
                    spriteBatch.Draw(Textures.Debris3,
                    new Vector2(position.X + (float)Math.Cos(revolution) * distance,
                        position.Y + (float)Math.Sin(revolution) * distance), null, Color.White * (TimeLeft / MAX_TIME), rotation + revolution,
                        new Vector2(Textures.Debris3.Width / 2, Textures.Debris3.Height / 2), Enemy_Config.SCALE_DEBRIS, SpriteEffects.None, 0.0f);
                    break;
                default:
                    spriteBatch.Draw(Textures.Debris1,
                    new Vector2(position.X + (float)Math.Cos(revolution) * distance,
                        position.Y + (float)Math.Sin(revolution) * distance), null, Color.White * (TimeLeft / MAX_TIME), rotation + revolution,
                        new Vector2(Textures.Debris1.Width / 2, Textures.Debris1.Height / 2), Enemy_Config.SCALE_DEBRIS, SpriteEffects.None, 0.0f);
                    break;
            }
        }
    }
}
