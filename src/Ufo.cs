/*
 * A collidable enemy that rises up the screen while swinging side to side on a sine wave around a
 * fixed center column, drawn as a scaled animation. The random constructor spawns it just below
 * the viewport with a random phase and swing direction, and the other constructor takes position,
 * phase and direction as given. Update recomputes X from the phase each time rather than adding to
 * it.
 */
using System;

using Microsoft.Xna.Framework;

namespace Meteor
{
	class Ufo : AbstractCollidables
	{
		//Attributes
		
		public const float UFO_SCALE = 0.3f;
		
		AnimationPlayer sprite;
		
		Level heldLevel;
		
		float offset;
		float centerX;
		float angle;
		
		float movementSpeedFactor = 0.001f;
		float sinRadius = 300;
		
		//Constructor
		public Ufo(Level level)
			: base(level)
		{
			heldLevel = level;
			
			sprite.PlayAnimation(Textures.UfoAnimation);
			
			collectibleType = CollectibleType.UFO;
			localBounds = new Rectangle (0,
			                             0,
			                             (int)(Textures.UfoAnimation.FrameWidth * UFO_SCALE),
			                             (int)(Textures.UfoAnimation.FrameHeight * UFO_SCALE));
			
			pointsAmount = Enemy_Config.POINTS_UFO;
			
			angle = (float)(level.random.NextDouble()*MathHelper.TwoPi);
			
			// Keeping the center at least 300 pixels from each side keeps the full swing on
			// screen.
			Position = new Vector2 (level.random.Next ((int)sinRadius, level.Game.GraphicsDevice.Viewport.Width - (int)sinRadius),
			                        level.Game.GraphicsDevice.Viewport.Height + localBounds.Height);
			
			// A negative sinRadius mirrors the swing.
			if (level.random.Next() % 2 == 0)
			{
				sinRadius *= -1;
			}
			
			centerX = Position.X;
		}
		public Ufo(Level level, Vector2 newPos, float newAngle, bool reversed)
			: base(level)
		{
			heldLevel = level;
			
			sprite.PlayAnimation(Textures.UfoAnimation);
			
			collectibleType = CollectibleType.UFO;
			localBounds = new Rectangle (0,
			                             0,
			                             (int)(Textures.UfoAnimation.FrameWidth * UFO_SCALE),
			                             (int)(Textures.UfoAnimation.FrameHeight * UFO_SCALE));
			
			pointsAmount = Enemy_Config.POINTS_UFO;
			
			angle = newAngle;
			
			Position = newPos;
			
			if (reversed)
			{
				sinRadius *= -1;
			}
			
			centerX = Position.X;
		}
		
		public override void Update (GameTime gameTime)
		{
			// The phase grows by the elapsed milliseconds and is scaled by 0.001, so one full
			// swing takes 2π seconds, about 6.3 s.
			angle += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
			
			offset = (float)Math.Sin(angle * movementSpeedFactor) * sinRadius;
			
			Position.X = centerX + offset;
			
			// Rises 1.5 pixels per update, plus an eighth of the background speed.
			Position.Y -= 1.5f + heldLevel.Background.Speed / 8;
			
			sprite.Update (gameTime);
		}
		
		public override void Draw (GameTime gameTime, Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
		{
			sprite.Draw(gameTime, spriteBatch, Position + heldLevel.ShakeOffSet, UFO_SCALE, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, Color.White, 0);
		}
	}
}
