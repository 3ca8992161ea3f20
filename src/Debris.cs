using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    /// <summary>
    /// Floating debris worth 2000 points. It uses one of three textures, chosen at random, which
    /// also sets its hit radius.
    /// </summary>
    class Debris : AbstractCollidables
    {
        const int BASE_SPEED = 2;

        public const float DEBRIS_SCALE = .4f;

        AnimationPlayer sprite;

        Vector2 velocity;

        Level heldLevel;

        float rotation;
        float rotationChange;

        public Debris(Level level)
            : base(level)
        {
            introduced = true;
            heldLevel = level;
            //setting the collectiblety to debris makes level logic simpler
            collectibleType = CollectibleType.Debris;
            pointsAmount = Enemy_Config.POINTS_Debris;

            // radius has not been set for this debris yet, so the spawn range uses whatever radius
            // holds at this point.
            Position = RandomPosition(level.random, level.Game.GraphicsDevice.Viewport.Width,
                level.Game.GraphicsDevice.Viewport.Height + radius);

            velocity = RandomTrajectory(level.random,
                level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height, BASE_SPEED, Position);

            // Next(3) gives 0, 1 or 2, so the default case is only reached if DebrisType is set
            // elsewhere.
            DebrisType = level.random.Next(3);
            switch(DebrisType){
                // The radius is half the texture width scaled by DEBRIS_SCALE, to match the 0.4
                // scale used when drawing.
                case 0: radius = (int)((Textures.Debris1.Width / 2) * DEBRIS_SCALE);
                    break;
                case 1: radius = (int)((Textures.Debris2.Width / 2) * DEBRIS_SCALE);
                    break;
                case 2: radius = (int)((Textures.Debris3.Width / 2) * DEBRIS_SCALE);
                    break;
                default: radius = (int)((Textures.Debris1.Width / 2) * DEBRIS_SCALE);
                    break;
            }      



            // Spin direction is a coin flip, at half the asteroid's rate.
            if (level.random.Next() % 2 == 0)
            {
                rotationChange = 0.05f;
            }
            else
            {
                rotationChange = -0.05f;
            }

        }

        public Debris(Level level, Vector2 newPos, Vector2 newVel)
            : base(level)
        {
            heldLevel = level;
            //setting the collectiblety to debris makes level logic simpler
            collectibleType = CollectibleType.Debris;
            pointsAmount = Enemy_Config.POINTS_Debris;

            Position = newPos;

            velocity = newVel;

            // The positioned constructor also rolls a new random texture, so a given position and
            // velocity do not fix the look.
            DebrisType = level.random.Next(3);
            switch (DebrisType)
            {
                case 0:
                    radius = (int)((Textures.Debris1.Width / 2) * DEBRIS_SCALE);
                    break;
                case 1:
                    radius = (int)((Textures.Debris2.Width / 2) * DEBRIS_SCALE);
                    break;
                case 2:
                    radius = (int)((Textures.Debris3.Width / 2) * DEBRIS_SCALE);
                    break;
                default:
                    radius = (int)((Textures.Debris1.Width / 2) * DEBRIS_SCALE);
                    break;
            }

            if (level.random.Next() % 2 == 0)
            {
                rotationChange = 0.05f;
            }
            else
            {
                rotationChange = -0.05f;
            }
        }

        /// <summary>
        /// Overridden abstract method that allows the Debris to be individually updated in each level.
        /// Used to move a piece of debris in a direction of a certain speed in the world.
        /// </summary>
        /// <param name="gameTime">Used to determine how long ago the last update to the game was.</param>
        public override void Update(GameTime gameTime)
        {
            //setting textures to rotate
            rotation += rotationChange;

            //move the collectible
            Position += velocity;

            Vector2 tempVel = velocity;
            // The heading is normalised so the background push is independent of speed. A zero
            // velocity would give NaN here.
            tempVel.Normalize();

            // Extra drift along the heading is the background speed divided by 30, the same as for
            // asteroids.
            Position += tempVel * heldLevel.Background.Speed / 30;


            if (!introduced)
            {
                // Debris counts as on screen once its top edge is above the bottom of the
                // viewport.
                if ((Position.Y - radius) < heldLevel.Game.GraphicsDevice.Viewport.Height)
                {
                    introduced = true;
                }
            }
        }

        /// <summary>
        /// Overridden abstract method that allows the Debris to be drawn in each level.
        /// </summary>
        /// <param name="gameTime">Used to determine how long ago the last draw call was.</param>
        /// <param name="spriteBatch">Used to receive the spritebatch draw function in XNA.</param>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The texture must follow the same DebrisType mapping as the constructor, so the drawn
            // size matches the hit radius.
            switch (DebrisType)
            {
                case 0:
                    // The shake offset is added to the origin, so the sprite shifts while Position
                    // stays the same.
                    spriteBatch.Draw(Textures.Debris1, Position, null, Color.White,
                rotation, new Vector2(Textures.Debris1.Width / 2, Textures.Debris1.Height / 2) + heldLevel.ShakeOffSet, DEBRIS_SCALE, SpriteEffects.None, 0.0f);
                    break;
                case 1:
                    spriteBatch.Draw(Textures.Debris2, Position, null, Color.White,
                rotation, new Vector2(Textures.Debris2.Width / 2, Textures.Debris2.Height / 2) + heldLevel.ShakeOffSet, DEBRIS_SCALE, SpriteEffects.None, 0.0f);
                    break;
                case 2:
                    spriteBatch.Draw(Textures.Debris3, Position, null, Color.White,
                rotation, new Vector2(Textures.Debris3.Width / 2, Textures.Debris3.Height / 2) + heldLevel.ShakeOffSet, DEBRIS_SCALE, SpriteEffects.None, 0.0f);
                    break;
                default:
                    spriteBatch.Draw(Textures.Debris1, Position, null, Color.White,
                rotation, new Vector2(Textures.Debris1.Width / 2, Textures.Debris1.Height / 2) + heldLevel.ShakeOffSet, DEBRIS_SCALE, SpriteEffects.None, 0.0f);
                    break;
            }
        }
    }
}
