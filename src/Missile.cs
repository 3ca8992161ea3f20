/*
 * Large missile hazard that rises from below with growing speed while a warning marker shows. The
 * constructors set its animation, a hitbox of half the frame width and eight tenths of its height,
 * and a warning countdown. Update runs the countdown, advances the animation, speeds the missile
 * upward and plays a launch cue once it enters view. Draw shows the missile with screen shake and,
 * while the countdown is positive, the warning at the bottom edge below it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    class Missile : AbstractCollidables
    {
        private Level heldLevel;
        private AnimationPlayer sprite;
        private TimeSpan alertTime;
        private Vector2 speed;

        public Missile(Level level) 
            : base(level)        //creates Missile collectible
        {
            //have introduced be default false, and this class for intros
            introduced = true;
            collectibleType = AbstractCollidables.CollectibleType.Missile;
            sprite.PlayAnimation(Textures.Missile2Animation);
            localBounds = new Rectangle(0, 0, (int)(Textures.Missile2Animation.FrameWidth * 0.5), (int)(Textures.Missile2Animation.FrameHeight * 0.8));

            pointsAmount = Enemy_Config.POINTS_Missile;

            heldLevel = level;
            Position = RandomPosition(level.random,
                level.Game.GraphicsDevice.Viewport.Width,
                level.Game.GraphicsDevice.Viewport.Height + localBounds.Height);
            alertTime = TimeSpan.FromSeconds(Enemy_Config.MISSILE_ALERT_TIME);

            speed = new Vector2(0, -1.0f);
        }

        /// <summary>
        /// Unlike the first constructor, this one leaves introduced as the base class sets it, so
        /// Update's entry check and launch cue can still run.
        /// </summary>
        public Missile(Level level, Vector2 newPos)
            : base(level)        //creates Missile collectible
        {
            collectibleType = AbstractCollidables.CollectibleType.Missile;
            sprite.PlayAnimation(Textures.Missile2Animation);
            localBounds = new Rectangle(0, 0, (int)(Textures.Missile2Animation.FrameWidth * 0.5), (int)(Textures.Missile2Animation.FrameHeight * 0.8));

            pointsAmount = Enemy_Config.POINTS_Missile;

            heldLevel = level;
            Position = newPos;
            alertTime = TimeSpan.FromSeconds(Enemy_Config.MISSILE_ALERT_TIME);

            speed = new Vector2(0, -1.0f);
        }

        public override void Update(GameTime gameTime)
        {
            alertTime -= gameTime.ElapsedGameTime;

            sprite.Update(gameTime);
            // Moves before accelerating, starting at -1, so the steps are -1, -1.1, -1.2 and so
            // on. After 10 frames it has climbed 14.5 and moves 2 per frame.
            Position += speed;
            speed.Y -= 0.1f;

            if (!introduced)
            {
                if (Position.Y - localBounds.Height< heldLevel.Game.GraphicsDevice.Viewport.Height)
                {
                    introduced = true;
                    // playedSound silences the cue for one missile and is then cleared, so the
                    // next missile to enter view plays it again.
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
            sprite.Draw(gameTime, spriteBatch, Position + heldLevel.ShakeOffSet, SpriteEffects.None, Color.White);
            if (alertTime > TimeSpan.Zero)
            {
                // The warning sits at the missile's X with its bottom flush to the viewport
                // bottom, and it is drawn without shake.
                spriteBatch.Draw(Textures.MissileAlert, new Vector2(Position.X,
                    heldLevel.Game.GraphicsDevice.Viewport.Height - Textures.MissileAlert.Height), Color.White);
            }
        }
    }
}
