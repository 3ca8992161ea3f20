/*
 * Runs rounds through TestGame. An Easy round goes through its background stages to GameClear,
 * Credits and the saved high score. Other rounds cover collecting an asteroid, hazards against
 * invulnerability, death by mass, and pausing. Mass and score are checked against Enemy_Config
 * point values, with the score display showing a tenth of them, and the mute flags are toggled
 * back so their static values don't carry into other tests.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Meteor.Tests
{
    public class RoundTests
    {
        [Fact]
        public void AnEasyRoundRunsItsStagesToTheEndingAndTheCredits()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.Easy);
                Level level = game.Level;
                Assert.Equal(Game_Config.BG_SPEED_EASY_DEEP, level.Background.TargetSpeed);
                game.Hit(new Asteroid(level));
                // Up to 3000 steps of 50, with invulnerability forced before each so the round
                // can't end in death; sawMiddle latches once erosion has matched the middle stage,
                // because the checks after the loop only see the final stage.
                bool sawMiddle = false;
                for (int i = 0; i < 3000 && !level.isGameCompleted; i++)
                {
                    Assert.Equal("InGame", game.State);
                    level.player.IsInvulnerable = true;
                    level.player.TimeForInvulnerability = TimeSpan.Zero;
                    game.Step(1, 50);
                    sawMiddle |= level.Background.Erosion == Game_Config.BG_ERODE_EASY_MIDDLE;
                }
                Assert.True(sawMiddle);
                // Finishing an Easy round leaves the background on BG_SPEED_EASY_CLOSE.
                Assert.Equal(Game_Config.BG_SPEED_EASY_CLOSE, level.Background.TargetSpeed);
                game.Step();
                Assert.Equal("GameClear", game.State);
                // Two hundred steps of 60 take the GameClear screen on to Credits.
                game.Step(200, 60);
                Assert.Equal("Credits", game.State);
                int score = level.scoreDisplay.GetFinalScore();
                Assert.True(score > 0);
                game.Press(Keys.Enter);
                Assert.Equal("MainMenu", game.State);
                // Enter from the credits saves the round's score as the Easy high score.
                Assert.Equal(score, SaveData.GetHighScores(Game1.GameRank.Easy));
            }
        }

        [Fact]
        public void CollectingGrowsMassAndScore()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.Medium);
                int mass = game.Level.player.CurrentMass;
                AbstractCollidables asteroid = game.Hit(new Asteroid(game.Level));
                Assert.DoesNotContain(asteroid, game.Collidables);
                // Mass rises by POINTS_Asteroid, with up to 10 less allowed.
                Assert.InRange(game.Level.player.CurrentMass, mass + Enemy_Config.POINTS_Asteroid - 10, mass + Enemy_Config.POINTS_Asteroid);
                Assert.Equal(Enemy_Config.POINTS_Asteroid / 10, game.Level.scoreDisplay.GetFinalScore());
            }
        }

        [Fact]
        public void AHazardCostsOnceAndNotAgainWhileInvulnerable()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.Easy);
                Player player = game.Level.player;
                // Mass starts at 50000; a mine changes it by POINTS_Mine, with up to 10 less
                // allowed, and makes the player invulnerable.
                player.CurrentMass = 50000;
                game.Hit(new Mine(game.Level));
                Assert.InRange(player.CurrentMass, 50000 + Enemy_Config.POINTS_Mine - 10, 50000 + Enemy_Config.POINTS_Mine);
                Assert.True(player.IsInvulnerable);
                game.Step();
                // The hit has set a screen shake by the next step.
                Assert.NotEqual(Microsoft.Xna.Framework.Vector2.Zero, game.Level.ShakeOffSet);
                int mass = player.CurrentMass;
                // While the player is invulnerable a missile is still removed but leaves mass
                // unchanged.
                AbstractCollidables missile = game.Hit(new Missile(game.Level));
                Assert.DoesNotContain(missile, game.Collidables);
                Assert.Equal(mass, player.CurrentMass);
                // Three hundred twenty steps of 16 let invulnerability run out before the black
                // hole hit.
                game.Step(320, 16);
                Assert.False(player.IsInvulnerable);
                game.Collidables.Clear();
                mass = player.CurrentMass;
                game.Hit(new BlackHole(game.Level));
                // Only an upper bound: the black hole must not raise mass by more than
                // POINTS_BlackHole.
                Assert.True(player.CurrentMass <= mass + Enemy_Config.POINTS_BlackHole);
            }
        }

        [Fact]
        public void DeathEndsTheRoundInGameOver()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.Easy);
                // A mass of 5000 ends an Easy round within two steps.
                game.Level.player.CurrentMass = 5000;
                game.Step(2);
                Assert.True(game.Level.isGameOver);
                Assert.Equal("GameOver", game.State);
                game.Step(10);
                // After ten more steps, Space leaves Game Over for the main menu.
                game.Press(Keys.Space);
                Assert.Equal("MainMenu", game.State);
            }
        }

        [Fact]
        public void PauseFreezesTheRoundUntilResumedOrQuit()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.Easy);
                game.Step(10);
                game.Press(Keys.Escape);
                Assert.True(game.isPaused);
                // While paused the timer stays fixed over 30 steps; after Enter it runs down
                // again.
                TimeSpan frozen = game.Level.timeRemaining;
                game.Step(30);
                Assert.Equal(frozen, game.Level.timeRemaining);
                game.Press(Keys.Enter);
                Assert.False(game.isPaused);
                game.Step(5);
                Assert.True(game.Level.timeRemaining < frozen);
                // M toggles both mute flags in a round too; the second press restores them for
                // other tests.
                game.Press(Keys.M);
                Assert.True(Audio.isMuted && MediaPlayer.IsMuted);
                game.Press(Keys.M);
                Assert.False(Audio.isMuted || MediaPlayer.IsMuted);
                // Enter followed by Escape takes the round back to the main menu.
                game.Press(Keys.Enter);
                game.Press(Keys.Escape);
                Assert.Equal("MainMenu", game.State);
            }
        }
    }
}
