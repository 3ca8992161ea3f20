/*
 * A flying pepperoni collectible worth 2000 points that spins and travels in a straight line. The
 * constructor fixes its start, velocity and spin direction, Update applies them once per call, and
 * Draw renders it rotated about its centre.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    class Pepperoni : AbstractCollidables
    {
        private const int BASE_SPEED = 2;
        private Vector2 velocity;
        private Level heldLevel;
        private float rotation;
        private float rotationChange;

        public Pepperoni(Level level) : base(level) {
            heldLevel = level;
            collectibleType = CollectibleType.Pepperoni;
            // Integer arithmetic gives 35% of the texture width; for example, a 100-pixel texture
            // yields 700 / 20 = 35.
            radius = (Textures.FlyingPepperoni.Width * 7) / 20;
            pointsAmount = 2000;

            // Our position is generated just below the bottom of the screen, while our trajectory is aimed
            // at some random location on the screen.
            Position = RandomPosition(level.random, level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height + radius);

            velocity = RandomTrajectory(level.random, level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height,
                                                        BASE_SPEED, Position);
            // An even or odd random value picks the spin direction, at ±0.1 radians per update.
            if (level.random.Next() % 2 == 0)
            {
                rotationChange = 0.1f;
            } else {
                rotationChange = -0.1f;
            }
        }

        public override void Update(GameTime gameTime)
        {
            rotation = rotation + rotationChange;
            // Movement is applied per update call and is not scaled by elapsed time.
            Position = Position + velocity;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Adding ShakeOffSet to the origin shifts the drawn sprite opposite to the offset
            // while the level shakes.
            spriteBatch.Draw(Textures.FlyingPepperoni, Position, null, Color.White, rotation, new Vector2(Textures.FlyingPepperoni.Width / 2,
                     Textures.FlyingPepperoni.Height / 2) + heldLevel.ShakeOffSet, 0.7f, SpriteEffects.None, 0);
        }
    }
}
