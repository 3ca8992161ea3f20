/*
 * Plays a timed intro sequence. As elapsed game time passes fixed thresholds, Update adds logo
 * pieces as particles to its own list, plays a sound cue and starts a screen shake. It then
 * updates and prunes those particles on every call. Draw renders the pieces with the current shake
 * offset, so Update should run before Draw each frame for the offset to match the newest stage.
 * One counter drives the six stages; after the last one the object only keeps updating and drawing
 * what it already holds.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Meteor
{
    /// <summary>
    /// Acts as a single effect that owns its child effects; an owner holding it sees this object,
    /// not the pieces inside it.
    /// </summary>
    public class AnimatedLogo : IEffect
    {
        /// <summary>
        /// Child particles added by the stages; only this class updates, prunes and draws them.
        /// </summary>
        List<IEffect> effects;
        /// <summary>
        /// Game time accumulated since construction, compared against the stage thresholds in
        /// milliseconds.
        /// </summary>
        TimeSpan effectTime;
        /// <summary>
        /// Index of the next stage to fire, from 0 up to 6. Each stage checks both its time
        /// threshold and this value, so every stage fires once and in order.
        /// </summary>
        int logoPoint;
        int explosionScatter;
        Random random;
        int height;
        int width;

        /// <summary>
        /// Recomputed on each Update and passed to every child's Draw, so all pieces jitter
        /// together by the same amount.
        /// </summary>
        public Vector2 ShakeOffSet;
        /// <summary>
        /// Jitter range in pixels. The stages only ever raise it, to 9 and then to 15, and nothing
        /// here lowers it.
        /// </summary>
        int shakePower;
        /// <summary>
        /// Remaining shake time. Update subtracts frame time from it even after it goes negative,
        /// and shaking lasts only while it stays above zero.
        /// </summary>
        TimeSpan shakeTime;

        /// <summary>
        /// Always false, so an owning list that removes finished effects keeps this one for as long
        /// as that list exists.
        /// </summary>
        public bool Finished
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Note the parameter order: height first, then width. shakeTime, shakePower and logoPoint
        /// start at zero, so there is no shake until the first stage sets them.
        /// </summary>
        public AnimatedLogo(int newHeight, int newWidth)
        {
            effects = new List<IEffect>();
            effectTime = new TimeSpan(0);
            random = new Random();
            height = newHeight;
            width = newWidth;
            ShakeOffSet = new Vector2();
        }

        public void Update(GameTime gameTime)
        {
            // Both timers move by the same frame time; counting shakeTime down gives each shake a
            // fixed length after a stage resets it.
            effectTime += gameTime.ElapsedGameTime;
            shakeTime -= gameTime.ElapsedGameTime;
            // The stages form an else-if chain, so at most one fires per call. If a long frame
            // jumps past several thresholds, the missed stages fire one per call on the following
            // frames. The first stage, after 200 ms, places the team logo at (width/2, height/2 -
            // its height/2) in integer arithmetic: for an 800 by 480 screen and a 100-pixel-tall
            // texture that is (400, 190).
            if (effectTime.TotalMilliseconds > 200 && logoPoint == 0)
            {
                StaticParticle logo1 = new StaticParticle(Textures.logoTeam,
                                                       new Vector2(width / 2, height / 2 - Textures.logoTeam.Height / 2),
                                                       Vector2.Zero,
                                                       Vector2.Zero,
                                                       1f,
                                                       0f,
                                                       0f, 0f, 0.5f, 0.1f,
                                                       -1);
                effects.Add(logo1);
                // Each small stage restarts a 100 ms shake. Raising shakePower only when it is
                // below 9 keeps any stronger power set earlier.
                shakeTime = new TimeSpan(0, 0, 0, 0, 100);
                if (shakePower < 9)
                {
                    shakePower = 9;
                }
                logoPoint++;
                Audio.PlayCue("Team");
            }
            else if (effectTime.TotalMilliseconds > 500 && logoPoint == 1)
            {
                // The second stage, after 500 ms, starts a row of pieces: x is offset by a
                // multiple of logo2's width, and y is a third of logo2's height below the middle
                // of the screen.
                StaticParticle logo2 = new StaticParticle(Textures.logo2,
                                                        new Vector2(width / 2 - Textures.logo2.Width * 0.5f, height / 2 + Textures.logo2.Height / 3),
                                                        Vector2.Zero,
                                                        Vector2.Zero,
                                                        1f,
                                                        0f,
                                                        0f, 0f, 0.5f, 0.1f,
                                                        -1);
                effects.Add(logo2);
                shakeTime = new TimeSpan(0, 0, 0, 0, 100);
                if (shakePower < 9)
                {
                    shakePower = 9;
                }
                logoPoint++;
                Audio.PlayCue("Team");
            }
            else if (effectTime.TotalMilliseconds > 2500 && logoPoint == 2)
            {
                // The third, fourth and fifth stages, at 2500, 2700 and 2900 ms, use x offsets of
                // 0, +0.5 and +0.9 times logo2's width. With width 800 and a 200-pixel-wide logo2,
                // the four pieces sit at x 300, 400, 500 and 580.
                StaticParticle logo = new StaticParticle(Textures.logo0,
                                                         new Vector2(width / 2 - Textures.logo2.Width * 0, height / 2 + Textures.logo2.Height / 3),
                                                         Vector2.Zero,
                                                         Vector2.Zero,
                                                         1f,
                                                         0f,
                                                         0f, 0f, 0.5f, 0.1f,
                                                         -1);
                effects.Add(logo);
                shakeTime = new TimeSpan(0, 0, 0, 0, 100);
                if (shakePower < 9)
                {
                    shakePower = 9;
                }
                logoPoint++;
                Audio.PlayCue("Team");
            }
            else if (effectTime.TotalMilliseconds > 2700 && logoPoint == 3)
            {
                StaticParticle logo = new StaticParticle(Textures.logo1,
                                                         new Vector2(width / 2 + Textures.logo2.Width * 0.5f, height / 2 + Textures.logo2.Height / 3),
                                                         Vector2.Zero,
                                                         Vector2.Zero,
                                                         1f,
                                                         0f,
                                                         0f, 0f, 0.5f, 0.1f,
                                                         -1);
                effects.Add(logo);
                shakeTime = new TimeSpan(0, 0, 0, 0, 100);
                if (shakePower < 9)
                {
                    shakePower = 9;
                }
                logoPoint++;
                Audio.PlayCue("Team");
            }
            else if (effectTime.TotalMilliseconds > 2900 && logoPoint == 4)
            {
                StaticParticle logo = new StaticParticle(Textures.logo2,
                                                         new Vector2(width / 2 + Textures.logo2.Width * 0.9f, height / 2 + Textures.logo2.Height / 3),
                                                         Vector2.Zero,
                                                         Vector2.Zero,
                                                         1f,
                                                         0f,
                                                         0f, 0f, 0.5f, 0.1f,
                                                         -1);
                effects.Add(logo);
                shakeTime = new TimeSpan(0, 0, 0, 0, 100);
                if (shakePower < 9)
                {
                    shakePower = 9;
                }
                logoPoint++;
                Audio.PlayCue("Team");
            }
            else if (effectTime.TotalMilliseconds > 3600 && logoPoint == 5)
            {
                // The final stage, after 3600 ms, lays one animation over each of the four pieces,
                // at the same positions and with the animation matching each piece's texture. It
                // then starts a longer and stronger shake (1500 ms, power 15) and plays a
                // different cue. Afterwards logoPoint is 6, so no branch matches again.
                AnimatedParticle animation = new AnimatedParticle(Textures.Logo2Animation,
                                                         new Vector2(width / 2 - Textures.logo2.Width * 0.5f, height / 2 + Textures.logo2.Height / 3),
                                                         Vector2.Zero,
                                                         Vector2.Zero,
                                                         1f,
                                                         0f,
                                                         0f, 0f, 1f, 0f,
                                                         false,
                                                         -1);
                effects.Add(animation);
                animation = new AnimatedParticle(Textures.Logo0Animation,
                                                         new Vector2(width / 2 - Textures.logo2.Width * 0, height / 2 + Textures.logo2.Height / 3),
                                                         Vector2.Zero,
                                                         Vector2.Zero,
                                                         1f,
                                                         0f,
                                                         0f, 0f, 1f, 0f,
                                                         false,
                                                         -1);
                effects.Add(animation);
                animation = new AnimatedParticle(Textures.Logo1Animation,
                                                         new Vector2(width / 2 + Textures.logo2.Width * 0.5f, height / 2 + Textures.logo2.Height / 3),
                                                         Vector2.Zero,
                                                         Vector2.Zero,
                                                         1f,
                                                         0f,
                                                         0f, 0f, 1f, 0f,
                                                         false,
                                                         -1);
                effects.Add(animation);
                animation = new AnimatedParticle(Textures.Logo2Animation,
                                                         new Vector2(width / 2 + Textures.logo2.Width * 0.9f, height / 2 + Textures.logo2.Height / 3),
                                                         Vector2.Zero,
                                                         Vector2.Zero,
                                                         1f,
                                                         0f,
                                                         0f, 0f, 1f, 0f,
                                                         false,
                                                         -1);
                effects.Add(animation);
                shakeTime = new TimeSpan(0, 0, 0, 0, 1500);
                if (shakePower < 15)
                {
                    shakePower = 15;
                }
                logoPoint++;
                Audio.PlayCue("TeamBreak");
            }

            // Stepping back one index after RemoveAt keeps the element that slides into slot i
            // from being skipped. A child is removed in the same call in which it reports
            // Finished.
            for (int i = 0; i < effects.Count; i++)
            {
                effects[i].Update(gameTime);
                if (effects[i].Finished)
                {
                    effects.RemoveAt(i);
                    i--;
                }
            }
            // Every stage sets shakePower before making shakeTime positive, so the modulo below
            // never runs with a power of zero.
            if (shakeTime.Ticks > 0)
            {
                // Each axis gets an integer from -shakePower/2 to about +shakePower/2; with 9 that
                // is -4 to +4. After the time runs out the offset returns to zero.
                ShakeOffSet = new Vector2(random.Next() % shakePower - shakePower / 2, random.Next() % shakePower - shakePower / 2);
            }
            else
            {
                ShakeOffSet = Vector2.Zero;
            }
        }
        /// <summary>
        /// Only AnimatedParticle and StaticParticle children are drawn, each through the overload
        /// that takes the shake offset; the casts reach that overload on the concrete types.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            foreach (IEffect effect in effects)
            {
                if (effect is AnimatedParticle)
                {
                    ((AnimatedParticle)effect).Draw(gameTime, spriteBatch, ShakeOffSet);
                }
                else if (effect is StaticParticle)
                {
                    ((StaticParticle)effect).Draw(gameTime, spriteBatch, ShakeOffSet);
                }
            }
        }
    }
}
