/*
 * Draws a menu entry as an image that swaps to a second texture while selected. Unlike the base
 * class, it also draws when not selected, in white faded by alpha, one pixel above its stored
 * position.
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
    class ImageMenuItem : MenuItem
    {
        Texture2D iconTextureSelect;

        public ImageMenuItem(String title, Texture2D iconTexture, Texture2D iconTextureSelect, Vector2 position) : base(title, iconTexture, position)
        {
            this.iconTextureSelect = iconTextureSelect;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch, bool isSelected, float alpha)
        {
            if (isSelected)
            {
                // A null select texture is allowed. The normal icon then stands in, and the
                // rectangle takes its size from whichever texture is drawn.
                Texture2D selectTexture = iconTextureSelect ?? GetTexture();
                spriteBatch.Draw(selectTexture, new Rectangle((int)GetPosition().X, (int)GetPosition().Y - 1, selectTexture.Width, selectTexture.Height), Color.White * alpha);
            }
            else
            {
                spriteBatch.Draw(GetTexture(), new Rectangle((int)GetPosition().X, (int)GetPosition().Y - 1, GetTexture().Width, GetTexture().Height), Color.White * alpha);
            }
        }
    }
}
