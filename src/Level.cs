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
        /// Seconds of a timed round, split evenly over the three stages, so the close stage is the
        /// last 40 seconds.
        /// </summary>
        const int ROUND_TIME = 120;
        /// <summary>
        /// Seconds the Earth rises after the time runs out, before the round completes.
        /// </summary>
        const int EARTH_RISE_TIME = 5;
        /// <summary>
        /// Seconds after the time runs out that the open Face bites the pizza, before the Gourmet
        /// round completes.
        /// </summary>
        const int PIZZA_BITE_TIME = 4;
        /// <summary>
        /// Screen shake in pixels on a hit, shrinking by SHAKE_DECAY every update.
        /// </summary>
        const float SHAKE_POWER = 20f;
        const float SHAKE_DECAY = 0.9f;
        /// <summary>
        /// Pad rumble on a hit: strength and seconds.
        /// </summary>
        const float HIT_RUMBLE = 0.8f;
        const float HIT_RUMBLE_TIME = 0.5f;
        /// <summary>
        /// Pieces that fly into the meteor from a collected object, and the pixels per update of
        /// its flying score.
        /// </summary>
        const int SIPHON_ROCKS = 5;
        const int SIPHON_SPEED = 8;
        const int CIRCLING_STARS = 10;
        /// <summary>
        /// A Sudden Death pattern starts this far below the screen, and its pieces rise at
        /// PATTERN_SPEED pixels per update.
        /// </summary>
        const int PATTERN_DEPTH = 60;
        const float PATTERN_SPEED = 3f;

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
        List<CollectibleTip> tips;
        bool shownHelpfulTip;
        bool shownHarmfulTip;
        float shakePower;
        /// <summary>
        /// Erosion owed but not yet taken, since mass is whole.
        /// </summary>
        float erosionOwed;
        SpaceStage stage;
        /// <summary>
        /// Checkpoints survived in Endless and Sudden Death; each is a stage of its own, deep,
        /// middle and close in turn.
        /// </summary>
        int checkpoint;
        bool pizzaEaten;
        /// <summary>
        /// The objects still to come in this stage, in random order, one every spawnInterval.
        /// </summary>
        List<AbstractCollidables.CollectibleType> spawnQueue;
        TimeSpan spawnInterval;
        TimeSpan timeToNextSpawn;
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
            tips = new List<CollectibleTip>();
            spawnQueue = new List<AbstractCollidables.CollectibleType>();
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
            player.CurrentMass = Player.BASE_MASS;
            checkpoint = 0;
            timeRemaining = IsCheckpointRank ? StageTime : TimeSpan.FromSeconds(ROUND_TIME);
            StartStage(SpaceStage.DeepSpace);
            if (Game.Rank == Game1.GameRank.Gourmet)
            {
                // The wanted topping's constellation rises from below the screen; Background
                // brings on the next one.
                Background.AddConstellation(Game.GraphicsDevice.Viewport.Height);
            }
        }

        /// <summary>
        /// Endless and Sudden Death have no end of time: they run checkpoint after checkpoint,
        /// and timeRemaining counts down to the next one.
        /// </summary>
        bool IsCheckpointRank
        {
            get { return Game.Rank == Game1.GameRank.Endless || Game.Rank == Game1.GameRank.SuddenDeath; }
        }

        TimeSpan StageTime
        {
            get { return IsCheckpointRank ? TimeSpan.FromMilliseconds(Game_Config.TIME_ENDLESS_CHECKPOINT) : TimeSpan.FromSeconds(ROUND_TIME / 3); }
        }

        /// <summary>
        /// Sets the stage's speed and erosion, each raised by every checkpoint passed, and queues
        /// its objects, spread over the stage.
        /// </summary>
        void StartStage(SpaceStage newStage)
        {
            stage = newStage;
            int speedAdd = Game.Rank == Game1.GameRank.SuddenDeath ? Game_Config.BG_SPEED_SD_ADD : Game_Config.BG_SPEED_ENDLESS_ADD;
            Background.TargetSpeed = StageSpeeds[Game.Rank][(int)stage] + speedAdd * checkpoint;
            Background.Erosion = StageErosion[Game.Rank][(int)stage] + Game_Config.BG_ERODE_ENDLESS_ADD * checkpoint;
            spawnQueue.Clear();
            foreach (AbstractCollidables.CollectibleType type in Enum.GetValues(typeof(AbstractCollidables.CollectibleType)))
            {
                for (int i = Spawn_Config.getValue(Game.Rank, stage, type, checkpoint); i > 0; i--)
                {
                    spawnQueue.Insert(random.Next(spawnQueue.Count + 1), type);
                }
            }
            TimeSpan stageTime = StageTime - TimeSpan.FromMilliseconds(Game_Config.TIME_BEFORE_STUFF_SPAWNS);
            spawnInterval = spawnQueue.Count > 0 ? TimeSpan.FromTicks(stageTime.Ticks / spawnQueue.Count) : stageTime;
            timeToNextSpawn = TimeSpan.FromMilliseconds(Game_Config.TIME_BEFORE_STUFF_SPAWNS);
        }

        static readonly Dictionary<Game1.GameRank, int[]> StageSpeeds = new Dictionary<Game1.GameRank, int[]>
        {
            { Game1.GameRank.Easy, new int[] { Game_Config.BG_SPEED_EASY_DEEP, Game_Config.BG_SPEED_EASY_MIDDLE, Game_Config.BG_SPEED_EASY_CLOSE } },
            { Game1.GameRank.Medium, new int[] { Game_Config.BG_SPEED_NORMAL_DEEP, Game_Config.BG_SPEED_NORMAL_MIDDLE, Game_Config.BG_SPEED_NORMAL_CLOSE } },
            { Game1.GameRank.Masster, new int[] { Game_Config.BG_SPEED_MASSTER_DEEP, Game_Config.BG_SPEED_MASSTER_MIDDLE, Game_Config.BG_SPEED_MASSTER_CLOSE } },
            { Game1.GameRank.Gourmet, new int[] { Game_Config.BG_SPEED_GOURMET_DEEP, Game_Config.BG_SPEED_GOURMET_MIDDLE, Game_Config.BG_SPEED_GOURMET_CLOSE } },
            { Game1.GameRank.Endless, new int[] { Game_Config.BG_SPEED_ENDLESS_DEEP, Game_Config.BG_SPEED_ENDLESS_MIDDLE, Game_Config.BG_SPEED_ENDLESS_CLOSE } },
            { Game1.GameRank.SuddenDeath, new int[] { Game_Config.BG_SPEED_SD_DEEP, Game_Config.BG_SPEED_SD_MIDDLE, Game_Config.BG_SPEED_SD_CLOSE } }
        };

        static readonly Dictionary<Game1.GameRank, int[]> StageErosion = new Dictionary<Game1.GameRank, int[]>
        {
            { Game1.GameRank.Easy, new int[] { Game_Config.BG_ERODE_EASY_DEEP, Game_Config.BG_ERODE_EASY_MIDDLE, Game_Config.BG_ERODE_EASY_CLOSE } },
            { Game1.GameRank.Medium, new int[] { Game_Config.BG_ERODE_NORMAL_DEEP, Game_Config.BG_ERODE_NORMAL_MIDDLE, Game_Config.BG_ERODE_NORMAL_CLOSE } },
            { Game1.GameRank.Masster, new int[] { Game_Config.BG_ERODE_MASSTER_DEEP, Game_Config.BG_ERODE_MASSTER_MIDDLE, Game_Config.BG_ERODE_MASSTER_CLOSE } },
            { Game1.GameRank.Gourmet, new int[] { Game_Config.BG_ERODE_GOURMET_DEEP, Game_Config.BG_ERODE_GOURMET_DEEP, Game_Config.BG_ERODE_GOURMET_DEEP } },
            { Game1.GameRank.Endless, new int[] { Game_Config.BG_ERODE_ENDLESS_DEEP, Game_Config.BG_ERODE_ENDLESS_MIDDLE, Game_Config.BG_ERODE_ENDLESS_CLOSE } },
            { Game1.GameRank.SuddenDeath, new int[] { Game_Config.BG_ERODE_SD_DEEP, Game_Config.BG_ERODE_SD_MIDDLE, Game_Config.BG_ERODE_SD_CLOSE } }
        };

        /// <summary>
        /// A new object of that type, through its spawner constructor, or a pattern's pieces.
        /// </summary>
        IEnumerable<AbstractCollidables> Spawn(AbstractCollidables.CollectibleType type)
        {
            if (type == AbstractCollidables.CollectibleType.Pattern)
                return SpawnPattern();
            return new AbstractCollidables[] { SpawnOne(type) };
        }

        AbstractCollidables SpawnOne(AbstractCollidables.CollectibleType type)
        {
            switch (type)
            {
                case AbstractCollidables.CollectibleType.Asteroid: return new Asteroid(this);
                case AbstractCollidables.CollectibleType.BlackHole: return new BlackHole(this);
                case AbstractCollidables.CollectibleType.UFO: return new Ufo(this);
                case AbstractCollidables.CollectibleType.Mine: return new Mine(this);
                case AbstractCollidables.CollectibleType.Missile: return new Missile(this);
                case AbstractCollidables.CollectibleType.Satellite: return new Satellite(this);
                case AbstractCollidables.CollectibleType.Debris: return new Debris(this);
                case AbstractCollidables.CollectibleType.WeirdAsteroid: return new WeirdAsteroid(this);
                case AbstractCollidables.CollectibleType.MiniDebris: return new MiniDebris(this);
                case AbstractCollidables.CollectibleType.SmallMissile: return new SmallMissile(this);
                case AbstractCollidables.CollectibleType.Anchovy: return new Anchovy(this);
                case AbstractCollidables.CollectibleType.BellPepper: return new BellPepper(this);
                case AbstractCollidables.CollectibleType.Ham: return new Ham(this);
                case AbstractCollidables.CollectibleType.Mushroom: return new Mushroom(this);
                case AbstractCollidables.CollectibleType.Pepperoni: return new Pepperoni(this);
                // Spawn_Config counts no other type.
                default: return null;
            }
        }

        /// <summary>
        /// One of five formations, built below the screen with the positioned constructors, rising
        /// in: a wall of mines with asteroids in its gap, an arrow of debris led by a weird
        /// asteroid, a stream of mini debris that ends in a black hole, missiles with small
        /// missiles crossing from the sides, or two saucers weaving around a satellite.
        /// </summary>
        List<AbstractCollidables> SpawnPattern()
        {
            List<AbstractCollidables> pieces = new List<AbstractCollidables>();
            int width = Game.GraphicsDevice.Viewport.Width;
            float bottom = Game.GraphicsDevice.Viewport.Height + PATTERN_DEPTH;
            float x = random.Next(width / 5, width * 4 / 5);
            Vector2 up = new Vector2(0, -PATTERN_SPEED);
            switch (random.Next(5))
            {
                case 0:
                    for (int i = 0; i < 8; i++)
                    {
                        Vector2 slot = new Vector2(x + (i - 4) * 90, bottom);
                        if (i == 3 || i == 4)
                            pieces.Add(new Asteroid(this, slot, up));
                        else
                            pieces.Add(new Mine(this, slot));
                    }
                    break;
                case 1:
                    pieces.Add(new WeirdAsteroid(this, new Vector2(x, bottom), up));
                    for (int i = 1; i <= 3; i++)
                    {
                        pieces.Add(new Debris(this, new Vector2(x - i * 60, bottom + i * 60), up));
                        pieces.Add(new Debris(this, new Vector2(x + i * 60, bottom + i * 60), up));
                    }
                    break;
                case 2:
                    for (int i = 0; i < 6; i++)
                    {
                        pieces.Add(new MiniDebris(this, new Vector2(x, bottom + i * 40), up));
                    }
                    pieces.Add(new BlackHole(this, new Vector2(x, bottom + 6 * 40 + 60)));
                    break;
                case 3:
                    for (int i = -1; i <= 1; i++)
                    {
                        pieces.Add(new Missile(this, new Vector2(x + i * 150, bottom)));
                    }
                    pieces.Add(new SmallMissile(this, new Vector2(0, bottom), new Vector2(1, -1)));
                    pieces.Add(new SmallMissile(this, new Vector2(width, bottom), new Vector2(-1, -1)));
                    break;
                default:
                    pieces.Add(new Ufo(this, new Vector2(width / 2, bottom), 0, false));
                    pieces.Add(new Ufo(this, new Vector2(width / 2, bottom), 0, true));
                    pieces.Add(new Satellite(this, new Vector2(x, bottom + 100)));
                    break;
            }
            return pieces;
        }

        public void Update(GameTime gameTime, KeyboardInputController keyboard, UserInputController controller)
        {
            introTimeRemaining -= gameTime.ElapsedGameTime;

            player.Update(gameTime);
            // The player has seen the hit by now, and its red flash is armed.
            player.isHit = false;
            Background.Update(gameTime);
            effects.Update(gameTime);
            scoreDisplay.Update(gameTime);
            cues.RemoveAll(cue => !cue.IsPlaying);

            if (shakePower >= 1)
            {
                ShakeOffSet = new Vector2((float)(random.NextDouble() - 0.5) * shakePower, (float)(random.NextDouble() - 0.5) * shakePower);
                shakePower *= SHAKE_DECAY;
            }
            else
            {
                ShakeOffSet = Vector2.Zero;
            }

            if (isGameStarted)
            {
                UpdateRound(gameTime);
            }

            for (int i = collidables.Count - 1; i >= 0; i--)
            {
                AbstractCollidables collidable = collidables[i];
                collidable.Update(gameTime);
                if (collidable.introduced && LeftScreen(collidable))
                {
                    collidables.RemoveAt(i);
                }
                else if (collidable.collectibleType == AbstractCollidables.CollectibleType.ModeSelect)
                {
                    if (Touches(collidable))
                    {
                        CollectModeChoice(collidable);
                        break;
                    }
                }
                else if (player.isAlive && Touches(collidable))
                {
                    Collide(collidable, controller);
                }
            }
        }

        void UpdateRound(GameTime gameTime)
        {
            timeRemaining -= gameTime.ElapsedGameTime;
            for (int i = tips.Count - 1; i >= 0; i--)
            {
                tips[i].Update(gameTime);
                if (tips[i].TimeRemaining < TimeSpan.Zero)
                    tips.RemoveAt(i);
            }

            if (!player.isAlive)
            {
                if (!isGameOver)
                {
                    isGameOver = true;
                    if (Game.Rank == Game1.GameRank.SuddenDeath)
                        effects.AddSuddenDeathExplosion(player.position);
                    else
                        effects.AddRockExplosion(player.position);
                    PlayCue("Explosion");
                }
                return;
            }

            if (IsCheckpointRank)
            {
                if (timeRemaining <= TimeSpan.Zero)
                {
                    checkpoint++;
                    scoreDisplay.AddScore(Game.Rank == Game1.GameRank.SuddenDeath ? Game_Config.SD_EXTRA_POINTS : Game_Config.ENDLESS_EXTRA_POINTS, player.position);
                    timeRemaining += StageTime;
                    StartStage((SpaceStage)(checkpoint % 3));
                }
                SpawnDue(gameTime);
            }
            else if (timeRemaining < TimeSpan.Zero)
            {
                if (Game.Rank == Game1.GameRank.Gourmet && !pizzaEaten && timeRemaining.TotalSeconds < -PIZZA_BITE_TIME)
                {
                    pizzaEaten = true;
                    effects.AddPizzaExplosion(player.position);
                }
                if (timeRemaining.TotalSeconds < -EARTH_RISE_TIME)
                {
                    isGameCompleted = true;
                }
            }
            else
            {
                SpaceStage due = (SpaceStage)Math.Min(2, (int)((ROUND_TIME - timeRemaining.TotalSeconds) / (ROUND_TIME / 3)));
                if (due != stage)
                {
                    StartStage(due);
                }
                SpawnDue(gameTime);
            }

            erosionOwed += Background.Erosion * (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (erosionOwed >= 1)
            {
                player.AddPoints(-(int)erosionOwed);
                erosionOwed -= (int)erosionOwed;
            }

            AddTrails();
        }

        void SpawnDue(GameTime gameTime)
        {
            timeToNextSpawn -= gameTime.ElapsedGameTime;
            while (timeToNextSpawn <= TimeSpan.Zero && spawnQueue.Count > 0)
            {
                IEnumerable<AbstractCollidables> spawns = Spawn(spawnQueue[0]);
                spawnQueue.RemoveAt(0);
                // Toppings come GOURMET_SPACE_INTERVAL apart, give or take the variation.
                if (Game.Rank == Game1.GameRank.Gourmet)
                    timeToNextSpawn += TimeSpan.FromMilliseconds(Game_Config.GOURMET_SPACE_INTERVAL +
                        random.Next(-Game_Config.GOURMET_SPACE_VARIATION, Game_Config.GOURMET_SPACE_VARIATION + 1));
                else
                    timeToNextSpawn += spawnInterval;
                foreach (AbstractCollidables spawned in spawns)
                    AddSpawned(spawned);
            }
        }

        void AddSpawned(AbstractCollidables spawned)
        {
            collidables.Add(spawned);
            // The first helpful and the first harmful object each raise their tip.
            if (spawned.PointValue() > 0 && !shownHelpfulTip)
            {
                shownHelpfulTip = true;
                tips.Add(new CollectibleTip(false));
            }
            else if (spawned.PointValue() < 0 && !shownHarmfulTip)
            {
                shownHarmfulTip = true;
                tips.Add(new CollectibleTip(true));
            }
        }

        /// <summary>
        /// Rocks fall off the meteor in deep space; it burns from the middle stage on, and its
        /// front catches fire in close space. The grains fly at the background's speed.
        /// </summary>
        void AddTrails()
        {
            float speed = Background.Speed / 10;
            float radius = player.BoundingCircle.Radius;
            Vector2 deviation = new Vector2((float)(random.NextDouble() * 2 - 1) * radius, (float)(random.NextDouble() * 2 - 1) * radius / 2);
            Vector2 maxDeviation = new Vector2(radius, radius / 2);
            effects.AddRockTrail(player.position + deviation, speed);
            if (stage >= SpaceStage.MiddleSpace)
                effects.AddFireTrail(player.position, deviation, maxDeviation, player.meteorScale * 5, speed);
            if (stage == SpaceStage.CloseSpace)
                effects.AddFrontalFire(player.position + new Vector2(0, radius / 2), deviation, maxDeviation, player.meteorScale * 5, speed);
            if (player.IsInvulnerable)
            {
                effects.AddShinyTrail(player.position + deviation, speed, player.meteorScale);
                effects.AddGreenStarTrail(player.position, 2, player.meteorScale);
            }
        }

        bool LeftScreen(AbstractCollidables collidable)
        {
            float extent = Math.Max(collidable.BoundingCircle.Radius, Math.Max(collidable.BoundingRectangle.Width, collidable.BoundingRectangle.Height));
            return collidable.Position.Y < -extent || collidable.Position.X < -extent ||
                collidable.Position.X > Game.GraphicsDevice.Viewport.Width + extent;
        }

        /// <summary>
        /// Objects that size themselves by localBounds have no radius, and are hit by their
        /// rectangle.
        /// </summary>
        bool Touches(AbstractCollidables collidable)
        {
            if (collidable.BoundingCircle.Radius > 0)
                return player.BoundingCircle.Intersects(collidable.BoundingCircle);
            return player.BoundingCircle.Intersects(collidable.BoundingRectangle);
        }

        void Collide(AbstractCollidables collidable, UserInputController controller)
        {
            int points = collidable.PointValue();
            if (Game.Rank == Game1.GameRank.Gourmet && points > 0)
            {
                CatchTopping(collidable);
            }
            else if (points > 0)
            {
                collidables.Remove(collidable);
                player.AddPoints(points);
                scoreDisplay.AddScore(points, collidable.Position);
                player.AddStuck(collidable.Position, collidable.collectibleType, collidable.DebrisType);
                for (int i = 0; i < SIPHON_ROCKS; i++)
                {
                    effects.AddSiphonRock(collidable.Position, collidable.BoundingCircle.Radius + 10, player.position, player.speed);
                }
                effects.AddSiphonPoints(collidable.Position, collidable.BoundingCircle.Radius + 10, player.position, SIPHON_SPEED, points / 10);
                PlayCue("Collect");
            }
            else if (collidable.collectibleType == AbstractCollidables.CollectibleType.BlackHole)
            {
                player.AddPoints(points);
                if (!player.IsInvulnerable)
                    scoreDisplay.AddBlackHole(points, collidable.Position);
            }
            else if (points < 0)
            {
                collidables.Remove(collidable);
                effects.AddExplosion(collidable.Position, 1f);
                if (player.IsInvulnerable)
                {
                    effects.AddStarSpark(player.position, collidable.Position);
                    return;
                }
                effects.AddSpark(player.position, collidable.Position);
                player.AddPoints(points);
                scoreDisplay.AddScore(points, collidable.Position);
                shakePower = SHAKE_POWER;
                if (controller != null)
                    controller.VibrateController(HIT_RUMBLE, HIT_RUMBLE_TIME);
                player.isHit = true;
                player.IsInvulnerable = true;
                player.TimeForInvulnerability = TimeSpan.Zero;
                for (int i = 0; i < CIRCLING_STARS; i++)
                {
                    effects.AddCirclingStars(player);
                }
                PlayCue("Hit");
            }
        }

        /// <summary>
        /// A topping of the kind the constellation of the moment shows is good, any other is bad;
        /// either way it sticks to the pizza.
        /// </summary>
        void CatchTopping(AbstractCollidables topping)
        {
            collidables.Remove(topping);
            if (topping.collectibleType == WantedTopping())
            {
                GoodToppings++;
                scoreDisplay.AddScore(Enemy_Config.POINTS_GOURMETGOOD, topping.Position);
            }
            else
            {
                BadToppings++;
                scoreDisplay.AddScore(Enemy_Config.POINTS_GOURMETBAD, topping.Position);
            }
            player.AddStuck(topping.Position, topping.collectibleType, topping.DebrisType);
            PlayCue("Collect");
        }

        /// <summary>
        /// The newest constellation that has come up far enough to show, or, before any has, the
        /// one on its way.
        /// </summary>
        AbstractCollidables.CollectibleType WantedTopping()
        {
            List<BackgroundConstellation> constellations = Background.constellations;
            for (int i = constellations.Count - 1; i >= 0; i--)
            {
                if (constellations[i].Ready)
                    return constellations[i].Type;
            }
            return constellations.Count > 0 ? constellations[0].Type : AbstractCollidables.CollectibleType.None;
        }

        /// <summary>
        /// Plays a cue and holds it, so pausing reaches it; muted, as Audio.PlayCue, it plays
        /// nothing.
        /// </summary>
        void PlayCue(string name)
        {
            if (!Audio.isMuted)
            {
                Cue cue = Audio.GetCue(name);
                cue.Play();
                cues.Add(cue);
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
            if (isGameStarted)
            {
                DrawHud(graphicsDevice, spriteBatch);
            }
        }

        /// <summary>
        /// The score at the top left and the mass at the top right, each a label over its digits;
        /// under them the tips, collect on the left and avoid on the right, each pointing down to
        /// where the objects come in.
        /// </summary>
        void DrawHud(GraphicsDevice graphicsDevice, SpriteBatch spriteBatch)
        {
            Rectangle safe = graphicsDevice.Viewport.TitleSafeArea;
            spriteBatch.Draw(Textures.score, new Vector2(safe.Left + 20, safe.Top + 20), Color.White);
            DrawNumber(spriteBatch, scoreDisplay.GetFinalScore(), new Vector2(safe.Left + 20, safe.Top + 20 + Textures.score.Height));
            string mass = player.CurrentMass.ToString();
            float massWidth = mass.Length * Textures.numbers[0].Width;
            spriteBatch.Draw(Textures.size, new Vector2(safe.Right - 20 - Textures.size.Width, safe.Top + 20), Color.White);
            DrawNumber(spriteBatch, player.CurrentMass, new Vector2(safe.Right - 20 - massWidth, safe.Top + 20 + Textures.size.Height));
            foreach (CollectibleTip tip in tips)
            {
                Texture2D text = tip.Harmful ? Textures.avoidThese : Textures.getThese;
                float x = graphicsDevice.Viewport.Width * (tip.Harmful ? 0.75f : 0.25f);
                float alpha = (float)Math.Min(1, tip.TimeRemaining.TotalSeconds);
                spriteBatch.Draw(text, new Vector2(x - text.Width / 2, graphicsDevice.Viewport.Height * 0.6f), Color.White * alpha);
                spriteBatch.Draw(Textures.getAvoidArrow, new Vector2(x - Textures.getAvoidArrow.Width / 2, graphicsDevice.Viewport.Height * 0.6f + text.Height), Color.White * alpha);
            }
        }

        void DrawNumber(SpriteBatch spriteBatch, int value, Vector2 position)
        {
            foreach (char digit in value.ToString())
            {
                Texture2D texture = Textures.numbers[digit - '0'];
                spriteBatch.Draw(texture, position, Color.White);
                position.X += texture.Width;
            }
        }

        public void PauseAudio()
        {
            foreach (Cue cue in cues)
            {
                if (cue.IsPlaying && !cue.IsPaused)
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
