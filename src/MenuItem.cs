/*
 * Holds a menu entry's title, icon texture and top-left position, and derives from the icon's size
 * a fixed hit box for mouse picking. The base Draw paints the icon tinted yellow only while
 * selected, so an unselected item draws nothing here unless a subclass overrides Draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Meteor
{
    public class MenuItem
    {
        string title;
        Texture2D iconTexture;
        Rectangle mouseSelectionBox;
        Vector2 position;

        /// <summary>
        /// Width of the icon captured at construction; Draw uses it instead of reading the texture
        /// again.
        /// </summary>
        int centerTextureWidth;

        public MenuItem(String title, Texture2D iconTexture, Vector2 position)
        {
            this.title = title;
            this.iconTexture = iconTexture;
            centerTextureWidth = iconTexture.Bounds.Width;
            // The hit box is built once from the starting position and icon size, so it does not
            // follow later changes. A null icon texture throws on the Bounds read above.
            mouseSelectionBox = new Rectangle((int)position.X, (int)position.Y, iconTexture.Bounds.Width, iconTexture.Height);
            this.position = position;
        }

        public String GetTitle()
        {
            return title;
        }

        public Texture2D GetTexture()
        {
            return iconTexture;
        }

        public Rectangle GetMouseSelectionArea()
        {
            return mouseSelectionBox;
        }

        public Vector2 GetPosition()
        {
            return position;
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch, bool isSelected, float alpha)
        {

            if (isSelected)
            {
                // Offset one pixel up, matching ImageMenuItem. Alpha scales the yellow tint so the
                // item can fade with its menu.
                spriteBatch.Draw(iconTexture, new Rectangle((int)position.X, (int)position.Y - 1, centerTextureWidth, iconTexture.Height), Color.Yellow * alpha);
            }
        }

    }
}
