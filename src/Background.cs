/*
 * Animates and draws the layered scrolling background: a tiled far image, tiled small stars,
 * constellations, an atmosphere overlay at high speed, and an earth or face that rises from the
 * bottom once the level timer has run out. One current speed drives every layer's scroll, and it
 * eases toward TargetSpeed over about 100 updates. While isFlashing is set, the far image's tint
 * steps around the colour channels; otherwise it is white. Constellations rise, get flagged as
 * they cross mid-screen and are removed above the top, and each one spawns the next as it passes a
 * set height.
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
    public class Background
    {
        /// <summary>
        /// Nominal tint step per update. The branches test against it but move the channel by
        /// COLOR_RATE + 2.
        /// </summary>
        private const int COLOR_RATE = 8;

        // FarBackScroll is the scroll of the backwards image
        private float farBackScroll;

        // BackScroll is the scroll of the small stars
        private float backScroll;

        // EarthScroll is the scroll of the earth
        private float earthScroll;

        public bool isFlashing;
        public List<BackgroundConstellation> constellations { get; set; }

        private Color tintColor;

        /// <summary>
        /// Speed eases from pastSpeed toward targetSpeed. pastSpeed is the speed when the target
        /// last changed and fixes the size of each step.
        /// </summary>
        private float currentSpeed;
        private float pastSpeed;
        private float targetSpeed;

        private Level level;

        public Background(Level newLevel)
        {
            level = newLevel;

            currentSpeed = 5f;
            targetSpeed = 5f;
            pastSpeed = 5f;

            tintColor = new Color(255, 0, 0);

            constellations = new List<BackgroundConstellation>();
        }

        public void Update(GameTime gameTime)
        {
            if (isFlashing)
            {
                // Cycles the tint around the hue wheel: red to yellow, green, cyan, blue, magenta
                // and back to red, one channel moving per update. White, the tint when not flashing,
                // is off the wheel, so the cycle starts again from red.
                if (tintColor == Color.White)
                    tintColor = new Color(255, 0, 0);

                if (tintColor.R >= 255 && tintColor.G < 255 && tintColor.B < 255)
                {
                    // Worked trace from G = 0: G goes 0, 10, ..., 250, then 250 + 8 passes 255 and
                    // G is clamped to 255, so one channel takes 26 updates to fill. The other
                    // branches mirror this going up or down.
                    if ((tintColor.G) + COLOR_RATE > 255)
                        tintColor.G = 255;
                    else
                        tintColor.G += (COLOR_RATE + 2);
                }
                else if (tintColor.R > 0 && tintColor.G >= 255 && tintColor.B < 255)
                {
                    if ((tintColor.R) - COLOR_RATE < 0)
                        tintColor.R = 0;
                    else
                        tintColor.R -= (COLOR_RATE + 2);
                }
                else if (tintColor.R < 255 && tintColor.G >= 255 && tintColor.B < 255)
                {
                    if ((tintColor.B) + COLOR_RATE > 255)
                        tintColor.B = 255;
                    else
                        tintColor.B += (COLOR_RATE + 2);
                }
                else if (tintColor.R < 255 && tintColor.G > 0 && tintColor.B >= 255)
                {
                    if ((tintColor.G) - COLOR_RATE < 0)
                        tintColor.G = 0;
                    else
                        tintColor.G -= (COLOR_RATE + 2);
                }
                else if (tintColor.R < 255 && tintColor.G < 255 && tintColor.B >= 255)
                {
                    if ((tintColor.R) + COLOR_RATE > 255)
                        tintColor.R = 255;
                    else
                        tintColor.R += (COLOR_RATE + 2);

                }
                else if (tintColor.R >= 255 && tintColor.G < 255 && tintColor.B > 0)
                {
                    if ((tintColor.B) - COLOR_RATE < 0)
                        tintColor.B = 0;
                    else
                        tintColor.B -= (COLOR_RATE + 2);

                }
            }
            else
            {
                tintColor.R = 255;
                tintColor.G = 255;
                tintColor.B = 255;
            }

            // Interpolate and update the current and previous speeds
            if(currentSpeed != targetSpeed)
            {
                // Each step is a hundredth of the whole change, so any change takes about 100
                // updates whatever its size; from 5 to 25 the speed grows by 0.2 per update. The
                // check below snaps to the target on overshoot, which ends the easing with exact
                // equality.
                currentSpeed += (targetSpeed - pastSpeed) / 100;

                if ((targetSpeed - pastSpeed > 0 && currentSpeed > targetSpeed) ||
                    (targetSpeed - pastSpeed < 0 && currentSpeed < targetSpeed))
                    currentSpeed = targetSpeed;
            }


            // Movement for the distant star image
            farBackScroll += (currentSpeed / 100);

            // Movement for the earth image
            if (level.timeRemaining.TotalSeconds < 0)
            { 
                // Only after the level timer drops below zero does the earth or face rise: by
                // speed / 40 per update in Gourmet rank, otherwise by speed / 60.
                if(level.Game.Rank == Game1.GameRank.Gourmet)
                    earthScroll += (currentSpeed / 40);
                else 
                    earthScroll += (currentSpeed / 60);
            }

            // Movement for the small star images
            backScroll += (currentSpeed);


            // Walks backwards so RemoveAt does not skip the next entry. A constellation becomes
            // Ready 80 pixels below mid-screen and Introduced at mid-screen. It is removed once it
            // is more than the mushroom texture's width above the top, a margin used for every
            // type.
            for (int i = constellations.Count - 1; i >= 0; i--)
            {
                constellations[i].Update(gameTime);

                if (constellations[i].Position.Y < (level.Game.GraphicsDevice.Viewport.Height / 2) + 80 )
                {
                    constellations[i].Ready = true;
                }

                if (constellations[i].Position.Y < (level.Game.GraphicsDevice.Viewport.Height / 2) )
                {
                    constellations[i].Introduced = true;
                }

                if (constellations[i].Position.Y < -(Textures.ConstellationMushroomStars.Width))
                {
                    constellations.RemoveAt(i);
                }
            }

            if (constellations.Count > 0)
            {
                // Only the oldest constellation is checked. The first time it rises above Height -
                // 800 it is marked Passing, so it triggers just one new constellation, placed 0 to
                // 399 pixels below the bottom edge. Nothing is added while the list is empty, so
                // the chain starts only after an outside AddConstellation call.
                if (constellations[0].Position.Y < (level.Game.GraphicsDevice.Viewport.Height - 800) && !constellations[0].Passing)
                {
                    constellations[0].Passing = true;
                    AddConstellation(level.Game.GraphicsDevice.Viewport.Height + (level.random.Next() % 400));
                }
            }
        }

        public void AddConstellation(float y)
        {
            List<AbstractCollidables.CollectibleType> types = new List<AbstractCollidables.CollectibleType>();
            // Candidates run from Anchovy up to but not including Pattern, leaving out Ham and the
            // newest constellation's type. Two in a row therefore never match, and at least three
            // candidates always remain.
            for (int i = (int)AbstractCollidables.CollectibleType.Anchovy; i < (int)AbstractCollidables.CollectibleType.Pattern; ++i)
            {
                if (constellations.Count == 0 || (int)constellations[constellations.Count - 1].Type != i)
                {
                    if (i != (int)AbstractCollidables.CollectibleType.Ham)
                    {
                        types.Add((AbstractCollidables.CollectibleType)i);
                    }
                }
            }
            // x is Width / 2 - 400 plus 0 to 599; on a 1280-wide viewport that is 240 to 839.
            constellations.Add(new BackgroundConstellation(new Vector2((level.Game.GraphicsDevice.Viewport.Width / 2 - 400) + level.random.Next() % 600, y), types[level.random.Next() % types.Count], this));
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            for (int x = 0; x < level.Game.GraphicsDevice.Viewport.Width; x += Textures.FarBack.Width)
            {
                // Starting at minus the scroll modulo the tile height wraps the tiling. With
                // height 512 and scroll 600 the rows begin at y -88, so the image moves up as the
                // scroll grows. Only this layer takes the flashing tint.
                for (int y = -((int)farBackScroll % Textures.FarBack.Height); y < level.Game.GraphicsDevice.Viewport.Height; y += Textures.FarBack.Height)
                {
                    spriteBatch.Draw(Textures.FarBack, new Vector2(x, y) + this.level.ShakeOffSet, tintColor);
                }
            }

            // Constellations are drawn over the far image and under the earth and the stars.
            foreach (BackgroundConstellation constellation in constellations)
                constellation.Draw(gameTime, spriteBatch);

            if (level.Game.Rank == Game1.GameRank.Gourmet)
            {
                // Gourmet rank draws the face instead of the earth, and Endless and SuddenDeath
                // draw neither. Both images sit earthScroll pixels above the bottom edge.
                spriteBatch.Draw(Textures.Face, new Vector2(level.Game.GraphicsDevice.Viewport.Width / 2 - Textures.Face.Width / 2, level.Game.GraphicsDevice.Viewport.Height - earthScroll) + level.ShakeOffSet, Color.White);
            }
            else if (level.Game.Rank != Game1.GameRank.Endless &&
                level.Game.Rank != Game1.GameRank.SuddenDeath)
            {
                spriteBatch.Draw(Textures.Earth, new Vector2(level.Game.GraphicsDevice.Viewport.Width / 2 - Textures.Earth.Width / 2, level.Game.GraphicsDevice.Viewport.Height - earthScroll) + level.ShakeOffSet, Color.White);
            }

            // The atmosphere fades in between speeds 20 and 50, then holds alpha 0.1. At speed 35
            // its alpha is (15 / 30) * 0.1 = 0.05.
            if (Speed > 20 && Speed < 50)
            {
                spriteBatch.Draw(Textures.FarAtmosphere, new Vector2(level.ShakeOffSet.X - 50, level.ShakeOffSet.Y - 50), null, Color.White * ((Speed - 20) / 30.0f) * 0.1f, 0f, Vector2.Zero, 1.1f, SpriteEffects.None, 0);
            }
            else if (Speed >= 50)
            {
                spriteBatch.Draw(Textures.FarAtmosphere, new Vector2(level.ShakeOffSet.X - 50, level.ShakeOffSet.Y - 50), null, Color.White * 0.1f, 0f, Vector2.Zero, 1.1f, SpriteEffects.None, 0);
            }

            // If the speed is less than 5, make the back stars lower opacity
            if (currentSpeed < 5)
            {
                for (int x = 0; x < level.Game.GraphicsDevice.Viewport.Width; x += Textures.Back.Width)
                {
                    for (int y = -((int)backScroll % Textures.Back.Height); y < level.Game.GraphicsDevice.Viewport.Height; y += Textures.Back.Height)
                    {
                        // Below speed 5 the stars dim with the speed; at 2.5 they draw at alpha
                        // 0.5 * 0.4 = 0.2.
                        spriteBatch.Draw(Textures.Back, new Vector2(x, y) + this.level.ShakeOffSet, Color.White * (currentSpeed / 5.0f) * 0.4f);
                    }
                }
                // Returns so the full-opacity pass below is not drawn as well.
                return;
            }

            // Otherwise, higher opacity
            for (int x = 0; x < level.Game.GraphicsDevice.Viewport.Width; x += Textures.Back.Width)
            {
                for (int y = -((int)backScroll % Textures.Back.Height); y < level.Game.GraphicsDevice.Viewport.Height; y += Textures.Back.Height)
                {
                    spriteBatch.Draw(Textures.Back, new Vector2(x, y) + this.level.ShakeOffSet, Color.White * 0.4f);
                }
            }
        }

        public float Speed
        {
            get
            {
                return currentSpeed;
            }
        }

        public float Erosion { get; set; }

        public float TargetSpeed
        {
            get
            {
                return targetSpeed;
            }
            set
            {
                if (value != targetSpeed)
                {
                    // The ease restarts from the current speed. Setting the same target again
                    // leaves an ease in progress untouched.
                    pastSpeed = currentSpeed;
                    targetSpeed = value;
                }
            }
        }
    }
}
