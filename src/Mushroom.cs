/*
 * Builds a 2000-point Mushroom collectible at a random position derived from the viewport size,
 * with its height widened by the collision radius. It also aims the mushroom along a random
 * trajectory at BASE_SPEED and picks a random spin direction. Update then advances spin and
 * position by fixed amounts on each call, and Draw renders the texture at 0.7 scale, turned about
 * its centre.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    /// <summary>
    /// A mushroom topping worth 2000 points that spins while drifting up across the screen, like
    /// the other Gourmet toppings.
    /// </summary>
    class Mushroom : AbstractCollidables
    {
        private const int BASE_SPEED = 2;
        private Vector2 velocity;
        /// <summary>
        /// Kept so Draw can read the level's current ShakeOffSet on every frame.
        /// </summary>
        private Level heldLevel;
        private float rotation;
        private float rotationChange;

        public Mushroom(Level level) : base(level)
        {
            heldLevel = level;
            collectibleType = CollectibleType.Mushroom;
            // Collision radius is 35% of the texture width, half the 0.7 draw scale.
            radius = (Textures.FlyingMushroom.Width * 7) / 20;
            pointsAmount = 2000;

            Position = RandomPosition(level.random, level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height + radius);
            velocity = RandomTrajectory(level.random, level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height,
                                        BASE_SPEED, Position);
            // An even or odd draw from the level's random picks the spin sign, each about half the
            // time; either way the sprite turns 0.1 radians per update.
            if (level.random.Next() % 2 == 0)
            {
                rotationChange = 0.1f;
            }
            else
            {
                rotationChange = -0.1f;
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Both steps ignore gameTime, so spin and drift speed follow how often Update is
            // called.
            rotation += rotationChange;
            Position += velocity;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Adding ShakeOffSet to the origin moves where the sprite lands by the level's shake
            // offset.
            spriteBatch.Draw(Textures.FlyingMushroom, Position, null, Color.White, rotation,
                new Vector2(Textures.FlyingMushroom.Width / 2, Textures.FlyingMushroom.Height / 2) + heldLevel.ShakeOffSet,
                0.7f, SpriteEffects.None, 0);
        }
    }
}
