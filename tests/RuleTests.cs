/*
 * xUnit tests that check the game's rules by driving a TestGame, which runs whole frames and lets
 * a test hold keys on the keyboard. The tests read private fields and call a private method
 * through reflection, so they depend on the exact member names used here. Keyboard, InputManager,
 * SaveData, Guide and XDG_DATA_HOME are static or process-wide state, and the tests can share them
 * only because TestGame's assembly attribute turns off parallel test runs. Each test creates its
 * game in a using block so it is disposed before the next test.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Meteor.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Only the elapsed part is set, so an update advances by exactly the given seconds while
        /// the total time stays zero.
        /// </summary>
        static GameTime Elapsed(double seconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
        }

        [Fact]
        public void AnimationStepsThroughEverySheetAndWrapsOrHolds()
        {
            using (TestGame game = new TestGame())
            {
                Texture2D[] sheets = { new Texture2D(game.GraphicsDevice, 100, 10), new Texture2D(game.GraphicsDevice, 200, 10) };
                AnimationPlayer player = new AnimationPlayer();
                // One frame on the first sheet and two on the second gives three frames of a tenth
                // of a second each; the 200-wide sheet split in two makes FrameWidth 100.
                Animation looping = new Animation(sheets, .1f, true, new int[] { 1, 2 });
                player.PlayAnimation(looping);
                // A quarter second covers two whole frames, so play reaches the third frame
                // overall, which is frame 1 of sheet 1.
                player.Update(Elapsed(.25));
                Assert.Equal(1, looping.CurrentTexture);
                Assert.Equal(1, player.FrameIndex);
                Assert.Equal(100, looping.FrameWidth);
                // At 0.35 seconds the third step runs past the last frame, and a looping animation
                // wraps back to sheet 0, frame 0.
                player.Update(Elapsed(.1));
                Assert.Equal(0, looping.CurrentTexture);
                Assert.Equal(0, player.FrameIndex);

                Animation once = new Animation(sheets[1], .1f, false, 2);
                player.PlayAnimation(once);
                // Half a second would be five frames, but a non-looping animation stops on its
                // last frame, index 1, and reports Finished.
                player.Update(Elapsed(.5));
                Assert.Equal(1, player.FrameIndex);
                Assert.True(player.Finished);
            }
        }

        [Fact]
        public void KeysCountAsPressedOnlyOnTheFrameTheyGoDown()
        {
            using (TestGame game = new TestGame())
            {
                GameTime frame = Elapsed(.016);
                // Before any InputManager.Update the previous state holds no keys, so the held
                // keys count as newly pressed.
                TestGame.Hold(Keys.Enter, Keys.Left);
                Assert.True(InputManager.PressedStart());
                Assert.True(InputManager.PressedAnything());
                Assert.False(InputManager.PressedBack());
                Assert.True(InputManager.IsMovingLeft());
                Assert.False(InputManager.IsMovingRight());
                // Once the held state becomes the previous state, Enter is no longer a press,
                // while Left still counts as movement because movement only needs the key to be
                // down.
                InputManager.Update(frame);
                Assert.False(InputManager.PressedStart());
                Assert.False(InputManager.PressedAnything());
                Assert.True(InputManager.IsMovingLeft());
                // Only M and Space are new in this state, so mute and boost read as pressed.
                TestGame.Hold(Keys.Enter, Keys.Left, Keys.M, Keys.Space);
                Assert.True(InputManager.PressedMute());
                Assert.True(InputManager.PressedBoost());
                // With no gamepad there is no controller input, and the vibration override must
                // still run without one.
                Assert.Null(InputManager.ControllerInput);
                InputManager.VibrateControllerOverride(1, 1);
                TestGame.Hold();
                UserInputController pad = UserInputController.GetUserInputController(PlayerIndex.One);
                pad.VibrateController(1, 5);
                // A second, weaker and shorter request leaves the earlier five-second span in
                // place.
                pad.VibrateController(.5f, .1f);
                Assert.Equal(TimeSpan.FromSeconds(5), TestGame.Field<TimeSpan>(pad, "vibrationTimeSpan"));
            }
        }

        [Fact]
        public void EachStageTakesItsSpeedErosionAndSpawnsFromTheConfig()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.Medium);
                Level level = game.Level;
                List<AbstractCollidables.CollectibleType> queue = TestGame.Field<List<AbstractCollidables.CollectibleType>>(level, "spawnQueue");
                // A Medium round opens with 34 queued spawns, four of them black holes.
                Assert.Equal(25 + 4 + 5, queue.Count);
                Assert.Equal(4, queue.FindAll(t => t == AbstractCollidables.CollectibleType.BlackHole).Count);
                // Setting the clock just under 80 seconds lets the next step cross into the middle
                // stage, which refills the queue and sets the background's speed and erosion.
                level.timeRemaining = TimeSpan.FromSeconds(79.9);
                game.Step();
                Assert.Equal(15 + 5 + 40 + 10 + 4 + 1, queue.Count);
                Assert.Equal(Game_Config.BG_SPEED_NORMAL_MIDDLE, level.Background.TargetSpeed);
                Assert.Equal(Game_Config.BG_ERODE_NORMAL_MIDDLE, level.Background.Erosion);
                // 100 steps of 16 ms take 1.6 seconds, enough for exactly one spawn to leave the
                // queue.
                game.Step(100);
                Assert.Equal(15 + 5 + 40 + 10 + 4 + 1 - 1, queue.Count);
                level.timeRemaining = TimeSpan.FromSeconds(39.9);
                game.Step();
                Assert.Equal(15 + 5 + 5 + 4 + 8 + 1, queue.Count);
                Assert.Equal(Game_Config.BG_SPEED_NORMAL_CLOSE, level.Background.TargetSpeed);
                // While flashing, the background tints away from white on the next draw.
                level.Background.isFlashing = true;
                game.Step();
                Assert.NotEqual(Color.White, TestGame.Field<Color>(level.Background, "tintColor"));
            }
        }

        [Fact]
        public void ObjectsSizedByBoundsAreHitByTheirRectangleAndTheRestByTheirCircle()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.Easy);
                Level level = game.Level;
                MethodInfo touches = typeof(Level).GetMethod("Touches", BindingFlags.NonPublic | BindingFlags.Instance);
                float reach = level.player.BoundingCircle.Radius;
                Missile missile = new Missile(level);
                // The missile's near edge sits 2 units inside the meteor's circle; moving it 4
                // units right leaves a 2-unit gap.
                missile.Position = level.player.position + new Microsoft.Xna.Framework.Vector2(reach + missile.BoundingRectangle.Width / 2 - 2, 0);
                Assert.True((bool)touches.Invoke(level, new object[] { missile }));
                missile.Position.X += 4;
                Assert.False((bool)touches.Invoke(level, new object[] { missile }));
                Asteroid asteroid = new Asteroid(level);
                // The asteroid's circle overlaps the meteor's by 1 unit; moving it down 2 leaves a
                // 1-unit gap.
                asteroid.Position = level.player.position + new Microsoft.Xna.Framework.Vector2(0, reach + asteroid.BoundingCircle.Radius - 1);
                Assert.True((bool)touches.Invoke(level, new object[] { asteroid }));
                asteroid.Position.Y += 2;
                Assert.False((bool)touches.Invoke(level, new object[] { asteroid }));
            }
        }

        [Fact]
        public void HighScoresAreSavedToDiskOnlyOutsideTheTrial()
        {
            // A fresh folder per run keeps saved scores out of the user's real data and away from
            // other runs.
            string folder = Path.Combine(Path.GetTempPath(), "meteor-test-" + Guid.NewGuid());
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            string file = Path.Combine(folder, "Meteor", "MassteroidData", "HighScores.hs");
            SaveData.Initialize();
            SaveData.storageDevice = null;
            SaveData.SelectStorage(Microsoft.Xna.Framework.PlayerIndex.One);
            // Storage selection completes asynchronously, so the test waits up to two seconds for
            // a device.
            Assert.True(SpinWait.SpinUntil(() => SaveData.storageDevice != null, 2000));
            SaveData.AddNewHighScore(1234, Game1.GameRank.Gourmet);
            Assert.True(SaveData.IsNewScoreWorthy(1235, Game1.GameRank.Gourmet));
            // Only a strictly higher score is worthy; a tie is not.
            Assert.False(SaveData.IsNewScoreWorthy(1234, Game1.GameRank.Gourmet));
            SaveData.OrderGameSave();
            // In trial mode the save is ordered but no file should appear after a short wait.
            Thread.Sleep(300);
            Assert.False(File.Exists(file));
            Guide.IsTrialMode = false;
            try
            {
                SaveData.OrderGameSave();
                Assert.True(SpinWait.SpinUntil(() => File.Exists(file) && new FileInfo(file).Length == 28, 2000));
                SaveData.Initialize();
                // Clearing the private loaded flag lets the load run again after Initialize has
                // reset the scores in memory.
                typeof(SaveData).GetField("loaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
                SaveData.OrderGameLoad();
                Assert.True(SpinWait.SpinUntil(() => SaveData.GetHighScores(Game1.GameRank.Gourmet) == 1234, 2000));
            }
            finally
            {
                // Restored in finally so a failed assertion cannot leave trial mode, the data
                // folder variable or the temp folder behind for later tests.
                Guide.IsTrialMode = true;
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
                Directory.Delete(folder, true);
            }
        }
    }
}
