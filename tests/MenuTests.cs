/*
 * Checks start-up and the main menu through TestGame. It covers content loading when the game is
 * constructed, and menu pieces collected by Collect that change the queued rank and start a round.
 * It also covers what Enter, Space, Escape, M and F11 do on the menu. Private fields such as
 * _shouldExit and graphics are read by reflection through TestGame.Field.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Meteor.Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartUpLoadsAllContent()
        {
            using (TestGame game = new TestGame())
            {
                // Loading has reached its Ending stage once the TestGame is constructed, before
                // any Step call.
                Assert.Equal(Textures.TextureLoadProgress.Ending, Textures.currentLoadProgress);
                Assert.NotNull(Textures.size72Font);
                Assert.True(Textures.size14Font.MeasureString("High Score").X > 0);
                Assert.Equal(450, Textures.MeteorAnimation.FrameWidth);
                Assert.NotNull(Textures.endingGourmetDead);
                Assert.NotNull(Audio.GetCue("Title"));
                game.Step(500);
                // After game.Step(500) the title has reached PressStart.
                Assert.Equal("PressStart", game.State);
            }
        }

        [Fact]
        public void MenuChoicesSetTheQueuedRank()
        {
            using (TestGame game = new TestGame())
            {
                game.OpenMenu();
                Assert.Equal("MainMenu", game.State);
                // The menu starts the player at Player.BASE_MASS.
                Assert.Equal(Player.BASE_MASS, game.Level.player.CurrentMass);
                game.Collect(2);
                // After Collect(2) no piece with DebrisType 1 is left.
                Assert.Null(game.Collidables.Find(c => c.DebrisType == 1));
                game.Collect(7);
                // Collect(7) queues Masster; the later run of 3, 4, 3 and 9 leaves SuddenDeath
                // queued and three pieces on screen.
                Assert.Equal(Game1.GameRank.Masster, game.QueuedRank);
                game.Collect(3);
                game.Collect(4);
                game.Collect(3);
                game.Collect(9);
                Assert.Equal(Game1.GameRank.SuddenDeath, game.QueuedRank);
                Assert.Equal(3, game.Collidables.Count);
            }
        }

        [Fact]
        public void PlayStartsTheGameWithTheQueuedRank()
        {
            using (TestGame game = new TestGame())
            {
                game.OpenMenu();
                game.Collect(2);
                game.Collect(6);
                game.Collect(1);
                // Collect(2), Collect(6) and Collect(1) queue Medium; one step then starts the
                // round and clears every ModeSelect piece.
                game.Step();
                Assert.Equal("InGame", game.State);
                Assert.Equal(Game1.GameRank.Medium, game.Rank);
                Assert.True(game.Level.isGameStarted);
                Assert.Empty(game.Collidables.FindAll(c => c.collectibleType == AbstractCollidables.CollectibleType.ModeSelect));
            }
        }

        [Fact]
        public void StartOnTheMenuShowsTheHighScoresUntilAPress()
        {
            using (TestGame game = new TestGame())
            {
                game.OpenMenu();
                game.Press(Keys.Enter);
                Assert.Equal("HighScore", game.State);
                game.Press(Keys.Space);
                Assert.Equal("MainMenu", game.State);
            }
        }

        [Fact]
        public void BackOnTheMenuQuits()
        {
            using (TestGame game = new TestGame())
            {
                game.OpenMenu();
                game.Press(Keys.Escape);
                // Escape is checked through the private _shouldExit flag, read by reflection.
                Assert.True(TestGame.Field<bool>(game, "_shouldExit"));
            }
        }

        [Fact]
        public void MTogglesMute()
        {
            using (TestGame game = new TestGame())
            {
                game.OpenMenu();
                // Audio.isMuted and MediaPlayer.IsMuted are static, so the second press restores
                // both for later tests.
                game.Press(Keys.M);
                Assert.True(Audio.isMuted);
                Assert.True(MediaPlayer.IsMuted);
                game.Press(Keys.M);
                Assert.False(Audio.isMuted);
                Assert.False(MediaPlayer.IsMuted);
            }
        }

        [Fact]
        public void F11TogglesFullScreen()
        {
            using (TestGame game = new TestGame())
            {
                game.OpenMenu();
                Microsoft.Xna.Framework.GraphicsDeviceManager graphics = TestGame.Field<Microsoft.Xna.Framework.GraphicsDeviceManager>(game, "graphics");
                game.Press(Keys.F11);
                // F11 flips IsFullScreen on the game's own GraphicsDeviceManager, read from its
                // private graphics field.
                Assert.True(graphics.IsFullScreen);
                game.Press(Keys.F11);
                Assert.False(graphics.IsFullScreen);
            }
        }
    }
}
