using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Meteor
{
    /// <summary>
    /// The world that Game1 and every object hold: the player's meteor, the background, the
    /// effects, the score and every collidable, first as the collectible main menu and then as a
    /// round.
    /// </summary>
    public class Level
    {
        public enum SpaceStage
        {
            DeepSpace,
            MiddleSpace,
            CloseSpace
        }

        /// <summary>
        /// Milliseconds the meteor takes to form before the menu opens.
        /// </summary>
        const int INTRO_TIME = 3000;
        /// <summary>
        /// Seconds of a timed round, split evenly over the three stages.
        /// </summary>
        const int ROUND_TIME = 120;

        public Game1 Game;
        public Random random;
        public Vector2 ShakeOffSet;
        public TimeSpan introTimeRemaining;
        public TimeSpan timeRemaining;
        public ScoreDisplay scoreDisplay;
        public Background Background;
        public Player player;
        public bool readyToPlay;
        public bool isGameStarted;
        public bool isGameOver;
        public bool isGameCompleted;
        public bool playedSound;
        public int GoodToppings;
        public int BadToppings;

        EffectManager effects;
        List<AbstractCollidables> collidables;
        /// <summary>
        /// Cues this level started and still holds, so pausing reaches them.
        /// </summary>
        List<Cue> cues;

        public Level(Game1 game)
        {
            Game = game;
            random = new Random();
            Background = new Background(this);
            effects = new EffectManager(this);
            scoreDisplay = new ScoreDisplay();
            collidables = new List<AbstractCollidables>();
            cues = new List<Cue>();
            player = new Player(this, game);
            // Above the menu's choices and below the title, clear of every choice.
            player.position = new Vector2(game.GraphicsDevice.Viewport.Width / 2, game.GraphicsDevice.Viewport.Height / 2 - 150);
            introTimeRemaining = TimeSpan.FromMilliseconds(INTRO_TIME);
            timeRemaining = TimeSpan.FromSeconds(ROUND_TIME);
        }

        /// <summary>
        /// Opens the menu: the meteor forms (textures are loaded by now) and Play, Difficulties and
        /// Modes appear.
        /// </summary>
        public void SpawnMenuChoices()
        {
            player.LoadContent();
            effects.AddRockFormation(player.position);
            AddChoices(1, 2, 3);
        }

        void AddChoices(params int[] menuTypes)
        {
            RemoveEnemyChoices();
            foreach (int menuType in menuTypes)
            {
                collidables.Add(new ModeChoice(this, menuType));
            }
        }

        public void RemoveEnemyChoices()
        {
            collidables.RemoveAll(c => c.collectibleType == AbstractCollidables.CollectibleType.ModeSelect);
        }

        public void StartGame()
        {
            Game.Rank = Game.QueuedRank;
            isGameStarted = true;
        }

        public void Update(GameTime gameTime, KeyboardInputController keyboard, UserInputController controller)
        {
            introTimeRemaining -= gameTime.ElapsedGameTime;

            player.Update(gameTime);
            Background.Update(gameTime);
            effects.Update(gameTime);
            scoreDisplay.Update(gameTime);

            for (int i = collidables.Count - 1; i >= 0; i--)
            {
                AbstractCollidables collidable = collidables[i];
                collidable.Update(gameTime);
                if (collidable.collectibleType == AbstractCollidables.CollectibleType.ModeSelect &&
                    player.BoundingCircle.Intersects(collidable.BoundingRectangle))
                {
                    CollectModeChoice(collidable);
                    break;
                }
            }
        }

        /// <summary>
        /// Menu types: 1 Play, 2 Difficulties, 3 Modes, 4 Main Menu, 5 to 7 Easy, Normal and
        /// Masster, 8 to 10 Infinite, Sudden Death and Gourmet.
        /// </summary>
        void CollectModeChoice(AbstractCollidables choice)
        {
            collidables.Remove(choice);
            Audio.PlayCue("MenuClick");
            effects.AddModeChoiceFade(choice.Position, choice.DebrisType);
            player.AddStuck(choice.Position, choice.collectibleType, choice.DebrisType);
            switch (choice.DebrisType)
            {
                case 1:
                    readyToPlay = true;
                    break;
                case 2:
                    AddChoices(5, 6, 7, 4);
                    break;
                case 3:
                    AddChoices(8, 9, 10, 4);
                    break;
                case 5:
                    Game.QueuedRank = Game1.GameRank.Easy;
                    break;
                case 6:
                    Game.QueuedRank = Game1.GameRank.Medium;
                    break;
                case 7:
                    Game.QueuedRank = Game1.GameRank.Masster;
                    break;
                case 8:
                    Game.QueuedRank = Game1.GameRank.Endless;
                    break;
                case 9:
                    Game.QueuedRank = Game1.GameRank.SuddenDeath;
                    break;
                case 10:
                    Game.QueuedRank = Game1.GameRank.Gourmet;
                    break;
            }
            if (choice.DebrisType >= 4)
            {
                AddChoices(1, 2, 3);
            }
        }

        public void Draw(GameTime gameTime, GraphicsDevice graphicsDevice, SpriteBatch spriteBatch)
        {
            Background.Draw(gameTime, spriteBatch);
            foreach (AbstractCollidables collidable in collidables)
            {
                collidable.Draw(gameTime, spriteBatch);
            }
            effects.Draw(gameTime, spriteBatch);
            player.Draw(gameTime, spriteBatch);
            scoreDisplay.Draw(gameTime, spriteBatch);
        }

        public void PauseAudio()
        {
            foreach (Cue cue in cues)
            {
                if (cue.IsPlaying)
                    cue.Pause();
            }
        }

        public void ResumeAudio()
        {
            foreach (Cue cue in cues)
            {
                if (cue.IsPaused)
                    cue.Resume();
            }
        }
    }
}
