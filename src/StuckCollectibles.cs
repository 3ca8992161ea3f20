/*
 * Defines items that orbit a centre supplied at draw time. The base tracks an orbit angle, a spin
 * kept relative to that angle, and a TimeLeft countdown. Each Update adds the caller's angle
 * change and takes one from TimeLeft. The two subclasses start TimeLeft at 200 and draw their
 * sprite at the given distance along the orbit angle, fading as TimeLeft / 200.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Meteor
{
    public abstract class StuckCollectibles
    {
        protected float rotation;
        protected float revolution;
        public int TimeLeft;

        public StuckCollectibles(float newRevolution, float newRotation)
        {
            revolution = newRevolution;
            // The spin is stored minus the orbit angle, and draws add revolution back. The sprite
            // therefore starts at angle newRotation and turns with the orbit; both subclasses pass
            // 0.
            rotation = newRotation - newRevolution;
        }

        public virtual void Update(GameTime gameTime, float addedRevolution)
        {
            revolution += addedRevolution;
            --TimeLeft;
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, float distance)
        {

        }
    }

    public class StuckMiniDebris : StuckCollectibles
    {
        private const int MAX_TIME = 200;
        private int debrisType;
        
        public StuckMiniDebris(float newRevolution, int debrisType) : base(newRevolution, 0f)
        {
            TimeLeft = MAX_TIME;
            this.debrisType = debrisType;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, float distance)
        {
            // Alpha is TimeLeft / MAX_TIME, so with 50 updates left it is 0.25. debrisType picks
            // the texture from Textures.MiniDebris.
            spriteBatch.Draw(Textures.MiniDebris[debrisType], new Vector2(position.X + (float)Math.Cos(revolution) * distance, position.Y + (float)Math.Sin(revolution) * distance), null, Color.White * ((float)TimeLeft / MAX_TIME), rotation + revolution, new Vector2(Textures.MiniDebris[debrisType].Width / 2, Textures.MiniDebris[debrisType].Width / 2), Enemy_Config.SCALE_MiniDebris, SpriteEffects.None, 0);
        }
    }

    public class StuckUFO : StuckCollectibles
    {
        private const int MAX_TIME = 200;

        public StuckUFO(float newRevolution) : base(newRevolution, 0f)
        {
            TimeLeft = MAX_TIME;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, float distance)
        {
            // Uses the same orbit placement and fade as StuckMiniDebris, with the UFO texture
            // centred on its middle.
            spriteBatch.Draw(Textures.UFO, new Vector2(position.X + (float)Math.Cos(revolution) * distance, position.Y + (float)Math.Sin(revolution) * distance), null, Color.White * ((float)TimeLeft / MAX_TIME), rotation + revolution, new Vector2(Textures.UFO.Width / 2, Textures.UFO.Height / 2), Enemy_Config.SCALE_UFO, SpriteEffects.None, 0);
        }
    }
}
