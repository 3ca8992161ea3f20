using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    /// <summary>
    /// Frames laid side by side on one or more sprite sheets. AnimationPlayer plays the frames of
    /// the sheet at CurrentTexture, then moves on to the next sheet.
    /// </summary>
    public class Animation
    {
        Texture2D[] textures;
        int[] frameCounts;

        public Animation(Texture2D texture, float frameTime, bool isLooping, int frameCount)
            : this(new Texture2D[] { texture }, frameTime, isLooping, new int[] { frameCount })
        {
        }

        public Animation(Texture2D[] textures, float frameTime, bool isLooping, int[] frameCounts)
        {
            this.textures = textures;
            this.frameCounts = frameCounts;
            FrameTime = frameTime;
            IsLooping = isLooping;
        }

        public Texture2D Texture
        {
            get { return textures[CurrentTexture]; }
        }

        public int FrameCount
        {
            get { return frameCounts[CurrentTexture]; }
        }

        public int FrameWidth
        {
            get { return Texture.Width / FrameCount; }
        }

        public int FrameHeight
        {
            get { return Texture.Height; }
        }

        /// <summary>
        /// Seconds each frame is shown.
        /// </summary>
        public float FrameTime { get; private set; }

        public bool IsLooping { get; private set; }

        public int CurrentTexture { get; set; }

        public int MaxTextures
        {
            get { return textures.Length; }
        }
    }
}
