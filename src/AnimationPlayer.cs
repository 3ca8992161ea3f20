/*
 * Plays a sprite-sheet animation: PlayAnimation picks an animation and resets to frame 0, Update
 * turns elapsed game time into frame advances and rebuilds the source rectangle, and the Draw
 * overloads blit that rectangle. PlayAnimation must therefore run before Update or Draw, and
 * frames lie in one horizontal strip per texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Meteor {
    struct AnimationPlayer {
        // animation that is being played
        Animation animation;
        public Animation Animation {
            get { return animation; }
        }

        // index of frame of animation
        int frameIndex;
        public int FrameIndex {
            get { return frameIndex; }
        }

        // stores the time since last frame change
        float time;
        /// <summary>
        /// Bottom-centre of a frame; the Draw overloads that compute their own origin use the frame
        /// centre instead.
        /// </summary>
        public Vector2 Origin {
            get { return new Vector2((float)Animation.FrameWidth/2, (float)Animation.FrameHeight); }
        }

        public bool Finished {
            get;
            set;
        }

        // source rect of current frame
        Rectangle source;

        public void PlayAnimation(Animation animation) {
            // Replaying the same animation returns here, so its current frame and timer keep
            // running instead of restarting.
            if (Animation == animation) {
                return;
            }
            this.animation = animation;

            frameIndex = 0;
            time = 0f;

            // Frame n is the column starting at n * FrameWidth and spanning the full texture
            // height; for example, frame 3 of 64-pixel frames starts at x = 192.
            source = new Rectangle(FrameIndex * Animation.FrameWidth, 0, Animation.FrameWidth, Animation.Texture.Height);
        }

        public void Update(GameTime gameTime) {
            if (Animation == null) {
                throw new NotSupportedException("No animation is currently playing.");
            }

            time += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Each pass consumes one FrameTime, so a long update can advance several frames: with
            // FrameTime 0.1 and 0.25 s elapsed, two frames advance and 0.05 s carries over.
            while (time > Animation.FrameTime) {
                time -= Animation.FrameTime;

                if (Animation.IsLooping) {
                    // Past the last frame of the current texture, play continues at frame 0 of the
                    // next texture, and wraps to texture 0 after the last one.
                    if (frameIndex + 1 > Animation.FrameCount - 1) {
                        if (animation.CurrentTexture >=  animation.MaxTextures-1) {
                            frameIndex = 0;
                            animation.CurrentTexture = 0;
                        } else {
                            frameIndex = 0;
                            animation.CurrentTexture += 1;
                        }
                    } else {
                        frameIndex++;
                    }
                } else if (frameIndex + 1 > Animation.FrameCount - 1) {
                    if (animation.CurrentTexture >= animation.MaxTextures - 1) {
                        Finished = true;
                    } else {
                        frameIndex = 0;
                        animation.CurrentTexture += 1;
                    }
                } else {
                    frameIndex = Math.Min(frameIndex + 1, Animation.FrameCount - 1);
                }
            }

            source = new Rectangle(FrameIndex * Animation.FrameWidth, 0, Animation.FrameWidth, Animation.Texture.Height);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, Color color) {
            spriteBatch.Draw(Animation.Texture, position, source, color, 0f, new Vector2(animation.FrameWidth / 2, animation.FrameHeight / 2), 1f, spriteEffects, 0);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, float scale, SpriteEffects spriteEffects, Color color, float rotation) {
            spriteBatch.Draw(Animation.Texture, position, source, color, rotation, new Vector2(animation.FrameWidth / 2, animation.FrameHeight / 2), scale, spriteEffects, 0);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, float scale, SpriteEffects spriteEffects, Color color, float rotation, Vector2 origin) {
            spriteBatch.Draw(Animation.Texture, position, source, color, rotation, origin, scale, spriteEffects, 0);
        }
    }
}
