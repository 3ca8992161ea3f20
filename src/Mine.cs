/*
 * A mine that rises up the screen at a speed tied to the background and plays its animation. The
 * first time it comes into view it plays its sound, unless the level's shared playedSound flag is
 * already set. One constructor picks a random start position and the other takes a given one.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    class Mine : AbstractCollidables
    {
        Level heldLevel;
        AnimationPlayer sprite;

        public Mine(Level level)
            : base(level)
        {
            introduced = true;
            collectibleType = CollectibleType.Mine;


            sprite.PlayAnimation(Textures.MineAnimation);
            // Collision radius is 65% of half a frame width, truncated; a 100-pixel frame gives 50
            // * 0.65 = 32.5, stored as 32.
            radius = (int)((Textures.MineAnimation.FrameWidth / 2) * .65);

            pointsAmount = Enemy_Config.POINTS_Mine;

            heldLevel = level;

            Position = RandomPosition(
                level.random, level.Game.GraphicsDevice.Viewport.Width,
                level.Game.GraphicsDevice.Viewport.Height + radius);
        }

        public Mine(Level level, Vector2 newPos)
            : base(level)
        {
            collectibleType = CollectibleType.Mine;


            sprite.PlayAnimation(Textures.MineAnimation);
            radius = (int)((Textures.MineAnimation.FrameWidth / 2) * .65);

            pointsAmount = Enemy_Config.POINTS_Mine;
            heldLevel = level;

            Position = newPos;
        }

        public override void Update(GameTime gameTime)
        {
            sprite.Update(gameTime);
            // Moves up by a twentieth of the background speed, never less than 2 per update: speed
            // 100 gives 5, while speed 20 gives 1 and is raised to 2.
            Position.Y -= MathHelper.Max(heldLevel.Background.Speed / 20, 2);

            //introduce variable so that the collectible isn't killed instantly (still on the screen).
            if (introduced == false)
            {
                // Becomes introduced once its top edge has risen above the bottom of the viewport.
                if ((Position.Y - radius) < heldLevel.Game.GraphicsDevice.Viewport.Height)
                {
                    introduced = true;

                    // playedSound is shared across the level, so once it is set here, later mines
                    // stay silent while it remains set.
                    if (!heldLevel.playedSound)
                    {
                        Audio.PlayCue("Mine");
                    }

                    heldLevel.playedSound = true;
                }
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            sprite.Draw(gameTime, spriteBatch, Position + heldLevel.ShakeOffSet, SpriteEffects.None, Color.White);
        }
    }
}
