/*
 * Runs the game's top-level state machine on XNA's Game loop. Update moves currentGameState
 * through the logo, press-start, main menu, in-game, ending-video, credits, game-over and
 * high-score screens, and Draw renders whichever screen is current. The two methods share fields
 * such as logoTime, whiteOutTime, blackOutTime, the Level instance, finalEnding and currentVideo,
 * so values Update advances become the fades, positions and texture choices Draw uses. Asset
 * loading, audio, input and saving go through static helpers, and the code waits on
 * Textures.currentLoadProgress before entering states that need a later load stage. A completed
 * run picks an ending from the player's final mass or topping counts, plays its video, then shows
 * credits, where a better score is saved before a fresh Level returns to the menu.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Meteor
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Owns the graphics device. Draw centers several items with
        /// PreferredBackBufferWidth/Height rather than the viewport, so those two values and the
        /// viewport size are expected to match (1280x720 as set in the constructor).
        /// </summary>
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Raised by 0.01 on each drawn main-menu frame once the menu intro has run out, then held
        /// at 1; starting from 0 it takes about 100 drawn frames to get there.
        /// </summary>
        float mainMenuTransparency = 0;
        /// <summary>
        /// Held at 0 while timePressEnter is still counting down in the main-menu Draw, then raised
        /// by 0.001 per drawn frame until it reaches 1.
        /// </summary>
        float pressEnterMenuTransparency = 0;
        Level level;
        /// <summary>
        /// Created in Initialize and driven only in the Logo state; it is set to null once the main
        /// menu is entered, which is why both Update and Draw null-check it.
        /// </summary>
        EffectManager logoEffect;
        /// <summary>
        /// Time spent on the logo screen; after the Logo state ends it is reset and reused as the
        /// fade and blink clock for the PressStart screen.
        /// </summary>
        TimeSpan logoTime = TimeSpan.Zero;
        /// <summary>
        /// Countdown used by the main-menu Draw before pressEnterMenuTransparency starts to rise.
        /// It starts at 5000 ms, and the Credits and GameOver states set it to 3000 ms, so later
        /// returns to the menu wait less.
        /// </summary>
        TimeSpan timePressEnter = TimeSpan.FromMilliseconds(5000);
        /// <summary>
        /// Both timers accumulate only in GameClear. whiteOutTime drives the opening white flash
        /// and the window for starting the ending video; blackOutTime drives the closing fade to
        /// black and the automatic exit to credits. Both are reset to zero when GameClear is left.
        /// </summary>
        TimeSpan whiteOutTime = TimeSpan.Zero;
        TimeSpan blackOutTime = TimeSpan.Zero;
        /// <summary>
        /// Selects the branch in both Update and Draw; the constructor starts it at Logo.
        /// </summary>
        GameState currentGameState;
        /// <summary>
        /// Declaration order matters: Update compares currentGameState &gt; GameState.PressStart,
        /// so every state after PressStart counts as "past the title screens".
        /// </summary>
        enum GameState
        {
            Logo,
            PressStart,
            MainMenu,
            Instructions,
            Credits,
            InGame,
            GameClear,
            GameOver,
            HighScore
        }
        /// <summary>
        /// Set by the in-game pause request and also on every frame the window is inactive or the
        /// controller has dropped; cleared by resuming, quitting to the menu or starting a game.
        /// </summary>
        public bool isPaused;
        public bool isLoading;
        /// <summary>
        /// Cleared when the credits screen is left by a button press.
        /// </summary>
        public bool isInCredits;
        /// <summary>
        /// title is null whenever the title music is not running, which makes MainMenu fetch and
        /// play a new cue on its next frame; credits is re-fetched whenever it is null or has
        /// finished.
        /// </summary>
        Cue title;
        Cue credits;
        /// <summary>
        /// The ending video picked when a game is completed; player plays it during GameClear, and
        /// videoTexture keeps the last frame fetched so it can still be drawn after the player
        /// stops.
        /// </summary>
        Video currentVideo;
        VideoPlayer player;
        Texture2D videoTexture;
        /// <summary>
        /// Set when a game is completed; GameClear uses it to time the fades and the exit, and
        /// Credits uses it to choose the casualty graphics. It defaults to Nothing.
        /// </summary>
        public Ending finalEnding;
        public enum Ending
        {
            Nothing,
            SingleCasualty,
            CityDestroyed,
            ContinentalDestruction,
            EarthDestruction,
            GourmetDead,
            GourmetSick,
            GourmetHappy
        }
        /// <summary>
        /// None is -1 so the remaining ranks number from 0 (Easy 0 through Gourmet 6). Those
        /// numbers double as indices into SaveData.highScores: Credits reads highScores[(int)Rank],
        /// and the high-score screen shows indices 0, 1, 3, 6, 4 and 5.
        /// </summary>
        public enum GameRank
        {
            None = -1,
            Easy,
            Medium,
            Hard,
            Masster,
            SuddenDeath,
            Endless,
            Gourmet
        }
        /// <summary>
        /// GamesPlayed counts game starts from the menu; GamesWon counts completed runs that
        /// reached the credits. A quit or a game over therefore raises only GamesPlayed.
        /// </summary>
        public int GamesPlayed { get; set; }
        public int GamesWon { get; set; }
        /// <summary>
        /// Rank keys the high-score reads and writes and the gourmet-versus-mass ending choice;
        /// QueuedRank is what the menu reads to choose the music when a game starts, and it begins
        /// as Easy.
        /// </summary>
        public GameRank Rank { get; set; }
        public GameRank QueuedRank { get; set; }
        /// <summary>
        /// Copied from the level when a game is completed: EndGameMass for mass-based endings, the
        /// topping counts for the Gourmet ending. The credits screen also derives its casualty
        /// figure from EndGameMass.
        /// </summary>
        public int EndGameMass { get; set; }
        public int GoodToppings { get; set; }
        public int BadToppings { get; set; }
        /// <summary>
        /// number holds the casualty figure as a digit string for drawing digit by digit;
        /// highScoreOffset is the running x position while that row is laid out; newHighScore is
        /// the final score taken when Credits or GameOver is left.
        /// </summary>
        string number;
        int highScoreOffset;
        int newHighScore;

        /// <summary>
        /// Latched requests. Pause, resume and quit are applied only once MediaPlayer reports the
        /// matching state (Playing to pause, Paused to resume or quit), so a press made while the
        /// music is in another state stays pending over later frames.
        /// </summary>
        bool pauseOrdered;
        bool backOrdered;

        /// <summary>
        /// Sets up a 1280x720 windowed back buffer, starts in the Logo state and shows the mouse
        /// cursor.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);

            // screen res
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            Window.Title = "Massteroid";
            graphics.IsFullScreen = false;
            currentGameState = GameState.Logo;

            IsMouseVisible = true;

            // Registers XNA's gamer services component, which keeps Gamer.SignedInGamers current
            // for CanSaveOrLoadGame.
            Components.Add(new GamerServicesComponent(this));

            // Content paths are resolved under this folder when Textures and Audio load their
            // assets in LoadContent.
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // The level is built here so it exists before any state reads it, and QueuedRank
            // starts as Easy so the first game started from the menu has a rank.
            logoEffect = new EffectManager(null);
            level = new Level(this);
            InputManager.Initialize();
            SaveData.Initialize();
            QueuedRank = GameRank.Easy;
            // base.Initialize initializes the registered components and then calls LoadContent, so
            // everything created above exists before asset loading starts.
            base.Initialize();

        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Textures and Audio load from the content manager; texture loading reports its stage
            // through Textures.currentLoadProgress, which this class waits on at several points.
            Textures.Initialize(Content);
            Audio.Initialize(Content);
            player = new VideoPlayer();
            // Waits, doing nothing, until texture loading has reached the Intro stage, so the logo
            // screen has its assets before the first Update; if that stage is already reached the
            // loop exits at once.
            while (Textures.currentLoadProgress < Textures.TextureLoadProgress.Intro)
            {

            }
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // If the controlling gamepad has been unplugged, it is dropped and this frame skips
            // the whole state switch, landing in the else branch that pauses music and marks the
            // game paused.
            bool controllerDisconnected = false;
            if (InputManager.ControllerInput != null)
            {
                if (!InputManager.ControllerInput.getCurrentGamePadState().IsConnected)
                {
                    InputManager.ControllerInput = null;
                    controllerDisconnected = true;
                }
            }
            // Past the title screens, with no controlling pad, keep watching for a button press to
            // claim a new one. Logo and PressStart perform the same search inside their own cases.
            if (InputManager.ControllerInput == null && currentGameState > GameState.PressStart)
            {
                InputManager.FindControllingButtonPress();
            }


            // State logic runs only while the window is active and the controller did not just
            // drop; otherwise the game is paused at the bottom of Update.
            if (IsActive && !controllerDisconnected)
            {
                switch (currentGameState)
                {
                    // Logo screen: the first frame starts the logo effect, and after 7000 ms the
                    // game waits for Menu-stage textures and moves to PressStart. Any press once
                    // those textures exist skips straight to the main menu.
                    case GameState.Logo:
                        if (InputManager.ControllerInput == null)
                        {
                            InputManager.FindControllingButtonPress();
                        }
                        // logoTime is zero only on the first Logo frame, because it grows every
                        // frame afterwards while the state stays Logo, so AddLogo runs once per
                        // visit.
                        if (logoTime == TimeSpan.Zero)
                        {
                            // trigger logo effect
                            logoEffect.AddLogo(GraphicsDevice.Viewport.Height, GraphicsDevice.Viewport.Width);
                        }
                        else if (logoTime.TotalMilliseconds > 7000)
                        {
                            // Waits, doing nothing, until Menu-stage textures are loaded, because
                            // PressStart draws the title and prompt textures.
                            while (Textures.currentLoadProgress < Textures.TextureLoadProgress.Menu)
                            {
                                
                            }
                            currentGameState = GameState.PressStart;
                            logoTime = TimeSpan.Zero;
                        }
                        if (logoEffect != null)
                        {
                            logoEffect.Update(gameTime);
                        }
                        // Time is added only while still on the logo, so a switch to PressStart on
                        // this frame leaves logoTime at zero and the title fade-in starts from
                        // nothing.
                        if (currentGameState == GameState.Logo)
                        {
                            logoTime += gameTime.ElapsedGameTime;
                        }
                        // The press is ignored until Menu-stage textures exist. Skipping spawns
                        // the menu choices, drops the logo effect and picks save storage for the
                        // player who now controls the game.
                        if (InputManager.PressedAnything() && Textures.currentLoadProgress >= Textures.TextureLoadProgress.Menu)
                        {
                            Audio.PlayCue("MenuClick");
                            logoTime = TimeSpan.Zero;
                            currentGameState = GameState.MainMenu;
                            level.SpawnMenuChoices();
                            logoEffect = null;
                            SaveData.SelectStorage(InputManager.ControllingPlayer);
                        }

                        break;
                    // PressStart keeps advancing logoTime, which Draw uses to fade in the title
                    // over the first second and then to blink the prompt.
                    case GameState.PressStart:
                        if (InputManager.ControllerInput == null)
                        {
                            InputManager.FindControllingButtonPress();
                        }

                        logoTime += gameTime.ElapsedGameTime;
                        if (InputManager.PressedAnything() && Textures.currentLoadProgress >= Textures.TextureLoadProgress.Menu)
                        {
                            logoTime += new TimeSpan(0, 0, 1, 0); 
                            currentGameState = GameState.MainMenu;
                            level.SpawnMenuChoices();
                            logoEffect = null;
                            SaveData.SelectStorage(InputManager.ControllingPlayer);
                        }
                        break;
                    // The title cue is fetched and played once per visit, using null as the "not
                    // started" marker, and the level is updated so the menu intro and choices
                    // animate.
                    case GameState.MainMenu:
                        if (title == null)
                        {
                            title = Audio.GetCue("Title");
                            title.Play();
                        }
                        level.Update(gameTime, InputManager.Input, InputManager.ControllerInput);
                        // Re-paused on every muted frame, so a cue that was just created above
                        // stays silent while audio is muted.
                        if (Audio.isMuted)
                        {
                            title.Pause();
                        }
                        //  Update when the main menu is out, not the intro
                        if (level.introTimeRemaining.Ticks <= 0)
                        {
                            // Start loads saved data and shows the high-score screen; Back exits
                            // the game; otherwise a game begins once the level, updated above,
                            // reports readyToPlay.
                            if (InputManager.PressedStart())
                            {
                                Audio.PlayCue("MenuClick");
                                SaveData.OrderGameLoad();                               
                                currentGameState = GameState.HighScore;
                            }
                            else if (InputManager.PressedBack())
                            {
                                Audio.PlayCue("MenuClick");
                                this.Exit();
                            }
                            else if (level.readyToPlay)
                            {                              
                                // Waits, doing nothing, until Game-stage textures are loaded
                                // before the run begins.
                                while (Textures.currentLoadProgress < Textures.TextureLoadProgress.Game)
                                {
                                    
                                }                                
                                // readyToPlay is cleared so the start runs only once, and the
                                // menu's enemy choices are removed before play.
                                level.readyToPlay = false;
                                level.RemoveEnemyChoices();
                                if (isPaused)
                                {
                                    isPaused = false;
                                }
                                // The title cue is stopped and nulled so that returning to the
                                // menu later fetches and plays a fresh one.
                                title.Stop(AudioStopOptions.AsAuthored);
                                title = null;
                                // Endless and SuddenDeath share one music track, Gourmet has its
                                // own, and every other rank uses the background track.
                                if (QueuedRank == GameRank.Endless || QueuedRank == GameRank.SuddenDeath)
                                {
                                    MediaPlayer.Play(Audio.Endless);
                                }
                                else if (QueuedRank == GameRank.Gourmet)
                                {
                                    MediaPlayer.Play(Audio.Gourmet);
                                }
                                else
                                {
                                    MediaPlayer.Play(Audio.Background);
                                }
                                // The counter counts starts, so a later quit or game over still
                                // shows up in GamesPlayed.
                                level.StartGame();
                                currentGameState = GameState.InGame;
                                GamesPlayed++;
                            }                               
                        }
                        else if (InputManager.PressedAnything())
                        {
                            // Before the intro has finished, any press cuts the remaining intro to
                            // 1 ms. That is still above zero, so the menu inputs above are not
                            // read on this same frame.
                            Audio.PlayCue("MenuClick");
                            level.introTimeRemaining = new TimeSpan(0, 0, 0, 0, 1);
                        }
                        break;

                    // Instructions only updates the level; nothing in this case changes the state.
                    case GameState.Instructions:

                        level.Update(gameTime, InputManager.Input, InputManager.ControllerInput);
                        break;

                    // Credits: sets the shorter 3000 ms menu countdown, restarts the credits cue
                    // whenever it is missing or has finished so the music keeps going, and leaves
                    // on any press.
                    case GameState.Credits:
                        timePressEnter = TimeSpan.FromMilliseconds(3000);
                        if (credits == null || !credits.IsPlaying)
                        {
                            credits = Audio.GetCue("Credits");
                            credits.Play();
                        }
                        if (Audio.isMuted)
                        {
                            credits.Pause();
                        }
                        // Leaving credits saves the run's final score if it strictly beats the
                        // stored score for this rank; an equal score is not written. A fresh Level
                        // then replaces the finished run.
                        if (InputManager.PressedAnything())
                        {
                            isInCredits = false;
                            newHighScore = level.scoreDisplay.GetFinalScore();
                            if (newHighScore > SaveData.GetHighScores(Rank))
                            {
                                SaveData.AddNewHighScore(newHighScore, Rank);
                                SaveData.OrderGameSave();
                            }
                            // The new Level drops all state of the finished run; SpawnMenuChoices
                            // must be called on this new instance so the menu has choices to show.
                            level = new Level(this);
                            Audio.PlayCue("MenuClick");
                            Audio.StopAll();
                            credits = null;
                            MediaPlayer.Stop();
                            currentGameState = GameState.MainMenu;
                            level.SpawnMenuChoices();
                        }
                        break;

                    // Unpaused play: Back or Start latches a pause request, which takes effect
                    // only while the music reports Playing. The level is still updated on the
                    // frame the pause takes effect.
                    case GameState.InGame:
                        if (!isPaused)
                        {
                            if (InputManager.PressedBack() || InputManager.PressedStart())
                            {
                                pauseOrdered = true;
                                
                            }

                            if (pauseOrdered && MediaPlayer.State == MediaState.Playing)
                            {
                                pauseOrdered = false;
                                Audio.PlayCue("MenuClick");
                                level.PauseAudio();
                                MediaPlayer.Pause();
                                isPaused = true;
                            }

                            level.Update(gameTime, InputManager.Input, InputManager.ControllerInput);
                            // On completion, the game waits for Ending-stage textures, switches to
                            // GameClear and chooses the ending and its video.
                            if (level.isGameCompleted)
                            {
                                while (Textures.currentLoadProgress < Textures.TextureLoadProgress.Ending)
                                {
                                    
                                }
                                currentGameState = GameState.GameClear;
                                // Non-gourmet runs choose by final mass. For example, 45000 is
                                // above 20000 but not above 60000, so it gives CityDestroyed with
                                // its own rumble. The last test is true for every mass that
                                // reaches it, so each run gets one of the four endings.
                                if (this.Rank != GameRank.Gourmet)
                                {
                                    this.EndGameMass = level.player.CurrentMass;
                                    if (this.EndGameMass <= 20000)
                                    {
                                        InputManager.VibrateControllerOverride(0, 2.5f);
                                        finalEnding = Ending.SingleCasualty;
                                        currentVideo = Textures.endingManDestruction;
                                    }
                                    else if (this.EndGameMass <= 60000)
                                    {
                                        InputManager.VibrateControllerOverride(1, 6.5f);
                                        finalEnding = Ending.CityDestroyed;
                                        currentVideo = Textures.endingCityDestruction;
                                    }
                                    else if (this.EndGameMass <= 90000)
                                    {
                                        InputManager.VibrateControllerOverride(1, 3.3f);
                                        finalEnding = Ending.ContinentalDestruction;
                                        currentVideo = Textures.endingContinentalDestruction;
                                    }
                                    else if (this.EndGameMass > 90000)
                                    {
                                        InputManager.VibrateControllerOverride(1, 6);
                                        finalEnding = Ending.EarthDestruction;
                                        currentVideo = Textures.endingEarthDestruction;
                                    }
                                    // Level sounds are paused here only on the mass-based path;
                                    // the gourmet path leaves them running, and GameClear stops
                                    // all audio once the video starts.
                                    level.PauseAudio();
                                }
                                else
                                {

                                    // Gourmet runs choose by toppings. Fewer than 12 toppings in
                                    // total always gives GourmetSick, and that test also keeps the
                                    // percentage below from dividing by zero.
                                    this.BadToppings = level.BadToppings;
                                    this.GoodToppings = level.GoodToppings;
                                    if (this.BadToppings + this.GoodToppings < 12)
                                    {                                        
                                        finalEnding = Ending.GourmetSick;
                                        currentVideo = Textures.endingGourmetSick;
                                    }
                                    //Okay
                                    else if (this.GoodToppings * 100 / (this.GoodToppings + this.BadToppings) > Game_Config.GOURMET_GOOD_REQ)
                                    {                                        
                                        finalEnding = Ending.GourmetHappy;
                                        currentVideo = Textures.endingGourmetHappy;
                                    }
                                    //Bad
                                    else if (this.GoodToppings * 100 / (this.GoodToppings + this.BadToppings) > Game_Config.GOURMET_BAD_REQ)
                                    {                                        
                                        finalEnding = Ending.GourmetSick;
                                        currentVideo = Textures.endingGourmetSick;
                                    }
                                    //Horrible
                                    else
                                    {                                       
                                        finalEnding = Ending.GourmetDead;
                                        currentVideo = Textures.endingGourmetDead;
                                    }
                                }
                            }
                            // Checked after the completion test, so if both flags are set the
                            // game-over state is the one kept, even though an ending and video
                            // were already chosen above.
                            if (level.isGameOver)
                            {                                
                                currentGameState = GameState.GameOver;
                            }
                        }
                        else
                        {
                            // Paused: Start latches resume and Back latches quit, and both act
                            // only while the music reports Paused. If both are latched, resume
                            // runs first and clears both flags, so resume wins.
                            if (InputManager.PressedStart())
                            {
                                pauseOrdered = true;
                                
                            }
                            if (InputManager.PressedBack())
                            {
                                backOrdered = true;
                                
                            }

                            if (pauseOrdered && MediaPlayer.State == MediaState.Paused)
                            {
                                pauseOrdered = false;
                                backOrdered = false;
                                Audio.PlayCue("MenuClick");
                                // Level sounds resume only when not muted, while the music is
                                // always resumed, because music muting is handled separately
                                // through MediaPlayer.IsMuted.
                                if (!Audio.isMuted)
                                {
                                    level.ResumeAudio();
                                }
                                MediaPlayer.Resume();
                                isPaused = false;
                            }
                            
                            if (backOrdered && MediaPlayer.State == MediaState.Paused)
                            {
                                pauseOrdered = false;
                                backOrdered = false;
                                Audio.PlayCue("MenuClick");
                                // Quitting discards the run with a new Level and returns to the
                                // menu. The title cue is already null from game start, so the menu
                                // plays it again.
                                level = new Level(this);
                                MediaPlayer.Stop();
                                currentGameState = GameState.MainMenu;
                                level.SpawnMenuChoices();
                                isPaused = false;
                            }
  
                        }
                        break;
                    // GameClear: the ending is left either by any press or when blackOutTime
                    // passes that ending's limit; both timers advance every frame here.
                    case GameState.GameClear:
                        bool timeToLeave = false;                       
                        if (InputManager.PressedAnything())
                        {
                            Audio.PlayCue("MenuClick");
                            timeToLeave = true;
                        }
                        whiteOutTime += gameTime.ElapsedGameTime;
                        blackOutTime += gameTime.ElapsedGameTime;
                        // The video is started only while the player is stopped and whiteOutTime
                        // is under 750 ms, since (1500 - t) / 1000 > 0.75 means t < 750. For
                        // example, at 500 ms the value is 1.0, so it plays; at 800 ms it is 0.7,
                        // so a stopped video is not started again.
                        if (player.State == MediaState.Stopped)
                        {
                            if ((1500 - whiteOutTime.TotalMilliseconds) / 1000 > .75)
                            {
                                // Music volume is lowered and every sound cue is stopped before
                                // the video plays; the volume is restored to 1 when GameClear is
                                // left.
                                MediaPlayer.Volume = .8f;
                                Audio.StopAll();
                                player.Play(currentVideo);
                            }
                        }                        

                        // Automatic exit times in milliseconds: SingleCasualty 10000,
                        // CityDestroyed 9000, ContinentalDestruction and EarthDestruction 8000,
                        // GourmetDead and GourmetSick 11000, GourmetHappy 12000. Draw's fade to
                        // black finishes a second after its start (8000, 8000, 6000, 6000, 11000,
                        // 11000, 11000), so each ending holds on black for a moment before
                        // leaving. An ending with no case here, such as Nothing, leaves only on a
                        // press.
                        switch (finalEnding)
                        {
                            case Ending.SingleCasualty:                                
                                if (blackOutTime.TotalMilliseconds > 10000)
                                {
                                    timeToLeave = true;
                                }
                                break;
                            case Ending.CityDestroyed:
                                if (blackOutTime.TotalMilliseconds > 9000)
                                {
                                    timeToLeave = true;
                                }
                                break;
                            case Ending.ContinentalDestruction:
                                if (blackOutTime.TotalMilliseconds > 8000)
                                {
                                    timeToLeave = true;
                                }
                                break;
                            case Ending.EarthDestruction:
                                if (blackOutTime.TotalMilliseconds > 8000)
                                {
                                    timeToLeave = true;
                                }
                                break;
                            case Ending.GourmetDead:
                                if (blackOutTime.TotalMilliseconds > 11000)
                                {
                                    timeToLeave = true;
                                }
                                break;
                            case Ending.GourmetSick:
                                if (blackOutTime.TotalMilliseconds > 11000)
                                {
                                    timeToLeave = true;
                                }
                                break;
                            case Ending.GourmetHappy:
                                if (blackOutTime.TotalMilliseconds > 12000)
                                {
                                    timeToLeave = true;
                                }
                                break;
                        }

                        // Leaving the ending stops all audio and the video, restores music volume,
                        // resets both timers so the next ending starts from zero, moves to Credits
                        // and counts the win.
                        if (timeToLeave)
                        {
                            Audio.StopAll();
                            MediaPlayer.Stop();
                            MediaPlayer.Volume = 1f;
                            player.Stop();
                            whiteOutTime = TimeSpan.Zero;
                            blackOutTime = TimeSpan.Zero;                            
                            currentGameState = GameState.Credits;
                            GamesWon++;
                        }
                        break;
                    // GameOver: the level keeps updating behind the overlay, and any press saves a
                    // strictly better score for Rank, replaces the level and returns to the menu.
                    // This mirrors leaving Credits, without the credits cue.
                    case GameState.GameOver:
                        timePressEnter = TimeSpan.FromMilliseconds(3000);
                        level.Update(gameTime, InputManager.Input, InputManager.ControllerInput);
                        if (InputManager.PressedAnything())
                        {
                            
                            newHighScore = level.scoreDisplay.GetFinalScore();
                            if (newHighScore > SaveData.GetHighScores(Rank))
                            {
                                SaveData.AddNewHighScore(newHighScore,Rank);
                                SaveData.OrderGameSave();
                            }
                            
                            level = new Level(this);
                            Audio.PlayCue("MenuClick");
                            Audio.StopAll();
                            MediaPlayer.Stop();
                            currentGameState = GameState.MainMenu;
                            level.SpawnMenuChoices();
                        }
                        break;

                    // Any press returns to the menu with the same Level instance, so the menu
                    // continues as it was. The title cue keeps playing because it was never
                    // stopped.
                    case GameState.HighScore:
                        if (InputManager.PressedAnything())
                        {
                            Audio.PlayCue("MenuClick");
                            currentGameState = GameState.MainMenu;
                        }
                        break;
                }
                // The mute toggle is ignored while paused. It flips MediaPlayer.IsMuted and
                // Audio.isMuted together and pauses or resumes the level's sounds and the title
                // cue to match the new setting.
                if (InputManager.PressedMute() && !isPaused)
                {
                    if (Audio.isMuted)
                    {
                        level.ResumeAudio();
                        if (title != null)
                        {
                            title.Resume();
                        }
                    }
                    else
                    {
                        level.PauseAudio();
                        if (title != null)
                        {
                            title.Pause();
                        }
                    }
                    MediaPlayer.IsMuted = !MediaPlayer.IsMuted;
                    Audio.isMuted = !Audio.isMuted;
                }
                // F11 on the keyboard switches between windowed and full-screen mode.
                if (InputManager.Input.KeyJustPressed(Keys.F11))
                {
                    graphics.ToggleFullScreen();
                }
                // Audio and input helpers advance after the state logic, and only on frames where
                // that logic ran.
                Audio.Update();
                InputManager.Update(gameTime);
            }
            else
            {
                // An inactive window, or a controller that just dropped, pauses the music and
                // marks the game paused. In play this shows the pause overlay, and Start resumes
                // because the music is then Paused.
                if (MediaPlayer.State == MediaState.Playing)
                {
                    MediaPlayer.Pause();
                }
                isPaused = true;
            }

            // Components, including gamer services, are updated on every frame, active or not.
            base.Update(gameTime);

        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // The screen is cleared to black, and each state draws inside its own Begin/End pair.
            // Instructions has no case here, so that state shows only black.
            GraphicsDevice.Clear(Color.Black);
            switch (currentGameState)
            {
                case GameState.Logo:
                    spriteBatch.Begin();
                    if (logoEffect != null)
                    {
                        logoEffect.Draw(gameTime, spriteBatch);
                    }

                    // Over the last second of the 7 s logo, a black overlay fades in; at 6500 ms
                    // its alpha is 0.5.
                    if (logoTime.TotalMilliseconds > 6000)
                    {
                        spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.Black * ((float)(logoTime.TotalMilliseconds - 6000) / 1000));
                    }
                    spriteBatch.End();
                    break;
                case GameState.PressStart:
                    spriteBatch.Begin();
                    // Both branches draw the same rectangle: the title scaled to 55%, centered
                    // horizontally at the top of the title-safe area. For example, a
                    // 1000-pixel-wide title becomes 550 wide at x = 640 - 275 = 365. Its alpha is
                    // logoTime / 1000, so it fades in over the first second.
                    if (GraphicsDevice.Viewport.Bounds.Top < graphics.GraphicsDevice.Viewport.TitleSafeArea.Top)
                    {
                        spriteBatch.Draw(Textures.mainTitle, new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 - (int)((Textures.mainTitle.Width) * .55) / 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Top, (int)((Textures.mainTitle.Width) * .55), (int)((Textures.mainTitle.Height) * .55)), Color.White * ((float)logoTime.TotalMilliseconds / 1000));
                    }
                    else
                    {
                        spriteBatch.Draw(Textures.mainTitle, new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 - (int)((Textures.mainTitle.Width) * .55) / 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Top, (int)((Textures.mainTitle.Width) * .55), (int)((Textures.mainTitle.Height) * .55)), Color.White * ((float)logoTime.TotalMilliseconds / 1000));
                    }
                    // After the first second the prompt blinks with alpha (1000 - t mod 1000) /
                    // 1000 + 0.2. For example, at 1250 ms it is 0.75 + 0.2 = 0.95, and each second
                    // it falls from 1.2 toward 0.2 before jumping back up.
                    if (logoTime.TotalMilliseconds > 1000)
                    {
                        spriteBatch.Draw(Textures.pressStart, new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - Textures.pressStart.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2), Color.White * ((float)(1000 - logoTime.TotalMilliseconds % 1000) / 1000 + .2f));
                    }
                    spriteBatch.End();
                    break;
                // The level is drawn first, with the full-opacity title over it. Control hints
                // then fade in over the last second of the menu intro.
                case GameState.MainMenu:
                    spriteBatch.Begin();
                    level.Draw(gameTime, GraphicsDevice, spriteBatch);
                    
                    if (GraphicsDevice.Viewport.Bounds.Top < graphics.GraphicsDevice.Viewport.TitleSafeArea.Top)
                    {
                        spriteBatch.Draw(Textures.mainTitle, new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 - (int)((Textures.mainTitle.Width) * .55) / 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Top, (int)((Textures.mainTitle.Width) * .55), (int)((Textures.mainTitle.Height) * .55)), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(Textures.mainTitle, new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 - (int)((Textures.mainTitle.Width) * .55) / 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Top, (int)((Textures.mainTitle.Width) * .55), (int)((Textures.mainTitle.Height) * .55)), Color.White);
                    }
                    // Hint labels use clamp((1000 - intro) / 500, 0, 0.5), while the button icons
                    // use max(0, ...) / 500 with no upper clamp. For example, with 800 ms left
                    // both are 0.4; with 600 ms left the label stops at 0.5 and the icon is 0.8.
                    spriteBatch.DrawString(Textures.size14Font, "Move", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - Textures.rightStick.Width - 84, graphics.GraphicsDevice.Viewport.Height / 2 + 250), Color.White * MathHelper.Clamp(((1000 - (float)level.introTimeRemaining.TotalMilliseconds) / 500), 0, .5f));
                    spriteBatch.Draw(Textures.rightStick, new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 - Textures.rightStick.Width - 80, graphics.GraphicsDevice.Viewport.Height / 2 + 190, Textures.rightStick.Width, Textures.rightStick.Height), Color.White * ((float)Math.Max(0,(1000 - level.introTimeRemaining.TotalMilliseconds)) / 500));
                    spriteBatch.DrawString(Textures.size14Font, "Boost", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 + 64, graphics.GraphicsDevice.Viewport.Height / 2 + 250), Color.White * MathHelper.Clamp(((1000 - (float)level.introTimeRemaining.TotalMilliseconds) / 500), 0, .5f));
                    spriteBatch.Draw(Textures.AButton, new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 + 60, graphics.GraphicsDevice.Viewport.Height / 2 + 190, (int)(Textures.AButton.Width * .75), (int)(Textures.AButton.Height * .75)), Color.White * ((float)Math.Max(0, (1000 - level.introTimeRemaining.TotalMilliseconds)) / 500));
                    spriteBatch.DrawString(Textures.size14Font, "Exit", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Left + 30, graphics.GraphicsDevice.Viewport.TitleSafeArea.Bottom - (int)(Textures.backButton.Height * .75) - 20), Color.White * MathHelper.Clamp(((1000 - (float)level.introTimeRemaining.TotalMilliseconds) / 500), 0, .5f));
                    spriteBatch.Draw(Textures.backButton, new Rectangle(graphics.GraphicsDevice.Viewport.TitleSafeArea.Left, graphics.GraphicsDevice.Viewport.TitleSafeArea.Bottom - (int)(Textures.backButton.Height * .75), (int)((Textures.backButton.Width) * .75), (int)((Textures.backButton.Height) * .75)), Color.White * ((float)Math.Max(0, (1000 - level.introTimeRemaining.TotalMilliseconds)) / 500));
                    spriteBatch.DrawString(Textures.size14Font, "High Score", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.Right - Textures.size14Font.MeasureString("High Score").X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Bottom - (int)(Textures.backButton.Height * .75) - 20), Color.White * MathHelper.Clamp(((1000 - (float)level.introTimeRemaining.TotalMilliseconds) / 500), 0, .5f));
                    spriteBatch.Draw(Textures.startButton, new Rectangle(graphics.GraphicsDevice.Viewport.TitleSafeArea.Right - (int)((Textures.startButton.Width) * .75) - 10, graphics.GraphicsDevice.Viewport.TitleSafeArea.Bottom - (int)((Textures.startButton.Height) * .75), (int)((Textures.startButton.Width) * .75), (int)((Textures.startButton.Height) * .75)), Color.White * ((float)Math.Max(0, (1000 - level.introTimeRemaining.TotalMilliseconds)) / 500));
                    // The test here is strictly below zero, while Update uses zero or below.
                    // timePressEnter is counted down with Draw's own gameTime.
                    if (level.introTimeRemaining.TotalMilliseconds < 0)
                    {
                        if (mainMenuTransparency < 1)
                        {
                            mainMenuTransparency += .01f;
                        }
                        else
                        {
                            mainMenuTransparency = 1;
                        }
                        if (timePressEnter.TotalMilliseconds > 0)
                        {
                            timePressEnter -= gameTime.ElapsedGameTime;
                            pressEnterMenuTransparency = 0;
                        }
                        else
                        {
                            if (pressEnterMenuTransparency < 1)
                            {
                                pressEnterMenuTransparency += .001f;
                            }
                        }
                    }
                    spriteBatch.End();
                    break;

                case GameState.Credits:
                    spriteBatch.Begin();
                    // The comparison runs before the score is saved, which happens only when
                    // credits are left, so highScores still holds the old best and a strictly
                    // higher final score shows "New Record!" instead of the stored value.
                    if (level.scoreDisplay.GetFinalScore() > SaveData.highScores[(int)Rank])
                    {
                        spriteBatch.DrawString(Textures.size48Font, "New Record!", new Vector2(graphics.PreferredBackBufferWidth / 2 - Textures.size48Font.MeasureString("New Record!").X / 2, GraphicsDevice.Viewport.Height / 2 + 10), Color.White);
                    }
                    else
                    {
                        spriteBatch.DrawString(Textures.size48Font, "High Score: " + SaveData.highScores[(int)Rank], new Vector2(graphics.PreferredBackBufferWidth / 2 - Textures.size48Font.MeasureString("High Score: " + SaveData.highScores[(int)Rank]).X / 2, GraphicsDevice.Viewport.Height / 2 + 10), Color.White);
                    }
                    spriteBatch.DrawString(Textures.size48Font, "Your Score: " + level.scoreDisplay.GetFinalScore(), new Vector2(graphics.PreferredBackBufferWidth / 2 - Textures.size48Font.MeasureString("Your Score: " + level.scoreDisplay.GetFinalScore()).X / 2, GraphicsDevice.Viewport.Height / 2 + 100), Color.White);
                    // Starts the casualty row at screen center. The cases below move it left by
                    // half the row's width, then advance it as each piece is drawn so the row
                    // comes out centered.
                    highScoreOffset = graphics.PreferredBackBufferWidth / 2;

                    switch (finalEnding)
                    {
                        // SingleCasualty shows only its heading image, tinted yellow, and no
                        // casualty figure.
                        case Ending.SingleCasualty:
                            spriteBatch.Draw(Textures.singleCasualty, new Rectangle(graphics.PreferredBackBufferWidth / 2 - Textures.singleCasualty.Width / 2, GraphicsDevice.Viewport.Height / 2 - 200, Textures.singleCasualty.Width, Textures.singleCasualty.Height), Color.Yellow);
                            break;
                        case Ending.CityDestroyed:
                            highScoreOffset -= (Textures.totalCasualties.Width + Textures.millionText.Width) / 2;
                            // Multiplying by 10 and then dividing by 10f cancel out, so the figure
                            // is floor((mass - 20000) / 1000 + 1). For example, 45000 gives 25 + 1
                            // = 26, drawn as "26" before the million label. Over this ending's
                            // mass range of 20001 to 60000 the figure runs from 1 to 41.
                            number = (int)((((this.EndGameMass - 20000) / 1000f + 1) * 10) / 10f) + "";
                            // Removes half of each digit's width; together with the half-width of
                            // the two labels above, this centers the row.
                            for (int i = 0; i < number.Length; i++)
                            {
                                // Each single-character substring is a decimal digit, so
                                // Convert.ToInt32 gives 0 to 9, used as the index into the digit
                                // images.
                                highScoreOffset -= Textures.endingNumbers[Convert.ToInt32(number.Substring(i, 1))].Width / 2;
                            }
                            spriteBatch.Draw(Textures.totalCasualties, new Vector2(highScoreOffset, GraphicsDevice.Viewport.Height / 2 - 50), Color.White);
                            highScoreOffset += Textures.totalCasualties.Width;
                            for (int i = 0; i < number.Length; i++)
                            {
                                spriteBatch.Draw(Textures.endingNumbers[Convert.ToInt32(number.Substring(i, 1))], new Vector2(highScoreOffset, GraphicsDevice.Viewport.Height / 2 - 50), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
                                // Every digit except the last advances by two thirds of its width
                                // so the digits sit close together; the last one advances its full
                                // width so the label that follows does not overlap it.
                                if (i < number.Length - 1)
                                {
                                    highScoreOffset += (int)(Textures.endingNumbers[Convert.ToInt32(number.Substring(i, 1))].Width / 1.5f);
                                }
                                else
                                {
                                    highScoreOffset += Textures.endingNumbers[Convert.ToInt32(number.Substring(i, 1))].Width;
                                }
                            }
                            spriteBatch.Draw(Textures.millionText, new Vector2(highScoreOffset, GraphicsDevice.Viewport.Height / 2 - 50), Color.White);
                            spriteBatch.Draw(Textures.cityDestroyed, new Rectangle(graphics.PreferredBackBufferWidth / 2 - Textures.cityDestroyed.Width / 2, GraphicsDevice.Viewport.Height / 2 - 200, Textures.cityDestroyed.Width, Textures.cityDestroyed.Height), Color.Orange);
                            break;
                        case Ending.ContinentalDestruction:
                            highScoreOffset -= (Textures.totalCasualties.Width + Textures.billionText.Width) / 2;
                            // Figure in billions: (int)(((mass - 70000) / 10000 + 1) * 10). For
                            // example, 80000 gives (1 + 1) * 10 = 20, and 65000 gives 0.5 * 10 =
                            // 5. Over this ending's mass range of 60001 to 90000 it runs from 0 to
                            // 30, laid out digit by digit as in the city case.
                            number = (int)(((this.EndGameMass - 70000) / 10000f + 1)*10) + "";
                            for (int i = 0; i < number.Length; i++)
                            {
                                highScoreOffset -= Textures.endingNumbers[Convert.ToInt32(number.Substring(i, 1))].Width / 2;
                            }
                            spriteBatch.Draw(Textures.totalCasualties, new Vector2(highScoreOffset, GraphicsDevice.Viewport.Height / 2 - 50), Color.White);
                            highScoreOffset += Textures.totalCasualties.Width;
                            for (int i = 0; i < number.Length; i++)
                            {
                                spriteBatch.Draw(Textures.endingNumbers[Convert.ToInt32(number.Substring(i, 1))], new Vector2(highScoreOffset, GraphicsDevice.Viewport.Height / 2 - 50), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
                                if (i < number.Length - 1)
                                {
                                    highScoreOffset += (int)(Textures.endingNumbers[Convert.ToInt32(number.Substring(i, 1))].Width / 1.5f);
                                }
                                else
                                {
                                    highScoreOffset += Textures.endingNumbers[Convert.ToInt32(number.Substring(i, 1))].Width;
                                }
                            }
                            spriteBatch.Draw(Textures.billionText, new Vector2(highScoreOffset, GraphicsDevice.Viewport.Height / 2 - 50), Color.White);
                            spriteBatch.Draw(Textures.continentDestroyed, new Rectangle(graphics.PreferredBackBufferWidth / 2 - Textures.continentDestroyed.Width / 2, GraphicsDevice.Viewport.Height / 2 - 200, Textures.continentDestroyed.Width, Textures.continentDestroyed.Height), Color.Orange);
                            break;
                        case Ending.EarthDestruction:
                            // Earth destruction uses the fixed image at digit index 7 between the
                            // two labels, with no figure computed from mass.
                            highScoreOffset -= (Textures.endingNumbers[7].Width + Textures.totalCasualties.Width + Textures.billionText.Width) / 2;
                            spriteBatch.Draw(Textures.totalCasualties, new Vector2(highScoreOffset, GraphicsDevice.Viewport.Height / 2 - 50), Color.White);
                            highScoreOffset += Textures.totalCasualties.Width;
                            spriteBatch.Draw(Textures.endingNumbers[7], new Vector2(highScoreOffset, GraphicsDevice.Viewport.Height / 2 - 50), null, Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 0);
                            highScoreOffset += Textures.endingNumbers[7].Width;
                            spriteBatch.Draw(Textures.billionText, new Vector2(highScoreOffset, GraphicsDevice.Viewport.Height / 2 - 50), Color.White);
                            spriteBatch.Draw(Textures.planetaryObliteration, new Rectangle(graphics.PreferredBackBufferWidth / 2 - Textures.planetaryObliteration.Width / 2, GraphicsDevice.Viewport.Height / 2 - 200, Textures.planetaryObliteration.Width, Textures.planetaryObliteration.Height), Color.LightBlue);
                            break;
                        // Nothing has an empty case, and the gourmet endings have none, so both
                        // show only the score lines above.
                        case Ending.Nothing:

                            break;
                    }
                    spriteBatch.End();
                    break;
                case GameState.InGame:
                    spriteBatch.Begin();

                    level.Draw(gameTime, GraphicsDevice, spriteBatch);
                    // The pause overlay shows Back labelled "Quit" and Start labelled "Resume",
                    // matching the paused input handling in Update, with the paused banner
                    // centered just above mid-screen.
                    if (isPaused)
                    {
                        spriteBatch.DrawString(Textures.size14Font, "Quit", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 194, graphics.GraphicsDevice.Viewport.Height / 2 + 120), Color.White * .5f);
                        spriteBatch.Draw(Textures.backButton, new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 - Textures.backButton.Width - 100, graphics.GraphicsDevice.Viewport.Height / 2, Textures.backButton.Width, Textures.backButton.Height), Color.White);
                        spriteBatch.DrawString(Textures.size14Font, "Resume", new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 + 124, graphics.GraphicsDevice.Viewport.Height / 2 + 120), Color.White * .5f);
                        spriteBatch.Draw(Textures.startButton, new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 + 100, graphics.GraphicsDevice.Viewport.Height / 2, Textures.startButton.Width, Textures.startButton.Height), Color.White);
                        spriteBatch.Draw(Textures.paused, new Rectangle(graphics.PreferredBackBufferWidth / 2 - Textures.paused.Width / 2, graphics.PreferredBackBufferHeight / 2 - Textures.paused.Height, Textures.paused.Width, Textures.paused.Height), Color.White);
                    }
                    spriteBatch.End();
                    break;
                case GameState.GameClear:
                    spriteBatch.Begin();
                    // A new frame is taken only while the video plays; once it stops, the last
                    // frame stays in videoTexture and keeps being drawn.
                    if (player.State != MediaState.Stopped)
                    {
                        videoTexture = player.GetTexture();                        
                    }
                    Rectangle screen = new Rectangle(GraphicsDevice.Viewport.X, GraphicsDevice.Viewport.Y, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
                    if (videoTexture != null)
                    {

                        spriteBatch.Draw(videoTexture, screen, Color.White);
                    }
                    // Every ending uses the same white flash, with alpha (1500 - whiteOutTime) /
                    // 1000: 1.5 at 0 ms, 1.0 at 500 ms and 0 at 1500 ms. Only the start of the
                    // black fade differs: 7000 ms for the two smaller mass endings, 5000 for the
                    // two larger ones and 10000 for the gourmet endings, each reaching full black
                    // one second later.
                    switch (finalEnding)
                    {
                        case Ending.SingleCasualty:
                            spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White * ((float)(1500 - whiteOutTime.TotalMilliseconds) / 1000));
                            if (blackOutTime.TotalMilliseconds > 7000)
                            {
                                spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.Black * ((float)(blackOutTime.TotalMilliseconds - 7000) / 1000));
                            }
                            break;
                        case Ending.CityDestroyed:
                            spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White * ((float)(1500 - whiteOutTime.TotalMilliseconds) / 1000));
                            if (blackOutTime.TotalMilliseconds > 7000)
                            {
                                spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.Black * ((float)(blackOutTime.TotalMilliseconds - 7000) / 1000));
                            }
                            break;
                        case Ending.ContinentalDestruction:
                            spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White * ((float)(1500 - whiteOutTime.TotalMilliseconds) / 1000));
                            if (blackOutTime.TotalMilliseconds > 5000)
                            {
                                spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.Black * ((float)(blackOutTime.TotalMilliseconds - 5000) / 1000));
                            }
                            break;
                        case Ending.EarthDestruction:
                            spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White * ((float)(1500 - whiteOutTime.TotalMilliseconds) / 1000));
                            if (blackOutTime.TotalMilliseconds > 5000)
                            {
                                spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.Black * ((float)(blackOutTime.TotalMilliseconds - 5000) / 1000));
                            }
                            break;
                        case Ending.GourmetDead:
                            spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White * ((float)(1500 - whiteOutTime.TotalMilliseconds) / 1000));
                            if (blackOutTime.TotalMilliseconds > 10000)
                            {
                                spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.Black * ((float)(blackOutTime.TotalMilliseconds - 10000) / 1000));
                            }
                            break;
                        case Ending.GourmetSick:
                            spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White * ((float)(1500 - whiteOutTime.TotalMilliseconds) / 1000));
                            if (blackOutTime.TotalMilliseconds > 10000)
                            {
                                spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.Black * ((float)(blackOutTime.TotalMilliseconds - 10000) / 1000));
                            }
                            break;
                        case Ending.GourmetHappy:
                            spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White * ((float)(1500 - whiteOutTime.TotalMilliseconds) / 1000));
                            if (blackOutTime.TotalMilliseconds > 10000)
                            {
                                spriteBatch.Draw(Textures.White, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.Black * ((float)(blackOutTime.TotalMilliseconds - 10000) / 1000));
                            }
                            break;
                    }
                    spriteBatch.End();
                    break;
                case GameState.GameOver:
                    spriteBatch.Begin();
                    // The level keeps being drawn behind the game-over text, which is centered on
                    // the back buffer.
                    level.Draw(gameTime, GraphicsDevice, spriteBatch);

                    spriteBatch.Draw(Textures.gameOverText, new Rectangle(graphics.PreferredBackBufferWidth / 2 - Textures.gameOverText.Width / 2, graphics.PreferredBackBufferHeight / 2 - Textures.gameOverText.Height / 2, Textures.gameOverText.Width, Textures.gameOverText.Height), Color.White);

                    spriteBatch.End();
                    break;

                case GameState.HighScore:
                    spriteBatch.Begin();
                    level.Draw(gameTime, GraphicsDevice, spriteBatch);
                    // The title fades in as the level's intro time falls below 2000 ms; the
                    // backing panel's origin is its own center, so it sits centered just above
                    // mid-screen.
                    spriteBatch.Draw(Textures.mainTitle, new Rectangle(graphics.GraphicsDevice.Viewport.Width / 2 - (int)((Textures.mainTitle.Width) * .55) / 2, 0, (int)((Textures.mainTitle.Width) * .55), (int)((Textures.mainTitle.Height) * .55)), Color.White * ((float)(2000 - level.introTimeRemaining.TotalMilliseconds) / 500));

                    spriteBatch.Draw(Textures.creditsBack, new Vector2(GraphicsDevice.Viewport.Width / 2, GraphicsDevice.Viewport.Height / 2 - 50), null, Color.White, 0f, new Vector2(Textures.creditsBack.Width / 2, Textures.creditsBack.Height / 2), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(Textures.size48Font, "High Scores", new Vector2((GraphicsDevice.Viewport.Width - Textures.size48Font.MeasureString("High Scores").X) / 2f, 40), Color.Black);

                    // Rank labels sit in columns at 20%, 50% and 80% of the width, with scores 25
                    // pixels below each label.
                    spriteBatch.DrawString(Textures.size14Font, "Easy", new Vector2(GraphicsDevice.Viewport.Width * .2f - Textures.size14Font.MeasureString("Easy").X / 2, 140), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Normal", new Vector2(GraphicsDevice.Viewport.Width * .5f - Textures.size14Font.MeasureString("Normal").X / 2, 140), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Masster", new Vector2(GraphicsDevice.Viewport.Width * .8f - Textures.size14Font.MeasureString("Masster").X / 2, 140), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Gourmet", new Vector2(GraphicsDevice.Viewport.Width * .2f - Textures.size14Font.MeasureString("Gourmet").X / 2, 200), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Sudden Death", new Vector2(GraphicsDevice.Viewport.Width * .5f - Textures.size14Font.MeasureString("Sudden Death").X / 2, 200), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Infinite", new Vector2(GraphicsDevice.Viewport.Width * .8f - Textures.size14Font.MeasureString("Infinite").X / 2, 200), Color.Black);

                    // The score indices follow GameRank's numbering: Easy 0, Medium 1 (labelled
                    // Normal), Masster 3, Gourmet 6, SuddenDeath 4 and Endless 5 (labelled
                    // Infinite). Index 2 is not shown.
                    spriteBatch.DrawString(Textures.size14Font, SaveData.highScores[0]+"", new Vector2(GraphicsDevice.Viewport.Width * .2f - Textures.size14Font.MeasureString(SaveData.highScores[0]+"").X / 2, 165), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, SaveData.highScores[1]+"", new Vector2(GraphicsDevice.Viewport.Width * .5f - Textures.size14Font.MeasureString(SaveData.highScores[1]+"").X / 2, 165), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, SaveData.highScores[3]+"", new Vector2(GraphicsDevice.Viewport.Width * .8f - Textures.size14Font.MeasureString(SaveData.highScores[3]+"").X / 2, 165), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, SaveData.highScores[6]+"", new Vector2(GraphicsDevice.Viewport.Width * .2f - Textures.size14Font.MeasureString(SaveData.highScores[6]+"").X / 2, 225), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, SaveData.highScores[4]+"", new Vector2(GraphicsDevice.Viewport.Width * .5f - Textures.size14Font.MeasureString(SaveData.highScores[4]+"").X / 2, 225), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, SaveData.highScores[5]+"", new Vector2(GraphicsDevice.Viewport.Width * .8f - Textures.size14Font.MeasureString(SaveData.highScores[5]+"").X / 2, 225), Color.Black);

                    // Credit names form a three-column grid centered at one sixth, one half and
                    // five sixths of the width, with rows every 60 pixels from 360 to 600.
                    spriteBatch.DrawString(Textures.size48Font, "Credits", new Vector2(GraphicsDevice.Viewport.Width / 2 - Textures.size48Font.MeasureString("Credits").X / 2, 260), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Team Member A", new Vector2(GraphicsDevice.Viewport.Width * .5f / 3 - Textures.size14Font.MeasureString("Team Member A").X / 2, 360), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Team Member B", new Vector2(GraphicsDevice.Viewport.Width * 1.5f / 3 - Textures.size14Font.MeasureString("Team Member B").X / 2, 360), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Team Member C", new Vector2(GraphicsDevice.Viewport.Width * 2.5f / 3 - Textures.size14Font.MeasureString("Team Member C").X / 2, 360), Color.Black);

                    spriteBatch.DrawString(Textures.size14Font, "Team Member D", new Vector2(GraphicsDevice.Viewport.Width * .5f / 3 - Textures.size14Font.MeasureString("Team Member D").X / 2, 420), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Team Member E", new Vector2(GraphicsDevice.Viewport.Width * 1.5f / 3 - Textures.size14Font.MeasureString("Team Member E").X / 2, 420), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Team Member F", new Vector2(GraphicsDevice.Viewport.Width * 2.5f / 3 - Textures.size14Font.MeasureString("Team Member F").X / 2, 420), Color.Black);

                    spriteBatch.DrawString(Textures.size14Font, "Team Member G", new Vector2(GraphicsDevice.Viewport.Width * .5f / 3 - Textures.size14Font.MeasureString("Team Member G").X / 2, 480), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Team Member H", new Vector2(GraphicsDevice.Viewport.Width * 1.5f / 3 - Textures.size14Font.MeasureString("Team Member H").X / 2, 480), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Team Member I", new Vector2(GraphicsDevice.Viewport.Width * 2.5f / 3 - Textures.size14Font.MeasureString("Team Member I").X / 2, 480), Color.Black);

                    spriteBatch.DrawString(Textures.size14Font, "Team Member J", new Vector2(GraphicsDevice.Viewport.Width * .5f / 3 - Textures.size14Font.MeasureString("Team Member J").X / 2, 540), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Team Member K", new Vector2(GraphicsDevice.Viewport.Width * 1.5f / 3 - Textures.size14Font.MeasureString("Team Member K").X / 2, 540), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Team Member L", new Vector2(GraphicsDevice.Viewport.Width * 2.5f / 3 - Textures.size14Font.MeasureString("Team Member L").X / 2, 540), Color.Black);

                    spriteBatch.DrawString(Textures.size14Font, "Team Member M", new Vector2(GraphicsDevice.Viewport.Width * .5f / 3 - Textures.size14Font.MeasureString("Team Member M").X / 2, 600), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Team Member N", new Vector2(GraphicsDevice.Viewport.Width * 1.5f / 3 - Textures.size14Font.MeasureString("Team Member N").X / 2, 600), Color.Black);
                    spriteBatch.DrawString(Textures.size14Font, "Team Member O", new Vector2(GraphicsDevice.Viewport.Width * 2.5f / 3 - Textures.size14Font.MeasureString("Team Member O").X / 2, 600), Color.Black);

                    spriteBatch.End();
                    break;
            }
            // Lets registered drawable components draw after the current screen.
            base.Draw(gameTime);
        }

        /// <summary>
        /// Returns true only when the given controller index has a signed-in gamer who is not a
        /// guest; a null entry means no one is signed in there and returns false.
        /// </summary>
        public static bool CanSaveOrLoadGame(PlayerIndex player)
        {
            
             SignedInGamer signedInGamer = Gamer.SignedInGamers[player];

            if (signedInGamer == null)
            {
                return false;
            }
            if (signedInGamer.IsGuest)
            {
                return false;
            }
            return true;

        }
    }
}
