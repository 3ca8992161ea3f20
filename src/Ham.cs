/*
 * A collectible ham that starts at a random spot with a random straight-line velocity and a random
 * spin direction. Each Update moves and turns it by fixed steps. Unlike Anchovy it sets no
 * localBounds, and its Draw renders nothing.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Meteor
{
    class Ham : AbstractCollidables
    {
        private const int BASE_SPEED = 2;

        Vector2 velocity;
        Level heldLevel;
        float rotation;
        float rotationChange;

        //constructor
        public Ham(Level level)
            : base (level)
        {
            heldLevel = level;
            collectibleType = AbstractCollidables.CollectibleType.Ham;

            pointsAmount = 2000;

            Position = RandomPosition(level.random, level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height + radius);
            velocity = RandomTrajectory(level.random, level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height, BASE_SPEED, Position);
            // A coin flip decides whether rotation grows or shrinks by 0.1 radians each update.
            if (level.random.Next() % 2 == 0)
            { 
                rotationChange = 0.1f;
            }
            else { rotationChange = -0.1f; }
        }

        public override void Update(GameTime gameTime)
        {
            rotation += rotationChange;
            Position += velocity;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
        }
    }
}
