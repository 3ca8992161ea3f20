/*
 * Drives Endless and Sudden Death rounds through TestGame and checks what each checkpoint changes:
 * the spawn queue, the background's target speed and erosion, the score and the round's outcome.
 * The spawn queue is read by reflection from Level's spawnQueue field. Tests either step past a
 * checkpoint timer, with collidables cleared or invulnerability forced, or jump straight to a
 * given checkpoint through PassCheckpoint, which writes Level's private checkpoint field. Each
 * round's TestGame sits in a using block, so it is disposed when its block ends.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Meteor.Tests
{
    public class CheckpointTests
    {
        /// <summary>
        /// Reads the private spawnQueue list by name, so renaming that field in Level breaks these
        /// tests at run time rather than at compile time.
        /// </summary>
        static List<AbstractCollidables.CollectibleType> Queue(TestGame game)
        {
            return TestGame.Field<List<AbstractCollidables.CollectibleType>>(game.Level, "spawnQueue");
        }

        [Fact]
        public void AnEndlessCheckpointRaisesSpawnsSpeedAndScore()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.Endless);
                Level level = game.Level;
                // At the start of an Endless round the queue holds 25 + 4 + 5 = 34 entries.
                Assert.Equal(25 + 4 + 5, Queue(game).Count);
                Assert.Equal(Game_Config.BG_SPEED_ENDLESS_DEEP, level.Background.TargetSpeed);
                // Runs TIME_ENDLESS_CHECKPOINT / 50 + 1 calls of Step(1, 50), one more than the
                // checkpoint time divided by 50, so the first checkpoint has passed when the loop
                // ends.
                for (int i = 0; i <= Game_Config.TIME_ENDLESS_CHECKPOINT / 50; i++)
                {
                    // Clearing spawned pieces before each step keeps collisions from adding
                    // points, so the score checked below comes only from the checkpoint bonus.
                    game.Collidables.Clear();
                    game.Step(1, 50);
                }
                // Score display values are a tenth of the points awarded, as in the other tests.
                Assert.Equal(Game_Config.ENDLESS_EXTRA_POINTS / 10, level.scoreDisplay.GetFinalScore());
                Assert.Equal(Game_Config.BG_SPEED_ENDLESS_MIDDLE + Game_Config.BG_SPEED_ENDLESS_ADD, level.Background.TargetSpeed);
                Assert.Equal(Game_Config.BG_ERODE_ENDLESS_MIDDLE + Game_Config.BG_ERODE_ENDLESS_ADD, level.Background.Erosion);
                // The expected queue length is the sum of EndlessFormula for MiddleSpace at
                // checkpoint 1 over every CollectibleType value.
                int middle = 0;
                foreach (AbstractCollidables.CollectibleType type in Enum.GetValues(typeof(AbstractCollidables.CollectibleType)))
                    middle += Spawn_Config.EndlessFormula(Level.SpaceStage.MiddleSpace, type, 1);
                Assert.Equal(middle, Queue(game).Count);
                // After the checkpoint the timer holds a positive value under 40 seconds.
                Assert.True(level.timeRemaining.TotalSeconds > 0 && level.timeRemaining.TotalSeconds < 40);
            }
        }

        [Fact]
        public void SuddenDeathSpawnsPatternsAndCapsMass()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.SuddenDeath);
                // A Sudden Death round starts with eight queued entries, every one of them
                // Pattern.
                Assert.Equal(8, Queue(game).Count);
                Assert.All(Queue(game), t => Assert.Equal(AbstractCollidables.CollectibleType.Pattern, t));
                game.Level.player.IsInvulnerable = true;
                game.Level.player.TimeForInvulnerability = TimeSpan.Zero;
                // One step more than TIME_BEFORE_STUFF_SPAWNS / 50 steps of 50, so spawning has
                // begun before the checks below.
                game.Step(Game_Config.TIME_BEFORE_STUFF_SPAWNS / 50 + 1, 50);
                List<AbstractCollidables> pieces = game.Collidables;
                Assert.True(pieces.Count >= 3);
                // Every spawned piece must start lower than 20 pixels above the viewport's bottom
                // edge.
                Assert.All(pieces, p => Assert.True(p.Position.Y > game.GraphicsDevice.Viewport.Height - 20));
                game.Hit(new Asteroid(game.Level));
                // Collecting an asteroid leaves the mass exactly at MAX_SD_MASS, the Sudden Death
                // cap.
                Assert.Equal(Player_Config.MAX_SD_MASS, game.Level.player.CurrentMass);
            }
        }

        [Fact]
        public void DeathEndsASuddenDeathRoundAndKeepsItsHighScore()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.SuddenDeath);
                // Survives just past the first checkpoint, forcing invulnerability again before
                // every step.
                for (int i = 0; i <= Game_Config.TIME_ENDLESS_CHECKPOINT / 50; i++)
                {
                    game.Level.player.IsInvulnerable = true;
                    game.Level.player.TimeForInvulnerability = TimeSpan.Zero;
                    game.Step(1, 50);
                }
                game.Collidables.Clear();
                // With no pieces left and the mass set to 5000, the two steps are expected to end
                // the round.
                game.Level.player.CurrentMass = 5000;
                game.Step(2);
                Assert.True(game.Level.isGameOver);
                Assert.Equal("GameOver", game.State);
                int score = game.Level.scoreDisplay.GetFinalScore();
                Assert.True(score > 0);
                game.Press(Microsoft.Xna.Framework.Input.Keys.Enter);
                Assert.Equal("MainMenu", game.State);
                // The round's score is saved as the Sudden Death high score once Enter leaves the
                // Game Over screen.
                Assert.Equal(score, SaveData.GetHighScores(Game1.GameRank.SuddenDeath));
            }
        }

        static void PassCheckpoint(TestGame game, int checkpoint)
        {
            // Stores checkpoint - 1 and empties the timer, so the next step advances to the given
            // checkpoint; for 49 the field holds 48 and the step moves it to 49, as the 49 *
            // BG_SPEED_ENDLESS_ADD check shows.
            typeof(Level).GetField("checkpoint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(game.Level, checkpoint - 1);
            game.Level.timeRemaining = TimeSpan.Zero;
            game.Collidables.Clear();
            game.Step();
        }

        [Fact]
        public void CheckpointsTakeTheStagesInTurnWithTheirRanksAdditions()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.Endless);
                PassCheckpoint(game, 49);
                // Checkpoint 49 in Endless queues 100 entries, every one a UFO.
                Assert.Equal(100, Queue(game).Count);
                Assert.All(Queue(game), t => Assert.Equal(AbstractCollidables.CollectibleType.UFO, t));
                Assert.Equal(Game_Config.BG_SPEED_ENDLESS_MIDDLE + 49 * Game_Config.BG_SPEED_ENDLESS_ADD, game.Level.Background.TargetSpeed);
            }
            // A fresh game for Sudden Death, so the Endless round above can't affect it.
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.SuddenDeath);
                PassCheckpoint(game, 5);
                // Checkpoint 5 in Sudden Death queues four entries and checkpoint 6 queues eight.
                Assert.Equal(4, Queue(game).Count);
                Assert.Equal(Game_Config.BG_SPEED_SD_CLOSE + 5 * Game_Config.BG_SPEED_SD_ADD, game.Level.Background.TargetSpeed);
                Assert.Equal(Game_Config.BG_ERODE_SD_CLOSE + 5 * Game_Config.BG_ERODE_ENDLESS_ADD, game.Level.Background.Erosion);
                PassCheckpoint(game, 6);
                Assert.Equal(8, Queue(game).Count);
            }
        }
    }
}
