/*
 * An asteroid variant that starts just below the bottom edge of the screen, at the left or right
 * corner, and flies up and across toward the opposite side while spinning at a random rate. The
 * spawner constructor picks the corner and heading itself, while the other constructor uses a
 * caller-supplied position and velocity. Each update moves it by its velocity plus a push along
 * the same heading, scaled by the level's background speed.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    class WeirdAsteroid : AbstractCollidables
    {
        /// <summary>
        /// Upward speed in pixels per update; the trajectory's Y component is its negative.
        /// </summary>
        const int BASE_SPEED = 3;
        Vector2 velocity;
        /// <summary>
        /// 0 spawns at the left corner and 1 at the right. RandomPositionSpawn copies it into
        /// positionType.
        /// </summary>
        int directionType;
        int positionType;

        Level heldLevel;
        float rotation;
        float rotationChange;

        
        public WeirdAsteroid(Level level) : base(level)
        {
            //this constructor is how it is spawned from the spawner.
            introduced = true;
            heldLevel = level;
            collectibleType = CollectibleType.WeirdAsteroid;
            // The radius is set before the spawn position, because the starting Y uses it.
            this.radius = Textures.WeirdAsteroid.Width / 2;
            this.pointsAmount = Enemy_Config.POINTS_WeirdAsteroid;
            directionType = level.random.Next(2);
            // Spin added each update, in radians, between -0.5 and 0.5.
            rotationChange = ((float)level.random.NextDouble()) - 0.5f;
            // RandomPositionSpawn sets positionType as a side effect, so it must run before the
            // next line reads it.
            Position = RandomPositionSpawn(level.random, directionType, level);
            velocity = RandomTrajectorySpawn(positionType, level.random, level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height, BASE_SPEED, Position);
        }

        /// <summary>
        /// Uses the given position and velocity as they are. introduced is not set here, so it
        /// keeps the base class value until Update sets it.
        /// </summary>
        public WeirdAsteroid(Level level, Vector2 newPos, Vector2 newVel) : base(level)
        {
            heldLevel = level;
            collectibleType = CollectibleType.WeirdAsteroid;
            this.radius = Textures.WeirdAsteroid.Width / 2;
            this.pointsAmount = Enemy_Config.POINTS_WeirdAsteroid;
            directionType = level.random.Next(2);
            rotationChange = ((float)level.random.NextDouble()) - 0.5f;
            Position = newPos;
            velocity = newVel;
        }

        private Vector2 RandomPositionSpawn(Random random, int directionType, Level level)
        {
            if (directionType == 0)
            {
                positionType = 0; // left side
                // Y is the viewport height plus the radius, so the sprite starts fully below the
                // visible area.
                return new Vector2(random.Next(-10, 0), level.Game.GraphicsDevice.Viewport.Height + this.radius);
            }
            else
            {
                positionType = 1; // right side
                return new Vector2(random.Next(level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Width + 10), level.Game.GraphicsDevice.Viewport.Height + this.radius);
            }
        }

        private Vector2 RandomTrajectorySpawn(int positionType, Random random, int windowWidth, int windowHeight, int baseSpeed, Vector2 startPos)
        {
            int xRange_min, xRange_max, targetX;
            if (positionType == 0)
            {
                // strongly towards the right side for triangle effect
                xRange_min = windowWidth; // arbitrary value
                xRange_max = windowWidth * 2;
                // Picks a target x between the window width and twice that width. The horizontal
                // distance is then spread over startPos.Y / 3 updates, so the sideways speed can
                // be large: starting at x -5 and y 500 with target 1200 gives about 7.2 per update
                // against an upward 3.
                targetX = ((random.Next()) % (xRange_max + 1 - xRange_min)) + xRange_min;
                return new Vector2((targetX - startPos.X) / (startPos.Y / 3), -baseSpeed);
            }
            else
            {
                // very strongly towards the left side for triangle effect
                xRange_min = -1000; // arbitrary value
                xRange_max = 100;
                // Right-side spawns aim at an x between -1000 and 100, so they cross leftward with
                // the same spreading of distance over startPos.Y / 3.
                targetX = ((random.Next()) % (xRange_max + 1 - xRange_min)) + xRange_min;
                return new Vector2((targetX - startPos.X) / (startPos.Y / 3), -baseSpeed);
            }
        }


        public override void Update(GameTime gameTime)
        {
            //update rotation and position based on velocity (which the constructors determine).
            rotation += rotationChange;
            // Velocity is fixed after construction, so the path is a straight line.
            Position += velocity;
            
            // drift further along the heading with the background scroll speed.
            Vector2 normalVel = velocity;
            // Only the direction is kept, so the extra drift is Background.Speed / 30 pixels per
            // update whatever the velocity's length.
            normalVel.Normalize();
            Position += normalVel * heldLevel.Background.Speed / 30;
            
            if (!introduced)
            {
                // Becomes introduced once the top edge, Position.Y minus the radius, rises above
                // the bottom of the viewport.
                if (Position.Y - this.radius < heldLevel.Game.GraphicsDevice.Viewport.Height)
                {
                    introduced = true;
                }
            }

        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The origin is the texture centre, so Position marks the centre and rotation spins in
            // place. Adding the level's shake offset to the origin shifts the drawn sprite
            // opposite to that offset.
            spriteBatch.Draw(Textures.WeirdAsteroid, Position, null, Color.White, rotation, new Vector2((Textures.WeirdAsteroid.Width / 2), (Textures.WeirdAsteroid.Height / 2)) + heldLevel.ShakeOffSet, 1f, SpriteEffects.None, 0f);
        }
    }
}
