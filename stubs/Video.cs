// Stand-in for XNA's video renderer (Microsoft.Xna.Framework.Media.Video and VideoPlayer), which
// MonoGame DesktopGL only throws for: a video is its size and duration, and playing it shows a
// blank frame until the duration has passed. It shadows MonoGame's types in the game's assembly.
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Video
    {
        public TimeSpan Duration { get; internal set; }
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        internal GraphicsDevice GraphicsDevice;
        internal Texture2D Frame;
    }

    public sealed class VideoPlayer
    {
        Video video;
        readonly Stopwatch clock = new Stopwatch();

        public MediaState State
        {
            get
            {
                if (video != null && clock.Elapsed >= video.Duration)
                {
                    clock.Reset();
                }
                return clock.IsRunning ? MediaState.Playing : MediaState.Stopped;
            }
        }

        public void Play(Video video)
        {
            this.video = video;
            clock.Restart();
        }

        public void Stop()
        {
            clock.Reset();
        }

        public Texture2D GetTexture()
        {
            if (video.Frame == null)
            {
                video.Frame = new Texture2D(video.GraphicsDevice, video.Width, video.Height);
            }
            return video.Frame;
        }
    }

    /// <summary>
    /// Reads the video .xnb files in the layout of XNA's VideoReader.
    /// </summary>
    sealed class VideoReader : ContentTypeReader<Video>
    {
        public const string Name = "Microsoft.Xna.Framework.Content.VideoReader";

        [ModuleInitializer]
        internal static void Register()
        {
            ContentTypeReaderManager.AddTypeCreator(Name, () => new VideoReader());
        }

        protected override Video Read(ContentReader input, Video existingInstance)
        {
            input.ReadObject<string>();
            Video video = new Video();
            video.Duration = TimeSpan.FromMilliseconds(input.ReadObject<int>());
            video.Width = input.ReadObject<int>();
            video.Height = input.ReadObject<int>();
            input.ReadObject<float>();
            input.ReadObject<int>();
            video.GraphicsDevice = ((IGraphicsDeviceService)input.ContentManager.ServiceProvider
                .GetService(typeof(IGraphicsDeviceService))).GraphicsDevice;
            return video;
        }
    }
}
