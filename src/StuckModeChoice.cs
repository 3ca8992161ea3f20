/*
 * Draws a menu-label texture orbiting a caller-supplied centre, placed by the same circle formula
 * as the stuck debris and meteor, at a fixed scale of 0.8. The constructor chooses the texture
 * once, from debrisType.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Meteor
{
    public class StuckModeChoice : StuckCollectibles
    {
        const int MAX_TIME = 200; 
        int debrisType;
        Texture2D titleTexture;

        public StuckModeChoice(float newRevolution, float newRotation, int debrisType)
            : base (newRevolution, newRotation)
        {
            TimeLeft = MAX_TIME;
            this.debrisType = debrisType;

            // Values 1 to 11 map to the menu and mode labels; any other value leaves titleTexture
            // null, so Draw needs debrisType in that range.
            switch(debrisType){
                case 1: titleTexture = Textures.collectiblePlay;
                    break;
                case 2: titleTexture = Textures.collectibleDifficulties;
                    break;
                case 3: titleTexture = Textures.collectibleModes;
                    break;
                case 4: titleTexture = Textures.collectibleMainMenu;
                    break;
                case 5: titleTexture = Textures.collectibleEasy;
                    break;
                case 6: titleTexture = Textures.collectibleNormal;
                    break;
                case 7: titleTexture = Textures.collectibleMasster;
                    break;
                case 8:titleTexture = Textures.collectibleInfinite;
                    break;
                case 9: titleTexture = Textures.collectibleSuddenDeath;
                    break;
                case 10: titleTexture = Textures.collectibleGourmet;
                    break;
                case 11: titleTexture = Textures.collectibleMotherlode;
                    break;
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, float distance)
        {
            // The label sits revolution radians around position at the full distance, so
            // revolution 0 and distance 50 put it 50 units to the right. It is rotated by rotation
            // + revolution about its own centre.
            spriteBatch.Draw(titleTexture,
                    new Vector2(position.X + (float)Math.Cos(revolution) * distance,
                        position.Y + (float)Math.Sin(revolution) * distance), null, Color.White * (TimeLeft / MAX_TIME), rotation + revolution,
                        new Vector2(titleTexture.Width / 2, titleTexture.Height / 2), 0.8f, SpriteEffects.None, 0.0f);
        }
    }
}
