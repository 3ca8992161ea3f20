/*
 * Draws a particle that orbits the player's bounding-circle centre at a fixed distance while it
 * grows, spins and fades. Each of these changes by a fixed amount per update, not scaled by
 * elapsed time. The centre is read from the player at every draw, so the particle follows the
 * player as it moves. Rotation and orbit angle both start at zero, so a new particle appears
 * straight to the right of the player.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Meteor
{
    public class CirclingParticle : IEffect
    {
        private Texture2D texture;
        private Player player;
        private float scale, scaleSpeed;
        private float rotation, rotationSpeed;
        private float revolution, revolutionSpeed;
        private float alpha, alphaSpeed;
        private float distance;
        private int maxTime, currentTime;

        private bool finished;
        public bool Finished
        {
            get
            {
                return finished;
            }
        }

        public CirclingParticle(Texture2D tex, Player newPlayer, float newScale, float newScaleSpeed, float newRotationSpeed, float newRevolutionSpeed, float newAlpha, float newAlphaSpeed, float newDistance, int newMaxTime)
        {
            texture = tex;
            player = newPlayer;
            scale = newScale;
            scaleSpeed = newScaleSpeed;
            rotationSpeed = newRotationSpeed;
            revolutionSpeed = newRevolutionSpeed;
            alpha = newAlpha;
            alphaSpeed = newAlphaSpeed;
            distance = newDistance;
            maxTime = newMaxTime;
        }

        public void Update(GameTime gameTime)
        {
            scale += scaleSpeed;
            rotation += rotationSpeed;
            alpha += alphaSpeed;
            // Alpha is clamped to 0..1, so the particle can only finish if alphaSpeed brings alpha
            // below 0.05.
            alpha = MathHelper.Clamp(alpha, 0f, 1f);
            revolution += revolutionSpeed;

            ++currentTime;

            // All three conditions must hold: more updates than maxTime, a maxTime that is not
            // negative, and alpha below 0.05. A maxTime of -1 keeps the particle forever. With
            // maxTime 30 and alpha fading by 0.05 from 1, it ends on update 31.
            if (currentTime > maxTime && maxTime > -1 && alpha < 0.05f)
            {
                finished = true;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The origin is the centre of the asteroid texture, whatever texture is drawn.
            spriteBatch.Draw(texture, new Vector2(player.BoundingCircle.Center.X + (float)Math.Cos(revolution) * distance, player.BoundingCircle.Center.Y + (float)Math.Sin(revolution) * distance), null, Color.White * alpha, rotation, new Vector2(Textures.Asteroid.Width / 2, Textures.Asteroid.Height / 2), scale, SpriteEffects.None, 0f);
        }
    }
}
