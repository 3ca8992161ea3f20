using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using Xunit;

namespace Meteor.Tests
{
    public class RuleTests
    {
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
                Animation looping = new Animation(sheets, .1f, true, new int[] { 1, 2 });
                player.PlayAnimation(looping);
                player.Update(Elapsed(.25));
                Assert.Equal(1, looping.CurrentTexture);
                Assert.Equal(1, player.FrameIndex);
                Assert.Equal(100, looping.FrameWidth);
                player.Update(Elapsed(.1));
                Assert.Equal(0, looping.CurrentTexture);
                Assert.Equal(0, player.FrameIndex);

                Animation once = new Animation(sheets[1], .1f, false, 2);
                player.PlayAnimation(once);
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
                TestGame.Hold(Keys.Enter, Keys.Left);
                Assert.True(InputManager.PressedStart());
                Assert.True(InputManager.PressedAnything());
                Assert.False(InputManager.PressedBack());
                Assert.True(InputManager.IsMovingLeft());
                Assert.False(InputManager.IsMovingRight());
                InputManager.Update(frame);
                Assert.False(InputManager.PressedStart());
                Assert.False(InputManager.PressedAnything());
                Assert.True(InputManager.IsMovingLeft());
                TestGame.Hold(Keys.Enter, Keys.Left, Keys.M, Keys.Space);
                Assert.True(InputManager.PressedMute());
                Assert.True(InputManager.PressedBoost());
                Assert.Null(InputManager.ControllerInput);
                InputManager.VibrateControllerOverride(1, 1);
                TestGame.Hold();
            }
        }
    }
}
