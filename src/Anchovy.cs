/*
 * A collectible anchovy that is placed at a random spot with a random straight-line velocity and a
 * random spin direction. Each Update moves it by that fixed velocity and turns it a fixed step. It
 * is drawn at 70% scale, spinning about its centre, and the level's shake offset nudges the image.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Meteor
{
    class Anchovy : AbstractCollidables
    {
        private const int BASE_SPEED = 2;

        Vector2 velocity;
        Level heldLevel;
        float rotation;
        float rotationChange;

        //constructor
        public Anchovy(Level level)
            : base (level)
        {
            heldLevel = level;
            collectibleType = AbstractCollidables.CollectibleType.Anchovy;

            // The bounds are 7/20 of the texture size, so a 100x60 texture gives a 35x21 box.
            localBounds = new Rectangle(
                0,
                0,
                Textures.FlyingAnchovy.Width * 7 / 20,
                Textures.FlyingAnchovy.Height * 7 / 20);
            
            pointsAmount = 2000;

            Position = RandomPosition(level.random, level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height + radius);
            velocity = RandomTrajectory(level.random, level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height, BASE_SPEED, Position);
            // A coin flip on the level's shared random source picks clockwise or anticlockwise
            // spin at 0.1 radians per update.
            if (level.random.Next() % 2 == 0)
            { 
                rotationChange = 0.1f;
            }
            else { rotationChange = -0.1f; }
        }

        public override void Update(GameTime gameTime)
        {
            // Both steps happen once per call and ignore elapsed time, so speed follows the update
            // rate.
            rotation += rotationChange;
            Position += velocity;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The shake offset is added to the origin rather than to Position, so the image shakes
            // while Position stays where it is.
            spriteBatch.Draw(
                Textures.FlyingAnchovy,
                Position,
                null,
                Color.White,
                rotation,
                new Vector2(
                    Textures.FlyingAnchovy.Width / 2,
                    Textures.FlyingAnchovy.Height / 2)
                    + heldLevel.ShakeOffSet,
                0.7f,
                SpriteEffects.None,
                0);
        }
    }
}
