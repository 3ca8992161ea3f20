#region Using Statements

using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace Meteor
{
    /// <summary>
    /// Effect that keeps spraying particles outward from a position
    /// for a set time, then finishes once they have all faded.
    /// </summary>
    public class ReleaseEffect : IEffect
    {
        private Texture2D texture;
        private Vector2 position;
        private float scale;

        private System.Random rand;

        private int distance;

        /// <summary>
        /// Live particles; each is updated and dropped once it reports Finished.
        /// </summary>
        private List<IEffect> effects;

        /// <summary>
        /// Time left to keep spawning, built from newTime milliseconds and reduced by elapsed game
        /// time.
        /// </summary>
        private System.TimeSpan effectTime;

        public bool Finished
        {
            get
            {
                // Done only when spawning time has run out and every spawned particle has
                // finished.
                return effects.Count <= 0 && !(effectTime.Ticks > 0);
            }
        }

        public ReleaseEffect(System.Random random, Texture2D tex, Vector2 newPosition, int newDistance, int newTime)
        {
            effects = new List<IEffect>();

            effectTime = new System.TimeSpan(0, 0, 0, 0, newTime);

            position = newPosition;
            texture = tex;

            rand = random;

            distance = newDistance;
        }

        // Update Function, which makes the explosion fly outwards and fade away after a while
        public void Update(GameTime gameTime)
        {
            effectTime -= gameTime.ElapsedGameTime;

            if (effectTime.Ticks > 0)
            {
                // Adds one particle per update while time remains. distance is used as a modulus,
                // so it must be positive. The random vector's parts fall in a band about zero:
                // distance 10 gives -5 to 4. The scale argument falls between 0.15 and 0.65, and
                // the last argument between 40 and 59.
                StaticParticle newEffect = new StaticParticle(texture, position, new Vector2((rand.Next() % distance) - distance / 2, (rand.Next() % distance) - distance / 2), Vector2.Zero, (float)(rand.NextDouble() + 0.3f) / 2.0f, -0.005f, (float)(rand.NextDouble() * System.Math.PI * 2), 0f, 1f, 0f, (rand.Next() % 20) + 40);
                effects.Add(newEffect);
            }

            for(int i = 0; i < effects.Count; ++i)
            {
                effects[i].Update(gameTime);

                if(effects[i].Finished)
                {
                    effects.RemoveAt(i);
                    // Steps back so the particle shifted into slot i is not skipped.
                    --i;
                }
            }
        }

        /// <summary>
        /// Draws the particle system.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            foreach (IEffect particle in effects)
            {
                particle.Draw(gameTime, spriteBatch);
            }
        }
    }
}
