/*
 * Base for objects that move through the level and can be hit or collected. It holds a position, a
 * collision radius, a rectangle size, a point value and a type tag. The bounding circle and
 * rectangle are rebuilt from Position on every read, so a subclass only moves Position and sets
 * radius and localBounds. Two helpers let subclasses start on the bottom edge and pick an upward
 * velocity. Update and Draw are empty virtual hooks.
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
    public abstract class AbstractCollidables
    {

        public enum CollectibleType
        {
            None,
            Asteroid,
            BlackHole,
            UFO,
            Mine,
            Missile,
            Satellite,
            Debris,
            WeirdAsteroid,
            MiniDebris,
            SmallMissile,
            ModeSelect,
            Anchovy,
            BellPepper,
            Ham,
            Mushroom,
            Pepperoni,
            Pattern
        }

        protected int pointsAmount;
        public Vector2 Position;
        protected int radius;
        protected Rectangle localBounds;
        public int DebrisType;

        protected int c = 5;

        public int pauseTime;
        public int timeCounter;

        public bool introduced;

        public CollectibleType collectibleType;

        public AbstractCollidables(Level level)
        {
            
        }
        
        /// <summary>
        /// Picks x in 0 to windowWidth - 1 and puts y on windowHeight, the bottom edge.
        /// </summary>
        protected Vector2 RandomPosition(Random random, int windowWidth, int windowHeight)
        {
            return new Vector2(random.Next(0, windowWidth), windowHeight);
        }

        protected Vector2 RandomTrajectory(Random random, int windowWidth, int windowHeight, int baseSpeed, Vector2 startPos)
        {
            // Aim within a quarter of the screen width of the start position
            int minX = (int)MathHelper.Clamp(startPos.X - (windowWidth / 4), 0, windowWidth);
            int maxX = (int)MathHelper.Clamp(startPos.X + (windowWidth / 4), 0, windowWidth);

            // Random.Next() is never negative, so the modulus gives posX in minX..maxX inclusive.
            // Example: windowWidth 800 and start (100, 600) give minX 0 (clamped from -100) and
            // maxX 300. A posX of 250 then yields an x velocity of (250 - 100) / (600 / 3) = 0.75,
            // with a y velocity of -baseSpeed.
            int posX = (random.Next() % ((maxX + 1) - minX)) + minX;
            

            return new Vector2((posX - startPos.X) / (startPos.Y / 3), -baseSpeed);
        }

        public virtual Circle BoundingCircle
        {
            get
            {
                return new Circle(Position, radius);
            }
        }

        public virtual Rectangle BoundingRectangle
        {
            get
            {
                // localBounds supplies only the size; the rectangle is centred on Position, and
                // its own X and Y are not used.
                return new Rectangle((int)Position.X - localBounds.Width / 2,
                    (int)Position.Y - localBounds.Height / 2,
                    localBounds.Width, localBounds.Height);
            }
        }

        public int PointValue()
        {
            return pointsAmount;
        }

        public virtual void Update(GameTime gameTime)
        {

        }

        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {

        }
    }
}
