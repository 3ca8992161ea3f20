using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Meteor.Tests
{
    /// <summary>
    /// Game1 driven frame by frame with a fixed step, and the keyboard held from the test.
    /// </summary>
    class TestGame : Game1
    {
        TimeSpan total;

        public TestGame()
        {
            // A disposed game clears MonoGame's reader registry, so each new game registers the
            // video reader again.
            Microsoft.Xna.Framework.Media.VideoReader.Register();
            RunOneFrame();
        }

        public void Step(int frames = 1, int milliseconds = 16)
        {
            for (int i = 0; i < frames; i++)
            {
                TimeSpan elapsed = TimeSpan.FromMilliseconds(milliseconds);
                total += elapsed;
                GameTime gameTime = new GameTime(total, elapsed);
                // As Game.Tick does before every Update: finished sounds go back to OpenAL.
                FrameworkDispatcher.Update();
                Update(gameTime);
                Draw(gameTime);
            }
        }

        public static void Hold(params Keys[] keys)
        {
            List<Keys> held = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            held.Clear();
            held.AddRange(keys);
        }

        public void Press(Keys key)
        {
            Hold(key);
            Step();
            Hold();
            Step();
        }

        public string State
        {
            get { return Field<object>(this, "currentGameState").ToString(); }
        }

        public Level Level
        {
            get { return Field<Level>(this, "level"); }
        }

        /// <summary>
        /// A private field of the owner or of a class it derives from.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
        }

        /// <summary>
        /// From the logo to the menu, through the meteor's intro.
        /// </summary>
        public void OpenMenu()
        {
            Press(Keys.Enter);
            Step(200);
        }

        public List<AbstractCollidables> Collidables
        {
            get { return Field<List<AbstractCollidables>>(Level, "collidables"); }
        }

        /// <summary>
        /// From the logo into a round of that rank, through the menu.
        /// </summary>
        public void StartRound(GameRank rank)
        {
            OpenMenu();
            QueuedRank = rank;
            Collect(1);
            Step();
        }

        /// <summary>
        /// Puts an object of the round right on the meteor.
        /// </summary>
        public AbstractCollidables Hit(AbstractCollidables collidable)
        {
            collidable.Position = Level.player.position;
            Collidables.Add(collidable);
            Step();
            return collidable;
        }

        /// <summary>
        /// Flies the meteor onto the menu choice of that type.
        /// </summary>
        public void Collect(int menuType)
        {
            AbstractCollidables choice = Collidables.Find(c => c.DebrisType == menuType && c.collectibleType == AbstractCollidables.CollectibleType.ModeSelect);
            Assert.NotNull(choice);
            Level.player.position = choice.Position;
            Step();
        }
    }
}
