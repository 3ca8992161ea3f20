/*
 * A flying bell pepper collectible worth 2000 points. The constructor gives it a random start
 * point and a random straight path from the level's random source, plus a random spin direction.
 * Each Update moves it a fixed step along that path and turns it a fixed amount. Draw renders it
 * spinning about its centre at 70% size, jolted by the level's shake offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Meteor
{
    class BellPepper : AbstractCollidables
    {
        const int BASE_SPEED = 2;

        Vector2 velocity;
        Level heldLevel;
        float rotation;
        float rotationChange;

        //Sets fields, calls RandomPosition and RandomTrajectory
        public BellPepper(Level level)
            : base(level)
        {
            heldLevel = level;
            collectibleType = CollectibleType.BellPepper;
            // Integer arithmetic: a 100-pixel-wide texture gives 700 / 20 = 35.
            radius = Textures.FlyingBellPepper.Width * 7 / 20;
            pointsAmount = 2000;
            // The radius is added to the viewport height passed in, so the placement range reaches
            // one radius past the bottom edge.
            Position = RandomPosition(level.random,
                level.Game.GraphicsDevice.Viewport.Width,
                level.Game.GraphicsDevice.Viewport.Height + radius);
            velocity = RandomTrajectory(level.random,
                level.Game.GraphicsDevice.Viewport.Width,
                level.Game.GraphicsDevice.Viewport.Height,
                BASE_SPEED,
                Position);
            // An even or odd random number picks clockwise or counter-clockwise spin with equal
            // odds.
            if (level.random.Next() % 2 == 0)
            {
                rotationChange = 0.1f;
            }
            else
            {
                rotationChange = -0.1f;
            }
        }

        //Rotates and moves debris
        public override void Update(GameTime gameTime)
        {
            // Both steps are fixed per call rather than scaled by elapsed time, so on-screen speed
            // follows the update rate.
            rotation += rotationChange;
            Position += velocity;
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The origin is the texture centre, so the pepper spins in place. Adding the shake
            // offset to the origin moves the sprite against that offset.
            spriteBatch.Draw(Textures.FlyingBellPepper, Position, null, Color.White,
                rotation, new Vector2(Textures.FlyingBellPepper.Width / 2, Textures.FlyingBellPepper.Height / 2) + heldLevel.ShakeOffSet, 0.7f, SpriteEffects.None, 0);
        }
    }
}
