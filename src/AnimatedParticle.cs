/*
 * Moves, spins, scales and fades one animated sprite by fixed per-update steps, and reports when
 * it is done: either after a set number of updates, or when its animation ends if asked to. Update
 * advances the motion and the animation, and the two Draw overloads render the current state, one
 * of them shifted by an offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
	class AnimatedParticle : IEffect
	{
		//Attributes
		
		AnimationPlayer anim;
		
		Vector2 position;
		Vector2 speed;
		Vector2 acceleration;
		float scale;
		float scaleSpeed;
		float rotation;
		float rotationSpeed;
		float alpha;
		float alphaSpeed;
		int maxTime;
		int currentTime;
		
		bool finished;
		bool animDoneDisappear;
		
		public bool Finished
		{
			get
			{
				// A particle built with disappear set ends as soon as its animation does, even
				// before maxTime is reached.
				return finished || (anim.Finished && animDoneDisappear);
			}
		}
		
		//Constructor
		public AnimatedParticle (Animation animation,
		                         Vector2 newPosition, Vector2 newSpeed, Vector2 newAcceleration,
		                         float newScale, float newScaleSpeed,
		                         float newRotation, float newRotationSpeed,
		                         float newAlpha, float newAlphaSpeed, bool disappear, int newMaxTime)
		{
			anim.PlayAnimation (animation);
			
			position = newPosition;
			
			speed = newSpeed;
			acceleration = newAcceleration;
			
			scale = newScale;
			scaleSpeed = newScaleSpeed;
			
			rotation = newRotation;
			rotationSpeed = newRotationSpeed;
			
			alpha = newAlpha;
			alphaSpeed = newAlphaSpeed;
			
			maxTime = newMaxTime;
			
			animDoneDisappear = disappear;
		}
		
		public void Update (GameTime gameTime)
		{
			// Position moves by the speed from before this step's acceleration is added.
			position += speed;
			speed += acceleration;
			scale += scaleSpeed;
			rotation += rotationSpeed;
			
			alpha += alphaSpeed;
			alpha = MathHelper.Clamp (alpha, 0, 1);
			
			currentTime++;
			
			// A maxTime of -1 or lower means no time limit; with maxTime 3, the fourth update sets
			// finished.
			if (currentTime > maxTime && maxTime > -1)
			{
				finished = true;
			}
			
			anim.Update (gameTime);
		}
		
		public void Draw (GameTime gameTime, SpriteBatch spriteBatch)
		{
			anim.Draw (gameTime, spriteBatch, position, scale, SpriteEffects.None, Color.White * alpha, rotation);
		}
		
		public void Draw (GameTime gameTime, SpriteBatch spriteBatch, Vector2 offset)
		{
			anim.Draw (gameTime, spriteBatch, position + offset, scale, SpriteEffects.None, Color.White * alpha, rotation);
		}
	}
}
