/*
 * A self-contained particle that moves, scales, spins and fades by fixed per-update steps and
 * reports when its lifetime in updates has run out. The caller supplies every rate up front, calls
 * Update once per frame and checks Finished to discard it. Draw renders it centred on its
 * position, optionally shifted by an offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    public class StaticParticle : IEffect
    {
        private Texture2D texture;
        private Vector2 position;
        private Vector2 speed;
        private Vector2 acceleration;
        private float scale;
        private float scaleSpeed;
        private float rotation;
        private float rotationSpeed;
        private float alpha;
        private float alphaSpeed;
        private int maxTime;
        private int currentTime;
        private Color tint;
        private bool finished;
        public bool Finished {
            get {return finished;}
        }

        /// <summary>
        /// Same as the tinted constructor below, with the tint fixed to white.
        /// </summary>
        public StaticParticle(Texture2D tex, Vector2 newPosition, Vector2 newSpeed, Vector2 newAcceleration, float newScale, float newScaleSpeed,
            float newRotation, float newRotationSpeed, float newAlpha, float newAlphaSpeed, int newMaxTime)
        {
            texture = tex;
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
            tint = Color.White;
        }

        public StaticParticle(Texture2D tex, Vector2 newPosition, Vector2 newSpeed, Vector2 newAcceleration, float newScale, float newScaleSpeed,
            float newRotation, float newRotationSpeed, float newAlpha, float newAlphaSpeed, int newMaxTime, Color newTint)
        {
            texture = tex;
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
            tint = newTint;
        }

        public void Update(GameTime gameTime)
        {
            // Position moves by the speed from before this update's acceleration is applied, so
            // the first step uses newSpeed exactly.
            position = position + speed;
            speed = speed + acceleration;
            scale = scale + scaleSpeed;
            rotation = rotation + rotationSpeed;
            alpha = alpha + alphaSpeed;
            // Clamping keeps alpha within 0 to 1, so a particle fading by a negative alphaSpeed
            // stops at invisible rather than going negative.
            alpha = MathHelper.Clamp(alpha, 0f, 1f);
            currentTime = currentTime + 1;
            // Lifetime counts updates, not time: with maxTime 30 the particle finishes on the 31st
            // update, while any maxTime of -1 or below never finishes.
            if (currentTime > maxTime && maxTime > -1)
            {
                finished = true;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The origin is the texture centre, rounded down by integer division, so rotation and
            // scaling pivot about that point.
            spriteBatch.Draw(texture, position, null, tint * alpha, rotation, new Vector2(texture.Width / 2, texture.Height / 2), scale, SpriteEffects.None, 0);
        }

        // Allows for us to centralize the drawing of background objects to a center point, or
        // to some special position.
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 offset)
        {
            spriteBatch.Draw(texture, position + offset, null, tint * alpha, rotation, new Vector2(texture.Width / 2, texture.Height / 2), scale, SpriteEffects.None, 0);
        }
    }
}
