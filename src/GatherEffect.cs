/*
 * Spawns a stream of particles around a destination point for a set time, then keeps updating and
 * drawing them until the last one finishes. While time remains, each Update adds one
 * StaticParticle at a random angle within the given range. It then updates every live particle and
 * drops the finished ones, and Draw only passes the call on to the live list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace Meteor
{
    public class GatherEffect : IEffect
    {
        Texture2D texture;
        Vector2 destination;
        float scale;
        float minAngle;
        float maxAngle;
        Random rand;
        int distance;
        List<IEffect> effects;

        /// <summary>
        /// Time left for spawning, built from newTime in milliseconds; at 60 updates a second, a
        /// newTime of 500 yields about 30 particles.
        /// </summary>
        TimeSpan effectTime;

        public bool Finished
        {
            // Both must hold: spawning has ended and every particle has been removed.
            get { return (effects.Count <= 0 && effectTime.Ticks <= 0); }
        }
        public GatherEffect(Random random, Texture2D tex, Vector2 newDestination, float newScale,
            float newMinAngle, float newMaxAngle, int newDistance, int newTime)
        {
            effects = new List<IEffect>();
            effectTime = new TimeSpan(0, 0, 0, 0, newTime);
            
            destination = newDestination;
            texture = tex;
            scale = newScale;
            minAngle = newMinAngle;
            maxAngle = newMaxAngle;
            rand = random;
            distance = newDistance;
        }

        public void Update(GameTime gameTime)
        {
            effectTime -= gameTime.ElapsedGameTime;

            if (effectTime.Ticks > 0)
            {  
                // Uniform angle in radians from minAngle up to maxAngle, since NextDouble is in
                // [0, 1).
                double angle = rand.NextDouble()* (maxAngle - minAngle) + minAngle; 
                Vector2 direction = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));

                // The start point lies distance away from destination along direction, and
                // -direction * 5 points back toward it; rand.Next() % 3 - 1 is -1, 0 or 1, so
                // scale varies by -0.2, 0 or +0.2.
                IEffect e = new StaticParticle(texture, destination + distance * direction
                    , -direction * 5, Vector2.Zero, scale + (rand.Next() % 3 - 1) * .2f, -.005f, (float)(rand.NextDouble() * Math.PI * 2), 0, 1, 0, distance / 5);

                effects.Add(e);
            }

            for (int i = 0; i < effects.Count; i++)
            {
                effects[i].Update(gameTime);
                if (effects[i].Finished)
                {
                    effects.RemoveAt(i);
                    // Step back after RemoveAt so the element shifted into slot i is not skipped.
                    i--;
                }
            }

        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            foreach(IEffect e in effects)
            {
                e.Draw(gameTime, spriteBatch);
            }
        }
    }
}
