/*
 * Static holder for the game's sound. Initialize loads four songs, sets MediaPlayer to full
 * volume, unmuted and not repeating, and opens the XACT engine with its sound and wave banks. It
 * must run before any other member, because the engine and banks are null until then. Update has
 * to be called regularly after that to pump the engine. Cues are fetched from the sound bank by
 * name. Stopping works on named audio categories, and the listener is positioned in 2D at a fixed
 * depth.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;

#endregion

namespace Meteor
{
    /// <summary>
    /// Handles all of the game sounds.
    /// </summary>
    public class Audio 
    {
        /// <summary>
        /// Set only by Initialize.
        /// </summary>
        private static AudioEngine m_audioEngine;
        private static SoundBank m_soundBank;
        private static WaveBank m_waveBank;
        public static Song Endless;
        public static Song EndlessLoop;
        public static Song Background;
        public static Song Gourmet;

        public static AudioListener Listener = new AudioListener();
        public static bool isMuted = false;

        public static void Initialize(ContentManager Content)
        {
            Endless = Content.Load<Song>("Music/Endless");
            EndlessLoop = Content.Load<Song>("Music/EndlessLoop");
            Background = Content.Load<Song>("Music/Background2");
            Gourmet = Content.Load<Song>("Music/GourmetTheme");

            MediaPlayer.Volume = 1f;
            MediaPlayer.IsMuted = false;
            // Songs play once and stop rather than looping.
            MediaPlayer.IsRepeating = false;
            
            Sounds = new System.Collections.Generic.List<SoundEffect>();

            MediaPlayer.Volume = 1f;
            MediaPlayer.IsMuted = false;

            // The sound and wave banks below both depend on this engine, so it has to be created
            // first.
            m_audioEngine = new AudioEngine("Content\\Sounds\\MeteorSounds.xgs");

            // Get access to the sound bank and wave bank files.
            // Sound Banks and Wave Banks are authored via the Cross-Platform Audio Creation Tool.
            m_soundBank = new SoundBank(m_audioEngine, "Content\\Sounds\\Sound Bank.xsb");
            m_waveBank = new WaveBank(m_audioEngine, "Content\\Sounds\\Sound Waves.xwb");

            // One engine update after the banks load, before any cue is requested.
            m_audioEngine.Update();
            // Faces down negative Z with Y up.
            Listener.Forward = new Vector3(0.0f, 0.0f, -1.0f);
            Listener.Up = new Vector3(0.0f, 1.0f, 0.0f);
        }

        internal static void Update()
        {
            m_audioEngine.Update();
        }

        /// <summary>
        /// The position of the Audio listener.
        /// </summary>
        public static Vector2 CameraPos
        {
           get
            {
                // Depth is discarded, so only the X and Y of the listener come back.
                return new Vector2(Audio.Listener.Position.X, Audio.Listener.Position.Y);
            }
            set
            {
                // Depth is pinned at 50, so setting this moves the listener only across the X/Y
                // plane.
                Audio.Listener.Position =
                    new Vector3(
                        value.X,
                        value.Y,
                        50.0f);
            }
        }

        /// <summary>
        /// Stop all cues currently playing
        /// </summary>
        public static void StopAll()
        {
            // Left false, so categories stop AsAuthored, which follows each cue's own authored
            // stop behaviour instead of cutting off at once.
            bool stopImmediate = false;

            // Both the "Default" and "Music" categories are stopped, looked up by name in the
            // engine's project.
            AudioCategory category = m_audioEngine.GetCategory("Default");
            category.Stop(stopImmediate ? AudioStopOptions.Immediate : AudioStopOptions.AsAuthored);

            category = m_audioEngine.GetCategory("Music");
            category.Stop(stopImmediate ? AudioStopOptions.Immediate : AudioStopOptions.AsAuthored);
        }

        /// <summary>
        /// Stop all cues currently playing except music
        /// </summary>
        public static void StopAllExceptMusic()
        {
            // Only "Default" is stopped, so cues in "Music" keep playing.
            bool stopImmediate = false;

            AudioCategory category = m_audioEngine.GetCategory("Default");
            category.Stop(stopImmediate ? AudioStopOptions.Immediate : AudioStopOptions.AsAuthored);
        }

        /// <summary>
        /// Plays a cue.
        /// </summary>
        /// <param name="name">Name of cue.</param>
        public static void PlayCue(string name)
        {
            // Muting is checked only here; GetCue and the MediaPlayer songs do not look at
            // isMuted.
            if (!Audio.isMuted)
            {
                // A new cue is fetched and played on every call, and no reference to it is kept.
                Cue cue = m_soundBank.GetCue(name);
                cue.Play();
            }
        }

        /// <summary>
        /// Gets a cue
        /// </summary>
        /// <param name="name">Name of cue.</param>
        /// <returns>A usable Cue.</returns>
        public static Cue GetCue(string name)
        {
            // Returns the cue to the caller without playing it and without checking isMuted.
            return m_soundBank.GetCue(name);
        }

        /// <summary>
        /// Initialize replaces this with an empty list; the three instances below are not set
        /// anywhere here.
        /// </summary>
        public static System.Collections.Generic.List<SoundEffect> Sounds { get; set; }
        public static SoundEffectInstance UFO { get; set; }
        public static SoundEffectInstance BlackHole { get; set; }
        public static SoundEffectInstance Travel { get; set; }
    }
}
