/*
 * Drifts a constellation picture up the screen and fades it in stages. Update moves it by a
 * fraction of the background's speed and advances two opacities: alpha2 for the star layer, which
 * always rises, and alpha, which only changes once Introduced is set. Draw picks textures by
 * collectible type and shows the figure either blinking at full opacity while Ready but not
 * Introduced, or faded by alpha otherwise. The caller's setting of Ready and Introduced therefore
 * drives the sequence.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Meteor
{
    public class BackgroundConstellation
    {
        private Background background;
        public bool Passing
        {
            get;
            set;
        }

        public bool Ready {
            get;
            set;
        }

        public bool Introduced
        {
            get;
            set;
        }

        public Vector2 Position
        {
            get;
            set;
        }

        public AbstractCollidables.CollectibleType Type
        {
            get;
            set;
        }

        /// <summary>
        /// Set once alpha reaches its peak of 2, after which alpha only decreases.
        /// </summary>
        private bool movingDown;

        /// <summary>
        /// Opacity of the star layer; starts at 0 and grows by 0.01 per update with no cap.
        /// </summary>
        private float alpha2;

        /// <summary>
        /// Opacity of the constellation figure; it stays at 0 until Introduced, so the figure is
        /// hidden before then unless it is blinking.
        /// </summary>
        private float alpha;
        public float Alpha
        {
            get { return alpha; }
        }

        public BackgroundConstellation(Vector2 newPos, AbstractCollidables.CollectibleType newType, Background background)
        {
            alpha = 0f;
            Position = newPos;
            Type = newType;
            this.background = background;
        }

        public void Update(GameTime gameTime)
        {
            // Scrolls upward at one twentieth of the background's speed; for example, a speed of
            // 40 moves it 2 pixels per update.
            Position = new Vector2(Position.X, Position.Y - (background.Speed / 20f));

            alpha2 = alpha2 + 0.01f;

            if (Introduced) {
                if (!movingDown) {
                    // Rising by 0.05 per update from 0, alpha reaches 2 after about 40 updates and
                    // then falls by the same step.
                    alpha = alpha + 0.05f;
                    if (alpha >= 2f) {
                        movingDown = true;
                    }
                } else {
                    alpha = alpha - 0.05f;
                }
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch) {
            // Toggles every 3 pixels of vertical travel: Y 0–2 gives 0 (even, drawn) and Y 3–5
            // gives 1 (hidden), so the figure blinks as it scrolls.
            bool flick = ((int)Position.Y/3) % 2 == 0; //Every like 3 to 6 pixels, blink or flicker
            switch (Type)
            {
                case AbstractCollidables.CollectibleType.Mushroom:
                    {
                        // The mushroom layers are drawn with their top-left corner at Position,
                        // whereas the other types are centred horizontally on Position.
                        spriteBatch.Draw(Textures.ConstellationMushroomStars, Position, null, Color.White * alpha2, 0f, Vector2.Zero, 0.7f, SpriteEffects.None, 0);
                        // Ready but not yet Introduced: the figure blinks at full opacity; in
                        // every other state it is drawn faded by alpha.
                        if (Ready && !Introduced) {
                            if (flick) {
                                spriteBatch.Draw(Textures.ConstellationMushroom, Position, null, Color.White, 0f, Vector2.Zero, 0.7f, SpriteEffects.None, 0);
                            }
                        } else {
                            spriteBatch.Draw(Textures.ConstellationMushroom, Position, null, Color.White * alpha, 0f, Vector2.Zero, 0.7f, SpriteEffects.None, 0);
                        }
                        break;
                    }
                case AbstractCollidables.CollectibleType.Pepperoni:
                    {
                        // Each non-mushroom type centres horizontally using half the mushroom star
                        // texture's width, not the width of its own texture.
                        spriteBatch.Draw(Textures.ConstellationPepperoniStars, Position, null, Color.White * alpha2, 0f, new Vector2(Textures.ConstellationMushroomStars.Width / 2, 0), 0.7f, SpriteEffects.None, 0);
                        if (Ready && !Introduced) {
                            if (flick) {
                                spriteBatch.Draw(Textures.ConstellationPepperoni, Position, null, Color.White, 0f, new Vector2(Textures.ConstellationMushroomStars.Width / 2, 0), 0.7f, SpriteEffects.None, 0);
                            }
                        } else {
                            spriteBatch.Draw(Textures.ConstellationPepperoni, Position, null, Color.White * alpha, 0f, new Vector2(Textures.ConstellationMushroomStars.Width / 2, 0), 0.7f, SpriteEffects.None, 0);
                        }
                        break;
                    }
                case AbstractCollidables.CollectibleType.BellPepper:
                    {
                        spriteBatch.Draw(Textures.ConstellationBellPepperStars, Position, null, Color.White * alpha2, 0f, new Vector2(Textures.ConstellationMushroomStars.Width / 2, 0), 0.7f, SpriteEffects.None, 0);
                        if (Ready && !Introduced) {
                            if (flick) {
                                spriteBatch.Draw(Textures.ConstellationBellPepper, Position, null, Color.White, 0f, new Vector2(Textures.ConstellationMushroomStars.Width / 2, 0), 0.7f, SpriteEffects.None, 0);
                            }
                        } else {
                            spriteBatch.Draw(Textures.ConstellationBellPepper, Position, null, Color.White * alpha, 0f, new Vector2(Textures.ConstellationMushroomStars.Width / 2, 0), 0.7f, SpriteEffects.None, 0);
                        }
                        break;
                    }
                case AbstractCollidables.CollectibleType.Anchovy:
                    {
                        spriteBatch.Draw(Textures.ConstellationAnchovyStars, Position, null, Color.White * alpha2, 0f, new Vector2(Textures.ConstellationMushroomStars.Width / 2, 0), 0.7f, SpriteEffects.None, 0);
                        if (Ready && !Introduced) {
                            if (flick) {
                                spriteBatch.Draw(Textures.ConstellationAnchovy, Position, null, Color.White, 0f, new Vector2(Textures.ConstellationMushroomStars.Width / 2, 0), 0.7f, SpriteEffects.None, 0);
                            }
                        } else {
                            spriteBatch.Draw(Textures.ConstellationAnchovy, Position, null, Color.White * alpha, 0f, new Vector2(Textures.ConstellationMushroomStars.Width / 2, 0), 0.7f, SpriteEffects.None, 0);
                        }
                        break;
                    }
            }
        }
    }
}
