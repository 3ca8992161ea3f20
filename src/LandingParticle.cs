/*
 * A single effect particle whose position, scale and alpha are advanced once per Update, for at
 * most maxTime calls. After that it stays frozen. Finished always returns false, so it never
 * signals its own end. It is drawn centred on its position, tinted by alpha.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    public class LandingParticle : IEffect
    {
        Texture2D texture;
        Vector2 position;
        Vector2 speed;
        Vector2 acceleration;
        float scale;
        float scaleSpeed;
        float scaleAcceleration;
        /// <summary>
        /// Never assigned here, so it stays 0 and the particle draws unrotated.
        /// </summary>
        float rotation;
        float alpha;
        float alphaSpeed;
        int maxTime;
        /// <summary>
        /// Starts at 0 and counts Update calls until it reaches maxTime.
        /// </summary>
        int currentTime;

        public bool Finished { get { return false; } }

        public LandingParticle(Texture2D tex, Vector2 newPosition, Vector2 newSpeed, Vector2 newAcceleration, float newScale, float newScaleSpeed, float scaleAcc, float newAlpha, float newAlphaSpeed, int newMaxTime)
        {
            this.texture = tex;
            this.position = newPosition;
            this.speed = newSpeed;
            this.acceleration = newAcceleration;
            this.scale = newScale;
            this.scaleSpeed = newScaleSpeed;
            this.scaleAcceleration = scaleAcc;
            this.alpha = newAlpha;
            this.alphaSpeed = newAlphaSpeed;
            this.maxTime = newMaxTime;
        }

        public void Update(GameTime gameTime)
        {
            if (currentTime < maxTime)
            {
                // Position moves by the speed from before this tick's acceleration is added. With
                // speed (1,0) and acceleration (0.5,0) it steps 1, then 1.5, then 2.
                this.position += speed;
                speed += acceleration;
                scale += scaleSpeed;
                scaleSpeed += scaleAcceleration;
                // Scale never goes below 1, so a negative scaleSpeed can shrink the particle only
                // down to native size.
                if (scale < 1) { scale = 1; }
                alpha += alphaSpeed;
                // Alpha is clamped to 0..1, so Color.White * alpha in Draw stays a valid tint.
                alpha = MathHelper.Clamp(alpha, 0, 1);
                currentTime++;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(
                this.texture,
                this.position,
                null,
                Color.White * alpha,
                this.rotation,
                new Vector2(texture.Width / 2, texture.Height / 2), 
                this.scale,
                SpriteEffects.None, 0);
        }
    }
}
