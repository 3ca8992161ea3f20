/*
 * Small missile that aims at the player once, at launch, then flies straight with rising speed.
 * Its direction vector doubles as its velocity: it starts at unit length and Update lengthens it a
 * little each frame. The sprite is turned once, at construction, to face that way. Update also
 * marks it introduced and plays the launch cue the first time it is inside the viewport's bottom
 * and side edges.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    class SmallMissile : AbstractCollidables
    {
        private Level heldLevel;
        private AnimationPlayer sprite;
        private float rotation;
        private Vector2 trajectory;

        public SmallMissile(Level level) 
            : base(level)        //creates SmallMissile collectible
        {
            //have introduced be default false, and this class for intros
            introduced = true;
            collectibleType = AbstractCollidables.CollectibleType.SmallMissile;
            sprite.PlayAnimation(Textures.SmallMissileAnimation);
            // Hitbox width comes from the small missile's frames, while its height comes from
            // Missile2Animation's frames.
            localBounds = new Rectangle(0, 0, (int)(Textures.SmallMissileAnimation.FrameWidth * 0.2), (int)(Textures.Missile2Animation.FrameHeight * 0.3));

            pointsAmount = Enemy_Config.POINTS_SmallMissile;

            heldLevel = level;
            Position = RandomPosition(level.random,
                level.Game.GraphicsDevice.Viewport.Width,
                level.Game.GraphicsDevice.Viewport.Height + localBounds.Height);
            // Must come after Position is set, because the direction runs from the spawn point to
            // the player's position at this moment. The missile does not follow the player
            // afterwards.
            trajectory = determineTrajectory(level.player.position);
            // Adding a quarter turn aligns the sprite with the heading: straight up, (0, −1),
            // gives Atan2 of −π/2 and a rotation of 0.
            rotation = (float)(Math.Atan2(trajectory.Y, trajectory.X) + (Math.PI / 2));
        }

        public SmallMissile(Level level, Vector2 newPos, Vector2 newVel)
            : base(level)        //creates SmallMissile collectible
        {
            collectibleType = AbstractCollidables.CollectibleType.SmallMissile;
            sprite.PlayAnimation(Textures.SmallMissileAnimation);
            localBounds = new Rectangle(0, 0, (int)(Textures.SmallMissileAnimation.FrameWidth * 0.2), (int)(Textures.Missile2Animation.FrameHeight * 0.3));

            pointsAmount = Enemy_Config.POINTS_SmallMissile;

            heldLevel = level;
            Position = newPos;
            // Only the direction of newVel is kept, so (3, 4) becomes (0.6, 0.8) and every small
            // missile starts at one unit per frame.
            newVel.Normalize();
            trajectory = newVel;
            rotation = (float)(Math.Atan2(trajectory.Y, trajectory.X) + (Math.PI / 2));
        }

        private Vector2 determineTrajectory(Vector2 startPos)
        {
            Vector2 temp = startPos - Position;
            temp.Normalize();
            return temp;
        }

        public override void Update(GameTime gameTime)
        {
            sprite.Update(gameTime);
            Position += trajectory;

            // Acceleration is 0.1 along the current heading, so speed runs 1, 1.1, 1.2 per frame
            // while the heading stays the same.
            Vector2 acceleration = new Vector2(trajectory.X, trajectory.Y);
            acceleration.Normalize();
            acceleration *= 0.1f;

            trajectory += acceleration;

            if (!introduced)
            {
                // The hitbox height also serves as the margin on both horizontal sides.
                if (Position.Y - localBounds.Height< heldLevel.Game.GraphicsDevice.Viewport.Height &&
                    Position.X + localBounds.Height > 0 &&
                    Position.X - localBounds.Height < heldLevel.Game.GraphicsDevice.Viewport.Width)
                {
                    introduced = true;
                    if (!heldLevel.playedSound)
                    {
                        Audio.PlayCue("Missile");
                    }
                    heldLevel.playedSound = false;
                }
                
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Drawn at a quarter of the frame size, with screen shake.
            sprite.Draw(gameTime, spriteBatch, Position + heldLevel.ShakeOffSet, 0.25f, SpriteEffects.None, Color.White, rotation);
        }
    }
}
