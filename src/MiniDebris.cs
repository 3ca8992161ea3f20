/*
 * Small rotating debris that drifts through the level as a collidable collectible worth a fixed
 * points amount, drawn with one of eleven textures picked at random. One constructor spawns it
 * just below the screen moving upward, and the other places it at a given position and velocity.
 * Update moves it and marks it introduced once it enters view.
 */
#region Using Statements
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using Meteor;
#endregion

namespace Meteor
{
	class MiniDebris : AbstractCollidables
	{
		//Attributes
		float rotation;
		float rotationChange;
		const int BASE_SPEED = 2;
		Vector2 velocity;
		public const float DEBRIS_SCALE = 0.8f;
		
		Level heldLevel;
		
		//Constructors
		public MiniDebris (Level level)
			: base(level)
		{
			introduced = true;
			heldLevel = level;
			collectibleType = CollectibleType.MiniDebris;
			pointsAmount = Enemy_Config.POINTS_MiniDebris;
			
			Position = RandomPosition(level.random, level.Game.GraphicsDevice.Viewport.Width, level.Game.GraphicsDevice.Viewport.Height + radius);
			velocity = new Vector2(0, -BASE_SPEED);
			
			DebrisType = level.random.Next(11);
			
			// Width is halved in integer arithmetic before scaling, so a 64-pixel texture gives 32
			// * 0.8 = 25.6, truncated to a radius of 25.
			radius = (int)(Textures.MiniDebris[DebrisType].Width / 2 * DEBRIS_SCALE);
			
			// Picks a random spin direction of 0.1 radians per update.
			if (level.random.Next() % 2 == 0)
			{
				rotationChange = 0.1f;
			}
			else
			{
				rotationChange = -0.1f;
			}
		}
		public MiniDebris (Level level, Vector2 newPos, Vector2 newVel)
			: base(level)
		{
			heldLevel = level;
			collectibleType = CollectibleType.MiniDebris;
			pointsAmount = Enemy_Config.POINTS_MiniDebris;
			
			Position = newPos;
			velocity = newVel;
			
			DebrisType = level.random.Next (11);
			
			radius = (int)(Textures.MiniDebris[DebrisType].Width / 2 * DEBRIS_SCALE);
			
			if (level.random.Next() % 2 == 0)
			{
				rotationChange = 0.1f;
			}
			else
			{
				rotationChange = -0.1f;
			}
		}
		
		public override void Update (GameTime gameTime)
		{
			rotation += rotationChange;
			
			Position += velocity;
			
			Vector2 normalVel = velocity;
			normalVel.Normalize();
			
			// Adds drift along the direction of travel in proportion to the background scroll
			// speed, so faster scrolling speeds the debris up without changing its heading.
			this.Position += normalVel * heldLevel.Background.Speed / 30;
			
			if (!introduced)
			{
				// Becomes introduced once its top edge rises above the bottom of the viewport.
				if (Position.Y - radius < heldLevel.Game.GraphicsDevice.Viewport.Height)
				{
					introduced = true;
				}
			}
		}
		
		public override void Draw (GameTime gameTime, SpriteBatch spriteBatch)
		{
			spriteBatch.Draw (Textures.MiniDebris[DebrisType],
			                  Position,
			                  null,
			                  Color.White,
			                  rotation,
			                  new Vector2 (Textures.MiniDebris[DebrisType].Width/2, Textures.MiniDebris[DebrisType].Height/2) + heldLevel.ShakeOffSet,
			                  DEBRIS_SCALE,
			                  SpriteEffects.None,
			                  0);
		}
	}
}
