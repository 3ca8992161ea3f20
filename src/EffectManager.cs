/*
 * Spawns and runs short-lived visual effects for a level. Each Add method builds one or more
 * particles or composite effects and appends them to a single list. Their positions, motion
 * vectors, sizes and lifetimes come from the level's shared random generator. Update advances
 * every effect and drops those that report Finished, and Draw renders the remaining effects in
 * list order. Because most spawners randomise each particle, repeated calls at the same spot give
 * different patterns, and nothing is removed except through Update.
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
    /// Owns every effect it creates. No Add method returns the new object, so callers cannot change
    /// an effect after spawning it.
    /// </summary>
    public class EffectManager
    {
        /// <summary>
        /// Used only for level.random, so every effect draws from the same generator as the rest of
        /// the level.
        /// </summary>
        Level level;
        /// <summary>
        /// One flat list of all live effects, including composites such as AnimatedLogo,
        /// GatherEffect and ReleaseEffect that manage their own children.
        /// </summary>
        List<IEffect> effects;

        public EffectManager(Level newLevel)
        {
            level = newLevel;
            effects = new List<IEffect>();
        }

        /// <summary>
        /// Adds one animation at position with zero vectors and alpha 1; the scale is passed
        /// straight through. The true argument is shared with AddPoof.
        /// </summary>
        public void AddExplosion(Vector2 position, float scale)
        {
            AnimatedParticle explosion = new AnimatedParticle(Textures.ExplosionAnimation, position, Vector2.Zero, Vector2.Zero, scale, 0.0f, 0.0f, 0.0f, 1.0f, 0.0f, true, -1);
            effects.Add(explosion);
        }

        /// <summary>
        /// Matches AddExplosion except for the texture and an alpha supplied by the caller.
        /// </summary>
        public void AddPoof(Vector2 position, float scale, float alpha)
        {
            AnimatedParticle explosion = new AnimatedParticle(Textures.PoofAnimation, position, Vector2.Zero, Vector2.Zero, scale, 0.0f, 0.0f, 0.0f, alpha, 0.0f, true, -1);
            effects.Add(explosion);
        }

        /// <summary>
        /// Passes height then width, the same order the AnimatedLogo constructor expects. Because
        /// the logo's Finished is always false, Update never removes it.
        /// </summary>
        public void AddLogo(int height, int width)
        {
            AnimatedLogo logo = new AnimatedLogo(height, width);
            effects.Add(logo);
        }

        /// <summary>
        /// Adds three GatherEffects at the same point that differ only in the 200, 100 and 50
        /// argument. The 0 to 2π pair spans a full circle.
        /// </summary>
        public void AddRockFormation(Vector2 position)
        {
            GatherEffect effect;
            effect = new GatherEffect(level.random, Textures.Asteroid, position, 0.8f, 0.0f, 2 * (float)Math.PI, 200, 200);
            effects.Add(effect);
            effect = new GatherEffect(level.random, Textures.Asteroid, position, 0.8f, 0.0f, 2 * (float)Math.PI, 100, 200);
            effects.Add(effect);
            effect = new GatherEffect(level.random, Textures.Asteroid, position, 0.8f, 0.0f, 2 * (float)Math.PI, 50, 200);
            effects.Add(effect);
        }

        /// <summary>
        /// Picks a start point in the square of side 2*radius around position. Next() % (radius*2)
        /// is a float remainder in [0, 2*radius), which is then shifted by -radius. With position
        /// (100, 100) and radius 20, autopos falls in [80, 120) on each axis.
        /// </summary>
        public void AddSiphonRock(Vector2 position, float radius, Vector2 center, Vector2 speed)
        {
            Vector2 autopos = new Vector2(level.random.Next() % (radius * 2) + position.X - radius, level.random.Next() % (radius * 2) + position.Y - radius);
            Vector2 delta = autopos - center;
            delta.Normalize();
            // The vector after the position is 6 units long, pointing from autopos toward center,
            // plus speed. The last argument is the distance to center divided by 8 in integers, so
            // 80 pixels gives 10 and the count grows with the distance to travel.
            StaticParticle particle = new StaticParticle(Textures.Asteroid, autopos, (delta * -6) + speed, Vector2.Zero, (float)level.random.NextDouble() / 2, -0.005f, (float)(level.random.NextDouble() * Math.PI * 2), 0.0f, 1f, 0.0f, (int)(autopos - center).Length() / 8);
            effects.Add(particle);
        }

        /// <summary>
        /// Splits score into decimal digits, least significant first, so 305 gives [5, 0, 3]. A
        /// score of zero or below leaves the list empty and spawns nothing.
        /// </summary>
        public void AddSiphonPoints(Vector2 position, float radius, Vector2 center, int speed, int score)
        {
            List<int> list = new List<int>();
            while (score > 0)
            {
                list.Add(score % 10);
                score /= 10;
            }
            // All digits share one random start point, sampled the same way as in AddSiphonRock.
            Vector2 autopos = new Vector2(level.random.Next() % (radius * 2) + position.X - radius, level.random.Next() % (radius * 2) + position.Y - radius);
            Vector2 delta = autopos - center;
            delta.Normalize();
            int myOffset = 0;
            // Walks the digits backwards so they read left to right (3, 0, 5). Each digit starts
            // where the previous digit texture's width ended. All digits share the vector toward
            // center and the last argument, so the number moves as one block. That argument is the
            // distance divided by speed in integer arithmetic: 120 pixels at speed 6 gives 20.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                StaticParticle myParticle = new StaticParticle(Textures.numbers[list[i]], autopos + new Vector2(myOffset, 0.0f), (delta * -speed), Vector2.Zero, 0.8f, 0f, 0f, 0f, 1f, 0f, (int)(autopos - center).Length() / speed, Color.LightGreen);
                effects.Add(myParticle);
                myOffset += Textures.numbers[list[i]].Width;
            }

        }

        public void AddRockExplosion(Vector2 position)
        {
            // Adds a single ReleaseEffect that uses the level generator; 30 and 800 are passed
            // through unchanged.
            ReleaseEffect effect = new ReleaseEffect(level.random, Textures.Asteroid, position, 30, 800);
            effects.Add(effect);
        }
        /// <summary>
        /// Spawns two batches of 50 particles, red then yellow. For each one, r2 picks a direction
        /// for the start offset, and each axis scales it by its own Next() % 100 (0 to 99). Offsets
        /// therefore stay within 99 pixels per axis but do not lie on a true circle. r1 picks the
        /// direction of a length-10 vector and of a small vector opposing it. Scale is 0.5 to 1.
        /// </summary>
        public void AddPizzaExplosion(Vector2 position)
        {
            for (int i = 0; i < 50; i++)
            {
                double r1 = level.random.NextDouble() * MathHelper.TwoPi;
                double r2 = level.random.NextDouble() * MathHelper.TwoPi;

                StaticParticle particle = new StaticParticle(Textures.RedGrain,
                                                            position + new Vector2((float)Math.Cos(r2) * (level.random.Next() % 100), (float)Math.Sin(r2) * (level.random.Next() % 100)),
                                                            new Vector2((float)Math.Cos(r1) * 10.0f, (float)Math.Sin(r1) * 10.0f),
                                                            new Vector2((float)Math.Cos(r1) * -0.01f, (float)Math.Sin(r1) * -0.01f),
                                                            (float)level.random.NextDouble() * 0.5f + 0.5f,
                                                            0.0f,
                                                            0.0f,
                                                            0.0f,
                                                            1.0f,
                                                            0.0f,
                                                            (level.random.Next() % 5) + 15);
                effects.Add(particle);
            }
            // The yellow batch differs only in texture, a stronger opposing vector (-0.05 instead
            // of -0.01) and a last argument of 30 to 34 instead of 15 to 19.
            for (int i = 0; i < 50; i++)
            {
                double r1 = level.random.NextDouble() * MathHelper.TwoPi;
                double r2 = level.random.NextDouble() * MathHelper.TwoPi;

                StaticParticle particle = new StaticParticle(Textures.YellowGrain,
                                                            position + new Vector2((float)Math.Cos(r2) * (level.random.Next() % 100), (float)Math.Sin(r2) * (level.random.Next() % 100)),
                                                            new Vector2((float)Math.Cos(r1) * 10.0f, (float)Math.Sin(r1) * 10.0f),
                                                            new Vector2((float)Math.Cos(r1) * -0.05f, (float)Math.Sin(r1) * -0.05f),
                                                            (float)level.random.NextDouble() * 0.5f + 0.5f,
                                                            0.0f,
                                                            0.0f,
                                                            0.0f,
                                                            1.0f,
                                                            0.0f,
                                                            (level.random.Next() % 5) + 30);
                effects.Add(particle);
            }
        }

        /// <summary>
        /// Follows the pattern of the red pizza batch, but uses 50 asteroid textures, scale 0.2 to
        /// 0.8 and a last argument of 30 to 34.
        /// </summary>
        public void AddSuddenDeathExplosion(Vector2 position)
        {
            for (int i = 0; i < 50; i++)
            {
                double r1 = level.random.NextDouble() * MathHelper.TwoPi;
                double r2 = level.random.NextDouble() * MathHelper.TwoPi;

                StaticParticle particle = new StaticParticle(Textures.Asteroid,
                                                            position + new Vector2((float)Math.Cos(r2) * (level.random.Next() % 100), (float)Math.Sin(r2) * (level.random.Next() % 100)),
                                                            new Vector2((float)Math.Cos(r1) * 10.0f, (float)Math.Sin(r1) * 10.0f),
                                                            new Vector2((float)Math.Cos(r1) * -0.01f, (float)Math.Sin(r1) * -0.01f),
                                                            (float)level.random.NextDouble() * 0.6f + 0.2f,
                                                            0.0f,
                                                            0.0f,
                                                            0.0f,
                                                            1.0f,
                                                            0.0f,
                                                            (level.random.Next() % 5) + 30);
                effects.Add(particle);
            }
        }

        /// <summary>
        /// delta points from basePos out to position and is not normalised, so blasts farther from
        /// the base lean more strongly away from it.
        /// </summary>
        public void AddRockBlast(Vector2 position, Vector2 basePos, float distance, float scale, int amount)
        {
            Vector2 delta = position - basePos;

            for (int i = 0; i < amount; i++)
            {
                // Each axis of the vector is Next() % distance - distance/2, which lies in
                // [-distance/2, distance/2), plus 5% of delta on that axis. With distance 10 and
                // delta (100, 0), x falls in [0, 10) and y in [-5, 5). Scale is 0.9 to 1.1 times
                // the given scale.
                StaticParticle particle = new StaticParticle(Textures.Asteroid,
                                                             position,
                                                             new Vector2(level.random.Next() % distance - distance / 2 + (delta.X * 0.05f), level.random.Next() % distance - distance / 2 + (delta.Y * 0.05f)),
                                                             Vector2.Zero,
                                                             (float)(level.random.NextDouble() / 5 + 0.9f) * scale,
                                                             -0.005f,
                                                             (float)(level.random.NextDouble() * Math.PI * 2),
                                                             0.0f,
                                                             1.0f,
                                                             0.0f,
                                                             30);
                effects.Add(particle);
            }
        }

        public void AddSpark(Vector2 position, Vector2 contact)
        {
            // delta points from contact toward position, and all five sparks start at contact.
            Vector2 delta = position - contact;

            for (int i = 0; i < 5; i++)
            {
                // Atan2 gives delta's angle, and NextDouble adds 0 to 1 radian. The sparks
                // therefore fan over about 57 degrees on one side of that direction, not centred
                // on it.
                double angle = Math.Atan2(delta.Y, delta.X) + level.random.NextDouble();
                // About one spark in three is yellow and the rest are red; the two branches differ
                // only in texture.
                if (level.random.Next() % 3 == 0)
                {
                    StaticParticle particle = new StaticParticle(Textures.YellowGrain,
                                                                 contact,
                                                                 new Vector2((float)Math.Cos(angle) * 6, (float)Math.Sin(angle) * 6),
                                                                 Vector2.Zero,
                                                                 (float)(level.random.NextDouble() + 1) / 3,
                                                                 -0.001f,
                                                                 (float)(level.random.NextDouble() * Math.PI * 2),
                                                                 0.0f,
                                                                 1.0f,
                                                                 0.0f,
                                                                 (level.random.Next() % 5) + 15);
                    effects.Add(particle);
                }
                else
                {
                    StaticParticle particle = new StaticParticle(Textures.RedGrain,
                                                                 contact,
                                                                 new Vector2((float)Math.Cos(angle) * 6, (float)Math.Sin(angle) * 6),
                                                                 Vector2.Zero,
                                                                 (float)(level.random.NextDouble() + 1) / 3,
                                                                 -0.001f,
                                                                 (float)(level.random.NextDouble() * Math.PI * 2),
                                                                 0.0f,
                                                                 1.0f,
                                                                 0.0f,
                                                                 (level.random.Next() % 5) + 15);
                    effects.Add(particle);
                }
            }
        }

        public void AddStarSpark(Vector2 position, Vector2 contact)
        {
            // Spawns seven particles at contact with uniformly random directions and length 3.
            // Scale (r+1)/2 gives 0.5 to 1, and the last argument is 15 to 19.
            for (int i = 0; i < 7; i++)
            {
                double circleDelta = level.random.NextDouble() * MathHelper.TwoPi;
                StaticParticle particle = new StaticParticle(Textures.InvincibilityGrain,
                                                                contact,
                                                                new Vector2((float)Math.Cos(circleDelta) * 3, (float)Math.Sin(circleDelta) * 3),
                                                                Vector2.Zero,
                                                                (float)(level.random.NextDouble() + 1) / 2,
                                                                -0.001f,
                                                                (float)(level.random.NextDouble() * Math.PI * 2),
                                                                0.01f,
                                                                1.0f,
                                                                0.0f,
                                                                (level.random.Next() % 5) + 15);
                effects.Add(particle);
            }
        }

        /// <summary>
        /// Maps menu choice types 1 to 11 to textures. Any other value leaves texture null, and
        /// that null is still passed into the five particles below.
        /// </summary>
        public void AddModeChoiceFade(Vector2 position, int type)
        {
            Texture2D texture;
            switch (type)
            {
                case 1:
                    texture = Textures.collectiblePlay;
                    break;
                case 2:
                    texture = Textures.collectibleDifficulties;
                    break;
                case 3:
                    texture = Textures.collectibleModes;
                    break;
                case 4:
                    texture = Textures.collectibleMainMenu;
                    break;
                case 5:
                    texture = Textures.collectibleEasy;
                    break;
                case 6:
                    texture = Textures.collectibleNormal;
                    break;
                case 7:
                    texture = Textures.collectibleMasster;
                    break;
                case 8:
                    texture = Textures.collectibleInfinite;
                    break;
                case 9:
                    texture = Textures.collectibleSuddenDeath;
                    break;
                case 10:
                    texture = Textures.collectibleGourmet;
                    break;
                case 11:
                    texture = Textures.collectibleMotherlode;
                    break;
                default:
                    texture = null;
                    break;
            }
            // Five copies of the texture start at position and drift in random directions at 0.7.
            // They begin at alpha 1 with -0.05 as the argument after it, and the last argument is
            // 15 to 19.
            for (int i = 0; i < 5; i++)
            {
                double circleDelta = level.random.NextDouble() * MathHelper.TwoPi;
                StaticParticle particle = new StaticParticle(texture,
                                                                position,
                                                                new Vector2((float)Math.Cos(circleDelta) * 0.7f, (float)Math.Sin(circleDelta) * 0.7f),
                                                                Vector2.Zero,
                                                                1f,
                                                                0f,
                                                                0f,
                                                                0f,
                                                                1.0f,
                                                                -0.05f,
                                                                (level.random.Next() % 5) + 15);
                effects.Add(particle);
            }
        }

        public void AddSquareSpark(Vector2 position, Vector2 contact)
        {
            // Spawns fifty particles aimed along the unit vector from position to contact, scaled
            // by 6. Each axis is nudged by an integer from -1 to 1 (Next() % 3 - 1); delta itself
            // is the same on every pass.
            for (int i = 0; i < 50; i++)
            {
                Vector2 delta = contact - position;
                delta.Normalize();

                // About one in three is yellow; the branches differ only in texture. Scale is 0.2
                // to 1.2 and the last argument is 30 to 39.
                if (level.random.Next() % 3 == 0)
                {
                    StaticParticle particle = new StaticParticle(Textures.YellowGrain,
                                                                 contact,
                                                                 (delta * 6) + new Vector2(level.random.Next() % 3 - 1, level.random.Next() % 3 - 1),
                                                                 Vector2.Zero,
                                                                 (float)(level.random.NextDouble()) + 0.2f,
                                                                 -0.005f,
                                                                 (float)(level.random.NextDouble() * Math.PI * 2),
                                                                 0.0f,
                                                                 1.0f,
                                                                 0.0f,
                                                                 (level.random.Next() % 10) + 30);
                    effects.Add(particle);
                }
                else
                {
                    StaticParticle particle = new StaticParticle(Textures.RedGrain,
                                                                 contact,
                                                                 (delta * 6) + new Vector2(level.random.Next() % 3 - 1, level.random.Next() % 3 - 1),
                                                                 Vector2.Zero,
                                                                 (float)(level.random.NextDouble()) + 0.2f,
                                                                 -0.005f,
                                                                 (float)(level.random.NextDouble() * Math.PI * 2),
                                                                 0.0f,
                                                                 1.0f,
                                                                 0.0f,
                                                                 (level.random.Next() % 10) + 30);
                    effects.Add(particle);
                }
            }
        }

        /// <summary>
        /// Spawns one brown grain with vector (0, -speed). Scale (r+1)/5 gives 0.2 to 0.4, and the
        /// last argument is 30 to 39.
        /// </summary>
        public void AddRockTrail(Vector2 position, float speed)
        {
            StaticParticle particle = new StaticParticle(Textures.BrownGrain,
                                                         position,
                                                         new Vector2(0.0f, -speed),
                                                         Vector2.Zero,
                                                         (float)(level.random.NextDouble() + 1) / 5,
                                                         -0.002f,
                                                         0.0f,
                                                         0.0f,
                                                         1.0f,
                                                         0.0f,
                                                         (level.random.Next() % 10) + 30);
            effects.Add(particle);
        }

        public void AddFireTrail(Vector2 position, Vector2 deviation, Vector2 maxdeviation, float scale, float speed)
        {
            // falloff shrinks from 1 at zero deviation to 0 at maxdeviation's length. With a max
            // length of 10 and a deviation length of 4 it is 0.6, so scale is random in [0, 0.6)
            // times the given scale.
            float falloff = (maxdeviation.Length() - deviation.Length()) / maxdeviation.Length();

            // The argument after alpha, -(r+1)/20, lies between -0.05 and -0.1, and the last
            // argument is 10 to 19.
            StaticParticle particle = new StaticParticle(Textures.RedGrain,
                                                         position + deviation,
                                                         new Vector2(0.0f, -speed),
                                                         Vector2.Zero,
                                                         (float)(level.random.NextDouble() * falloff) * scale,
                                                         0.01f * scale,
                                                         0.0f,
                                                         0.0f,
                                                         1.0f,
                                                         -((float)level.random.NextDouble() + 1) / 20,
                                                         (level.random.Next() % 10) + 10);
            effects.Add(particle);
        }

        public void AddFrontalFire(Vector2 position, Vector2 deviation, Vector2 maxdeviation, float scale, float speed)
        {
            // Uses the same falloff scaling as AddFireTrail, but with the yellow texture and a
            // shorter last argument of 8 to 17.
            float falloff = (maxdeviation.Length() - deviation.Length()) / maxdeviation.Length();

            StaticParticle particle = new StaticParticle(Textures.YellowGrain,
                                                         position + deviation,
                                                         new Vector2(0.0f, -speed),
                                                         Vector2.Zero,
                                                         (float)(level.random.NextDouble() * falloff) * scale,
                                                         0.01f * scale,
                                                         0.0f,
                                                         0.0f,
                                                         1.0f,
                                                         -((float)level.random.NextDouble() + 1) / 20,
                                                         (level.random.Next() % 10) + 8);
            effects.Add(particle);
        }


        /// <summary>
        /// The size is fixed by the caller. The angle argument is random over a full turn, alpha
        /// starts between 0.4 and 1.0, and the last argument is 30 to 39.
        /// </summary>
        public void AddShinyTrail(Vector2 position, float speed, float scale)
        {
            StaticParticle particle = new StaticParticle(Textures.ShinyGrain,
                                                         position,
                                                         new Vector2(0.0f, -speed),
                                                         Vector2.Zero,
                                                         scale,
                                                         -0.002f,
                                                         (float)(level.random.NextDouble() * MathHelper.TwoPi),
                                                         0.0f,
                                                         (float)level.random.NextDouble() * 0.6f + 0.4f,
                                                         -0.01f,
                                                         (level.random.Next() % 10) + 30);
            effects.Add(particle);
        }

        public void AddGreenStarTrail(Vector2 position, float speed, float scale)
        {
            // A random angle sets a vector of length speed in that direction and a second vector
            // one tenth as long pointing the opposite way.
            double angle = level.random.NextDouble() * MathHelper.TwoPi;
            StaticParticle particle = new StaticParticle(Textures.InvincibilityGrain,
                                                         position,
                                                         new Vector2((float)Math.Cos(angle) * speed, (float)Math.Sin(angle) * speed),
                                                         new Vector2((float)Math.Cos(angle) * speed * -0.1f, (float)Math.Sin(angle) * speed * -0.1f),
                                                         scale,
                                                         -0.002f,
                                                         (float)(level.random.NextDouble() * MathHelper.TwoPi),
                                                         0.0f,
                                                         (float)level.random.NextDouble() * 0.6f + 0.4f,
                                                         -0.01f,
                                                         (level.random.Next() % 10) + 30);
            effects.Add(particle);
        }

        /// <summary>
        /// Draws speed from [-0.05, 0.05) and pushes it 0.05 away from zero, so its size lies in
        /// [0.05, 0.1]. For example, 0.02 becomes 0.07 and -0.03 becomes -0.08; exactly zero takes
        /// the else branch and becomes 0.05.
        /// </summary>
        public void AddCirclingStars(Player player)
        {
            float speed = (float)(level.random.NextDouble() * 0.1f - 0.05f);
            if (speed < 0)
            {
                speed -= 0.05f;
            }
            else
            {
                speed += 0.05f;
            }
            // Passes the player instance itself. The radius argument is the player's bounding
            // radius times 0.1 to 1.4, and the last argument is 100.
            CirclingParticle particle = new CirclingParticle(Textures.InvincibilityGrain,
                                                             player,
                                                             (float)level.random.NextDouble() * 0.8f + 0.2f,
                                                             0.0f,
                                                             ((float)level.random.NextDouble() - 0.5f) * 0.5f,
                                                             speed,
                                                             1.0f,
                                                             -0.01f,
                                                             player.BoundingCircle.Radius * ((float)level.random.NextDouble() * 1.3f + 0.1f),
                                                             100);
            effects.Add(particle);
        }

        /// <summary>
        /// Finished effects are removed in the same pass. The i-- after RemoveAt keeps the element
        /// that moves into slot i from being skipped.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            for (int i = 0; i < effects.Count; i++)
            {
                effects[i].Update(gameTime);
                if (effects[i].Finished)
                {
                    effects.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Draws each effect through IEffect.Draw in list order; composites such as AnimatedLogo
        /// draw their own children inside that call.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            foreach (IEffect effect in effects)
                effect.Draw(gameTime, spriteBatch);
        }
    }
}
