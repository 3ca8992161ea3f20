/*
 * Answers how many of each collectible type spawn for a game rank, space stage and checkpoint. A
 * static table, filled once in the static constructor, holds fixed counts per rank and stage.
 * getValue reads that table for most ranks, but sends Endless past checkpoint 0 to EndlessFormula
 * and every Sudden Death lookup to SuddenDeathFormula. Any rank, stage and type combination absent
 * from the table counts as zero.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Meteor
{
    static class Spawn_Config
    {
        /// <summary>
        /// Keys join the rank name, the stage name and the collectible type's integer value with no
        /// separator. addSpawn builds them and getValue rebuilds them the same way; values are
        /// spawn counts.
        /// </summary>
        public static Dictionary<string, int> spawns;

        /// <summary>
        /// Each addSpawn call below must use a distinct rank, stage and type triple. Dictionary.Add
        /// throws on a repeat, which would make the type initializer fail and every later use of
        /// Spawn_Config throw.
        /// </summary>
        static Spawn_Config()
        {
            // Created before any addSpawn call, since addSpawn adds straight into this field.
            Spawn_Config.spawns = new Dictionary<string, int>();
            #region Easy spawns
            // Easy - deep space, amount
            Game1.GameRank diff = Game1.GameRank.Easy;
            Level.SpaceStage space = Level.SpaceStage.DeepSpace;
            // Easy deep space lists only asteroids, so every other type there reads as zero
            // through getValue.
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 30);

            // Easy - middle space, amount
            space = Level.SpaceStage.MiddleSpace;
            // Middle space carries the widest mix in each rank, and it is the only stage where any
            // UFO entry appears in the table.
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 25);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Debris, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Mine, 7);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.UFO, 1);
            // Easy - close space, amount
            space = Level.SpaceStage.CloseSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Debris, 15);
            // Missile rows appear only in close space, here and in every other rank that lists
            // them.
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Missile, 3);
            #endregion

            #region Medium spawns
            // Medium - deep space, amount
            diff = Game1.GameRank.Medium;
            space = Level.SpaceStage.DeepSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 25);
            // BlackHole rows appear only in deep space throughout the table.
            addSpawn(diff, space, AbstractCollidables.CollectibleType.BlackHole, 4);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);

            // Medium - middle space, amount
            space = Level.SpaceStage.MiddleSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 15);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);
            // MiniDebris has by far the largest counts and appears only in middle space.
            addSpawn(diff, space, AbstractCollidables.CollectibleType.MiniDebris, 40);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Mine, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.SmallMissile, 4);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.UFO, 1);
            // Medium - close space, amount
            space = Level.SpaceStage.CloseSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 15);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Debris, 5);
            // Satellite rows appear only in close space.
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Satellite, 4);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.SmallMissile, 8);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Missile, 1);
            #endregion

            #region Hard spawns
            // Hard - deep space, amount
            diff = Game1.GameRank.Hard;
            space = Level.SpaceStage.DeepSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 15);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.BlackHole, 8);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);

            // Hard - middle space, amount
            space = Level.SpaceStage.MiddleSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 13);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.MiniDebris, 50);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Mine, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.SmallMissile, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.UFO, 1);
            // Hard - close space, amount
            space = Level.SpaceStage.CloseSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 8);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Debris, 5);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Satellite, 4);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Missile, 4);
            #endregion

            #region Masster spawns
            // Masster - deep space, amount
            diff = Game1.GameRank.Masster;
            // Masster is the only non-food rank with Debris in deep space, and it has the highest
            // MiniDebris count at 80.
            space = Level.SpaceStage.DeepSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 20);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.BlackHole, 8);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Debris, 10);

            // Masster - middle space, amount
            space = Level.SpaceStage.MiddleSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 22);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.MiniDebris, 80);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Mine, 12);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.SmallMissile, 12);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.UFO, 1);
            // Masster - close space, amount
            space = Level.SpaceStage.CloseSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Debris, 8);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Satellite, 6);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Missile, 5);
            #endregion

            #region Sudden Death spawns
            
            // These rows repeat the Hard rows exactly. getValue routes every Sudden Death lookup
            // to SuddenDeathFormula, so they are reached only by reading spawns directly.
            diff = Game1.GameRank.SuddenDeath;
            space = Level.SpaceStage.DeepSpace;
            // Sudden Death - deep space, amount
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 15);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.BlackHole, 8);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);

            // Sudden Death - middle space, amount
            space = Level.SpaceStage.MiddleSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 13);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.MiniDebris, 50);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Mine, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.SmallMissile, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.UFO, 1);
            // Sudden Death - close space, amount
            space = Level.SpaceStage.CloseSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 8);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Debris, 5);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Satellite, 4);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Missile, 4);
            #endregion

            #region Gourmet spawns

            diff = Game1.GameRank.Gourmet;
            space = Level.SpaceStage.DeepSpace;
            // Gourmet - deep space, amount
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Anchovy, 24);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.BellPepper, 24);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Mushroom, 24);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Pepperoni, 24);

            // Gourmet - middle space, amount
            space = Level.SpaceStage.MiddleSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Anchovy, 35);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.BellPepper, 35);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Mushroom, 35);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Pepperoni, 35);
            // Gourmet - close space, amount
            space = Level.SpaceStage.CloseSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Anchovy, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.BellPepper, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Mushroom, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Pepperoni, 10);
            #endregion


            #region Endless spawns
            // Endless - deep space, starting count
            diff = Game1.GameRank.Endless;
            // These rows repeat the Medium rows and serve only checkpoint 0. From checkpoint 1 on,
            // getValue uses EndlessFormula instead.
            space = Level.SpaceStage.DeepSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 25);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.BlackHole, 4);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);

            // Endless - middle space, starting count
            space = Level.SpaceStage.MiddleSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 15);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.MiniDebris, 40);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Mine, 10);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.SmallMissile, 4);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.UFO, 1);
            // Endless - close space, starting count
            space = Level.SpaceStage.CloseSpace;
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Asteroid, 15);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.WeirdAsteroid, 5);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Debris, 5);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Satellite, 4);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.SmallMissile, 8);
            addSpawn(diff, space, AbstractCollidables.CollectibleType.Missile, 1);
            #endregion
        }


        /// <summary>
        /// Each type's count grows with the checkpoint number, is shaped per stage with integer
        /// arithmetic and is clamped. Types placed nowhere in a stage get zero. Types with no case
        /// here, such as the food types or Pattern, also return zero.
        /// </summary>
        public static int EndlessFormula(Level.SpaceStage space, AbstractCollidables.CollectibleType collectible, int checkpointCount)
        {
            int spawnAmt = 0;
          
            // Bonus stages
            if ( checkpointCount == 49 && space == Level.SpaceStage.MiddleSpace)
            {
                if (collectible == AbstractCollidables.CollectibleType.UFO)
                {
                    return 100; // Arbitrary number for lots, amount doesn't matter because this is a bonus stage anyway.
                }
                else return 0;
            }

            switch (collectible)
            {
                case AbstractCollidables.CollectibleType.Asteroid:
                    // Integer math rounds each share down. At checkpoint 5, for example, 40
                    // becomes 20 deep, 12 middle and 8 close. The cap of 65 applies after the
                    // share; deep space first reaches it at checkpoint 20, where 130*5/10 = 65.
                    spawnAmt = checkpointCount * 6 + 10;
                    if (space == Level.SpaceStage.DeepSpace)
                    {
                        spawnAmt = (spawnAmt * 5) / 10;
                    }
                    else if (space == Level.SpaceStage.MiddleSpace)
                    {
                        spawnAmt = (spawnAmt * 3) / 10;
                    }
                    else if (space == Level.SpaceStage.CloseSpace)
                    {
                        spawnAmt = (spawnAmt * 2) / 10;
                    }
                    // cap
                    spawnAmt = MathHelper.Clamp(spawnAmt, 0, 65);
                    break;
                case AbstractCollidables.CollectibleType.BlackHole:
                    // deep space only
                    if (space == Level.SpaceStage.DeepSpace)
                    {
                        // 3 at checkpoint 0, rising by 2 each checkpoint. Checkpoint 6 gives 15,
                        // which clamps to 14.
                        spawnAmt = checkpointCount * 2 + 3;
                        spawnAmt = MathHelper.Clamp(spawnAmt, 0, 14);
                    }
                    break;
                case AbstractCollidables.CollectibleType.Debris:
                    // everywhere but middle space
                    if (space != Level.SpaceStage.MiddleSpace)
                    {
                        // Deep and close space both get the same count, reaching the cap of 20 at
                        // checkpoint 10.
                        spawnAmt = checkpointCount + 10;
                        spawnAmt = MathHelper.Clamp(spawnAmt, 0, 20);
                    }
                    break;
                case AbstractCollidables.CollectibleType.Mine:
                    // middle space only
                    if (space == Level.SpaceStage.MiddleSpace)
                    {
                        // Reaches the cap of 25 at checkpoint 9 (9*2+7 = 25).
                        spawnAmt = checkpointCount * 2 + 7;
                        spawnAmt = MathHelper.Clamp(spawnAmt, 0, 25);
                    }
                    break;
                case AbstractCollidables.CollectibleType.MiniDebris:
                    // middle space only
                    if (space == Level.SpaceStage.MiddleSpace)
                    {
                        // Starts at 100 and reaches the cap of 180 at checkpoint 8.
                        spawnAmt = checkpointCount * 10 + 100;
                        spawnAmt = MathHelper.Clamp(spawnAmt, 0, 180);
                    }
                    break;
                case AbstractCollidables.CollectibleType.Missile:
                    // close space only
                    if (space == Level.SpaceStage.CloseSpace)
                    {
                        // Reaches the cap of 16 at checkpoint 12.
                        spawnAmt = checkpointCount + 4;
                        spawnAmt = MathHelper.Clamp(spawnAmt, 0, 16);
                    }
                    break;
                case AbstractCollidables.CollectibleType.Satellite:
                    // close space only
                    if (space == Level.SpaceStage.CloseSpace)
                    {
                        // Same growth as Missile but with a lower cap, reaching 10 at checkpoint
                        // 6.
                        spawnAmt = checkpointCount + 4;
                        spawnAmt = MathHelper.Clamp(spawnAmt, 0, 10);
                    }
                    break;
                case AbstractCollidables.CollectibleType.SmallMissile:
                    // middle and close space only
                    if (space != Level.SpaceStage.DeepSpace)
                    {
                        // The cap of 30 is applied before the stage share. From checkpoint 10 on,
                        // middle space therefore stays at 21 and close space at 9 (30*7/10 and
                        // 30*3/10).
                        spawnAmt = checkpointCount * 2 + 10;
                        spawnAmt = MathHelper.Clamp(spawnAmt, 0, 30);
                        if (space == Level.SpaceStage.MiddleSpace)
                        {
                            spawnAmt = (spawnAmt * 7) / 10;
                        }
                        else if (space == Level.SpaceStage.CloseSpace)
                        {
                            spawnAmt = (spawnAmt * 3) / 10;
                        }

                        // Past checkpoint 40, close space keeps growing.
                        if (space == Level.SpaceStage.CloseSpace && checkpointCount > 40)
                        {
                            // Beyond checkpoint 40, close space replaces its capped 9 with an
                            // uncapped count that gains one every two checkpoints: 41 gives 9, 42
                            // gives 10, 50 gives 14.
                            spawnAmt = ((checkpointCount - 40) / 2) + 9;
                        }
                    }
                    break;
                case AbstractCollidables.CollectibleType.UFO:
                    // middle and deep space only
                    if (space != Level.SpaceStage.CloseSpace)
                    {
                        // Integer division gives 0 below checkpoint 10, 1 from 10 to 19, and 2
                        // from 20 on after the clamp.
                        spawnAmt = checkpointCount / 10;
                        spawnAmt = MathHelper.Clamp(spawnAmt, 0, 2);
                        //deep space should have at most 1 UFO, middle at most 2.
                        if (space == Level.SpaceStage.DeepSpace)
                        {
                            // A count of 1 also halves to 0, so deep space gets its single UFO
                            // only from checkpoint 20.
                            spawnAmt = spawnAmt / 2; // 0 -> 0, 2 -> 1.
                        }
                        else if (space == Level.SpaceStage.MiddleSpace)
                        {
                           // The mapping leaves the clamped value unchanged, so middle space gets
                           // one UFO from checkpoint 10 and two from checkpoint 20. Checkpoint 49
                           // never reaches this line because of the bonus-stage return.
                           spawnAmt = ( (spawnAmt % 2 == 0) ?  (spawnAmt - 1) : (spawnAmt / 2) ) + 1; // 0 ->  0, 1 -> 1,  2 -> 2
                        }
                    }
                    break;
                case AbstractCollidables.CollectibleType.WeirdAsteroid:
                    // Shared 30% deep, 40% middle and 30% close before the cap of 30. Checkpoint 1
                    // gives 12, so 3, 4 and 3. Middle space first reaches 30 at checkpoint 33
                    // (76*4/10).
                    spawnAmt = checkpointCount * 2 + 10;
                    if (space == Level.SpaceStage.DeepSpace)
                    {
                        spawnAmt = (spawnAmt * 3) / 10;
                    }
                    else if (space == Level.SpaceStage.MiddleSpace)
                    {
                        spawnAmt = (spawnAmt * 4) / 10;
                    }
                    else if (space == Level.SpaceStage.CloseSpace)
                    {
                        spawnAmt = (spawnAmt * 3) / 10;
                    }
                    // cap
                    spawnAmt = MathHelper.Clamp(spawnAmt, 0, 30);
                    break;
            }
            return spawnAmt;
        }

        /// <summary>
        /// The checkpoint is ignored. Only Pattern gets a count, a fixed 8 in deep space, 12 in
        /// middle and 4 in close, so no other collectible has a Sudden Death count through
        /// getValue.
        /// </summary>
        public static int SuddenDeathFormula(Level.SpaceStage space, AbstractCollidables.CollectibleType collectible, int checkpointCount)
        {
            int spawnAmt = 0;

            if (collectible == AbstractCollidables.CollectibleType.Pattern)
            {

                if (space == Level.SpaceStage.DeepSpace)
                {
                    return 8;
                }
                else if (space == Level.SpaceStage.MiddleSpace)
                {
                    return 12;
                }
                else if (space == Level.SpaceStage.CloseSpace)
                {
                    return 4;
                }
            }
            

            // Reached for every type other than Pattern, and for Pattern only if the stage matches
            // none of the three checked.
            return spawnAmt;
        }

        /// <summary>
        /// The key is the rank name, then the stage name, then the type's numeric value as decimal
        /// text. For example, Easy with DeepSpace gives a key starting with EasyDeepSpace.
        /// </summary>
        public static void addSpawn(Game1.GameRank difficulty, Level.SpaceStage space, AbstractCollidables.CollectibleType collectibleType, int countToAdd)
        {
            String key = difficulty.ToString() + space.ToString() + (int)collectibleType;

            spawns.Add(key, countToAdd);
        }

        public static int getValue(Game1.GameRank rank, Level.SpaceStage space, AbstractCollidables.CollectibleType collectibleType, int checkpointCount)
        {
            // Endless at checkpoint 0 falls through to the fixed Endless rows, so the opening
            // stretch uses the table and later ones use the formula.
            if (rank == Game1.GameRank.Endless && checkpointCount > 0)
            {
                return EndlessFormula(space, collectibleType, checkpointCount);
            }
            else if (rank == Game1.GameRank.SuddenDeath)
            {
                return SuddenDeathFormula(space, collectibleType, checkpointCount);
            }
            else
            {
                String key = rank.ToString() + space.ToString() + (int)collectibleType;
                // A combination that a rank never lists for that stage returns zero rather than
                // throwing.
                return spawns.ContainsKey(key) ? spawns[key] : 0;
            }
        }
    }
}
