using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Meteor
{
    /// <summary>
    /// A free-floating asteroid worth 2000 points. It drifts along a fixed velocity and is also
    /// pushed by the background scroll.
    /// </summary>
    class Asteroid : AbstractCollidables
    {
        const int BASE_SPEED = 2;

        Vector2 velocity;

        Level heldLevel;

        float rotation;
        float rotationChange;

        public Asteroid(Level level)
            : base(level)
        {
            // A random spawn counts as introduced immediately. The positioned constructor leaves
            // this to Update.
            introduced = true;
            heldLevel = level;
            collectibleType = CollectibleType.Asteroid;
            radius = Textures.Asteroid.Width / 2;
            pointsAmount = Enemy_Config.POINTS_Asteroid;

            // Adding radius to the height lets the spawn range reach just below the visible
            // screen.
            Position = RandomPosition(level.random, level.Game.GraphicsDevice.Viewport.Width,
                level.Game.GraphicsDevice.Viewport.Height + radius);

            velocity = RandomTrajectory(level.random,
                level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height, BASE_SPEED, Position);

            // Spin direction is a coin flip, at a fixed 0.1 radians per update.
            if(level.random.Next() % 2 == 0)
            {
                rotationChange = 0.1f;
            }
            else
            {
                rotationChange = -0.1f;
            }

        }

        public Asteroid(Level level, Vector2 newPos, Vector2 newVel)
            : base(level)
        {
            heldLevel = level;
            collectibleType = CollectibleType.Asteroid;
            radius = Textures.Asteroid.Width / 2;
            pointsAmount = Enemy_Config.POINTS_Asteroid;

            Position = newPos;

            velocity = newVel;

            if (level.random.Next() % 2 == 0)
            {
                rotationChange = 0.1f;
            }
            else
            {
                rotationChange = -0.1f;
            }
        }

        /// <summary>
        /// Overridden abstract method that allows the Asteroid to be individually updated in each level.
        /// Used to move an asteroid in a direction of a certain speed in the world.
        /// </summary>
        /// <param name="gameTime">Used to determine how long ago the last update to the game was.</param>
        public override void Update(GameTime gameTime)
        {
            //setting textures to rotate
            rotation += rotationChange;

            //move the collectible
            Position += velocity;

            //moving the collectible at the same speed as the background
            Vector2 tempVel = velocity;
            // Only the direction is kept, so the background push below has the same magnitude
            // whatever the asteroid's speed. A zero velocity would give NaN here.
            tempVel.Normalize();

            // Extra drift along the heading is the background speed divided by 30. For example, a
            // speed of 60 adds 2 pixels per update.
            Position += tempVel * heldLevel.Background.Speed / 30;


            //introduce variable so that the collectible isn't killed instantly (still on the screen).
            if (introduced == false)
            {
                // The asteroid counts as on screen once its top edge rises above the bottom of the
                // viewport.
                if ((Position.Y - radius) < heldLevel.Game.GraphicsDevice.Viewport.Height)
                {
                    introduced = true;
                }
            }
        }

        /// <summary>
        /// Overridden abstract method that allows the Asteroid to be drawn in each level.
        /// </summary>
        /// <param name="gameTime">Used to determine how long ago the last draw call was.</param>
        /// <param name="spriteBatch">Used to receive the spritebatch draw function in XNA.</param>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The shake offset is added to the origin rather than the position, so the sprite is
            // shifted by the shake without moving Position.
            spriteBatch.Draw(Textures.Asteroid, Position, null, Color.White,
                rotation, new Vector2(Textures.Asteroid.Width / 2, Textures.Asteroid.Height / 2) + heldLevel.ShakeOffSet, 1f, SpriteEffects.None, 0.0f);
        }
    }
}
