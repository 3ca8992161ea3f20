/*
 * Plays Gourmet rounds in which the background's constellations name the wanted topping. Toppings
 * built by Topping are hit, and the good and bad counts, the score, the mass and the ending are
 * checked. Other always returns a type that differs from its argument: Mushroom for Pepperoni and
 * Pepperoni for everything else.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;

namespace Meteor.Tests
{
    public class GourmetTests
    {
        static AbstractCollidables Topping(Level level, AbstractCollidables.CollectibleType type)
        {
            // Any type without its own case, Pepperoni included, builds a Pepperoni.
            switch (type)
            {
                case AbstractCollidables.CollectibleType.Anchovy: return new Anchovy(level);
                case AbstractCollidables.CollectibleType.BellPepper: return new BellPepper(level);
                case AbstractCollidables.CollectibleType.Mushroom: return new Mushroom(level);
                default: return new Pepperoni(level);
            }
        }

        static AbstractCollidables.CollectibleType Other(AbstractCollidables.CollectibleType type)
        {
            return type == AbstractCollidables.CollectibleType.Pepperoni ? AbstractCollidables.CollectibleType.Mushroom : AbstractCollidables.CollectibleType.Pepperoni;
        }

        [Fact]
        public void TheWantedToppingCountsGoodAndAnyOtherBad()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.Gourmet);
                Level level = game.Level;
                List<BackgroundConstellation> constellations = level.Background.constellations;
                Assert.Single(constellations);
                AbstractCollidables.CollectibleType wanted = constellations[0].Type;
                // Needed because Topping has no Ham case and would build a Pepperoni, so the hit
                // would not be the wanted topping.
                Assert.NotEqual(AbstractCollidables.CollectibleType.Ham, wanted);
                game.Hit(Topping(level, wanted));
                Assert.Equal(1, level.GoodToppings);
                Assert.Equal(Enemy_Config.POINTS_GOURMETGOOD / 10, level.scoreDisplay.GetFinalScore());
                game.Hit(Topping(level, Other(wanted)));
                Assert.Equal(1, level.BadToppings);
                // A bad topping takes the score back to 0 and the mass to BASE_GOURMET_MASS.
                Assert.Equal(0, level.scoreDisplay.GetFinalScore());
                Assert.Equal(Player_Config.BASE_GOURMET_MASS, level.player.CurrentMass);

                // With a second ready constellation for Other(wanted), the next two hits add one
                // to each count.
                constellations.Add(new BackgroundConstellation(Vector2.Zero, Other(wanted), level.Background) { Ready = true });
                game.Hit(Topping(level, Other(wanted)));
                game.Hit(Topping(level, wanted));
                Assert.Equal(2, level.GoodToppings);
                Assert.Equal(2, level.BadToppings);
            }
        }

        [Fact]
        public void TheRoundCompletesWithTheCountsThatPickTheEnding()
        {
            using (TestGame game = new TestGame())
            {
                game.StartRound(Game1.GameRank.Gourmet);
                Level level = game.Level;
                level.Background.constellations[0].Ready = true;
                AbstractCollidables.CollectibleType wanted = level.Background.constellations[0].Type;
                // Clears spawned pieces before each of the 13 good hits so only the hit topping is
                // collected.
                for (int i = 0; i < 13; i++)
                {
                    game.Collidables.Clear();
                    game.Hit(Topping(level, wanted));
                }
                game.Hit(Topping(level, Other(wanted)));
                game.Hit(Topping(level, Other(wanted)));
                // Reads the player's private stuckMeteors list by name; after these 15 hits the
                // stuck pizza toppings number GOURMET_MIN_TOPPINGS.
                List<StuckCollectibles> stuck = TestGame.Field<List<StuckCollectibles>>(level.player, "stuckMeteors");
                Assert.Equal(Game_Config.GOURMET_MIN_TOPPINGS, stuck.FindAll(s => s is StuckPizzaTopping).Count);
                // With half a second left, the loop caps the wait at 200 steps of 50 and requires
                // the state to stay InGame until the level reports completion.
                level.timeRemaining = TimeSpan.FromSeconds(0.5);
                for (int i = 0; i < 200 && !level.isGameCompleted; i++)
                {
                    Assert.Equal("InGame", game.State);
                    game.Collidables.Clear();
                    game.Step(1, 50);
                }
                // One more step moves the game from the completed level to GameClear.
                game.Step();
                Assert.Equal("GameClear", game.State);
                Assert.Equal(13, game.GoodToppings);
                Assert.Equal(2, game.BadToppings);
                // Thirteen good and two bad toppings pick the happy Gourmet ending.
                Assert.Equal(Game1.Ending.GourmetHappy, game.finalEnding);
            }
        }
    }
}
