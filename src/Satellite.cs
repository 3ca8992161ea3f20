using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    /// <summary>
    /// A satellite worth 4000 points. It zigzags sideways while rising up the screen.
    /// </summary>
    class Satellite : AbstractCollidables
    {
        public const float SATELLITE_SCALE = .3f;

        AnimationPlayer sprite;


        Level heldLevel;

        //circling variables
        float movementSpeedFactor = .01f;
        float sinRadius = 300f;

        float offset;
        float centerX;
        float angle;
        bool movingRight = true;

        int satelliteWidth = 50;     
        

        Vector2 trajectory;

        public Satellite(Level level)
            : base(level)
        {
            introduced = true;
            heldLevel = level;

            sprite.PlayAnimation(Textures.SatelliteAnimation);

            collectibleType = CollectibleType.Satellite;
            // Collision bounds use the animation frame scaled by SATELLITE_SCALE, to match the
            // scaled drawing.
            localBounds = new Rectangle(0, 0, (int)(Textures.SatelliteAnimation.FrameWidth * SATELLITE_SCALE), (int)(Textures.SatelliteAnimation.FrameHeight * SATELLITE_SCALE));
            pointsAmount = Enemy_Config.POINTS_Satellite;

            Position = RandomPosition(
                level.random, level.Game.GraphicsDevice.Viewport.Width,
                level.Game.GraphicsDevice.Viewport.Height + localBounds.Height);

            // centerX is the anchor for the sideways swing. Position.X is rebuilt from it each
            // update.
            centerX = Position.X;

            trajectory = determineTrajectory(Position);

        }

        public Satellite(Level level, Vector2 newPos)
            : base(level)
        {
            heldLevel = level;

            sprite.PlayAnimation(Textures.SatelliteAnimation);

            collectibleType = CollectibleType.Satellite;
            localBounds = new Rectangle(0, 0, (int)(Textures.SatelliteAnimation.FrameWidth * SATELLITE_SCALE), (int)(Textures.SatelliteAnimation.FrameHeight * SATELLITE_SCALE));
            pointsAmount = Enemy_Config.POINTS_Satellite;

            Position = newPos;

            centerX = Position.X;

            trajectory = determineTrajectory(Position);

        }

        /// <summary>
        /// Method used to calculate the trajectory of the satellite, acting like an asteroid moving towards the bottom corner of the screen.
        /// </summary>
        /// <param name="startPos">The position the satellite started at.</param>
        /// <returns>The directional trajectory of the satellite once spawned.</returns>
        private Vector2 determineTrajectory(Vector2 startPos)
        {
            // Points from the start toward the bottom-right corner, below the screen by the
            // satellite's height. For example, width 800, x 200, height 600 and bounds height 30
            // give (600, 630) before normalising.
            Vector2 trajectoryToReturn = new Vector2(heldLevel.Game.GraphicsDevice.Viewport.Width - startPos.X,
                (heldLevel.Game.GraphicsDevice.Viewport.Height + localBounds.Height));

            trajectoryToReturn.Normalize();

            return trajectoryToReturn;
        }


        /// <summary>
        /// Overridden abstract method that allows the Satellite to be individually updated in each level.
        /// Used to move the satellite from side to side in the world.
        /// </summary>
        /// <param name="gameTime">Used to determine how long ago the last update was to the world.</param>
        public override void Update(GameTime gameTime)
        {
             angle += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // These clamps flip the direction at the left margin and at the right edge less one
            // asteroid width. They act on the previous update's X, before offset rebuilds it.
            if (Position.X < this.satelliteWidth)
            {
                movingRight = true;
                Position.X = this.satelliteWidth;
            }

            if (Position.X > (heldLevel.Game.GraphicsDevice.Viewport.Width - Textures.Asteroid.Width))
            {
                movingRight = false;
                Position.X = heldLevel.Game.GraphicsDevice.Viewport.Width - Textures.Asteroid.Width;
            }

            // The offset moves 10 pixels per update in the current direction.
            if (movingRight)
            {
                offset += 10;
            }

            else
            {
                offset -= 10;
            }

            // X comes from the anchor plus the swing offset, so the clamp values above are
            // overwritten here.
            Position.X = centerX + offset;

            //move the collectible
            Position.Y -= MathHelper.Max(heldLevel.Background.Speed / 16, 2);

            Vector2 tempVel = trajectory;
            tempVel.Normalize();

            this.trajectory += tempVel;

            //introduce variable so that the collectible isn't killed instantly (still on the screen).
            if (introduced == false)
            {
                // The satellite counts as on screen once its top passes the bottom of the
                // viewport, using the bounds height instead of a radius.
                if ((Position.Y - localBounds.Height) < heldLevel.Game.GraphicsDevice.Viewport.Height)
                {
                    introduced = true;

                    if (!heldLevel.playedSound)
                    {
                        Audio.PlayCue("Satellite");
                    }
                    heldLevel.playedSound = false;
                }
            }

            sprite.Update(gameTime);
        }

        /// <summary>
        /// Overridden abstract method that allows the Satellite to be drawn in each level.
        /// </summary>
        /// <param name="gameTime">Used to define the last time a draw has been called.</param>
        /// <param name="spriteBatch">Used to receive the spritebatch draw method in XNA.</param>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position + heldLevel.ShakeOffSet, SATELLITE_SCALE, SpriteEffects.None, Color.White, 0f);
        }
    }
}
